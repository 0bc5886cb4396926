/*
 * Lists each redeemable product's points and stock, ordered by 编号, with no date range.
 */
namespace TjBb
{
    /// <summary>
    /// 库存商品统计：可兑换商品的兑换积分和库存数量。
    /// </summary>
    public class kucunshangpin : ReportForm
    {
        public kucunshangpin()
            : base("库存商品统计", "商品名称", "select 商品名称, 兑换积分, 库存数量 from dhspin order by 编号", false)
        {
        }
    }
}
