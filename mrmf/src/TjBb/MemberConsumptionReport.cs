/*
 * Counts and totals each member's consumption records in the date range, sorted by card number.
 * The inner join drops records that have no matching member.
 */
namespace TjBb
{
    /// <summary>
    /// 会员消费统计：范围内每个会员的消费次数和金额。
    /// </summary>
    public class MemberConsumptionReport : ReportForm
    {
        public MemberConsumptionReport()
            : base("会员消费统计", "会员卡号", "select m.会员卡号, m.姓名, count(*) as 次数, sum(x.金额) as 金额 from xiaofei x join member m on x.会员 = m.序号 where x.日期 >= @ks and x.日期 < @js group by m.会员卡号, m.姓名 order by m.会员卡号", true)
        {
        }
    }
}
