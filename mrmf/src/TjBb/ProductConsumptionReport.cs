/*
 * Totals quantity and amount per product in the date range. Grouping by 序号 as well keeps products
 * with the same name apart, and rows are ordered by 序号.
 */
namespace TjBb
{
    /// <summary>
    /// 商品消费统计：范围内每种商品的消费数量和金额。
    /// </summary>
    public class ProductConsumptionReport : ReportForm
    {
        public ProductConsumptionReport()
            : base("商品消费统计", "商品名称", "select s.商品名称, sum(x.数量) as 数量, sum(x.金额) as 金额 from xiaofei x join shangpin s on x.商品 = s.序号 where x.日期 >= @ks and x.日期 < @js group by s.序号, s.商品名称 order by s.序号", true)
        {
        }
    }
}
