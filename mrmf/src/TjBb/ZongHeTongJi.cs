/*
 * Returns one row of four totals for the date range: consumption amount, recharge amount, redeemed
 * points and members who joined. coalesce turns an empty range into 0 instead of null.
 */
namespace TjBb
{
    /// <summary>
    /// 综合统计：范围内的消费、充值、兑换积分和新会员。
    /// </summary>
    public class ZongHeTongJi : ReportForm
    {
        public ZongHeTongJi()
            : base("综合统计", "", "select (select coalesce(sum(金额), 0) from xiaofei where 日期 >= @ks and 日期 < @js) as 消费金额, (select coalesce(sum(金额), 0) from chongzhi where 日期 >= @ks and 日期 < @js) as 充值金额, (select coalesce(sum(兑换分数), 0) from 兑换商品记录 where 兑换日期 >= @ks and 兑换日期 < @js) as 兑换积分, (select count(*) from member where 加入日期 >= @ks and 加入日期 < @js) as 新会员", true)
        {
        }
    }
}
