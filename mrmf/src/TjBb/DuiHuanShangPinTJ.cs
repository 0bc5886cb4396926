/*
 * Lists the redemption records in the date range, oldest first, with product, card number, name,
 * quantity and points. The left joins keep a record even when it has no matching product or
 * member.
 */
namespace TjBb
{
    /// <summary>
    /// 兑换商品统计：范围内的兑换商品记录。
    /// </summary>
    public class DuiHuanShangPinTJ : ReportForm
    {
        public DuiHuanShangPinTJ()
            : base("兑换商品统计", "商品名称", "select s.商品名称, m.会员卡号, m.姓名, r.兑换数量, r.兑换分数, r.兑换日期 from 兑换商品记录 r left join dhspin s on r.商品编号 = s.序号 left join member m on r.会员 = m.序号 where r.兑换日期 >= @ks and r.兑换日期 < @js order by r.兑换日期", true)
        {
        }
    }
}
