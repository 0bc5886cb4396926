/*
 * Groups all members by card level and discount type, with no date range, giving the member count
 * and the summed balance, points and spending. The left joins keep unmatched members under empty
 * groups.
 */
namespace TjBb
{
    /// <summary>
    /// 会员情况统计：按会员卡级别和优惠方式汇总会员。
    /// </summary>
    public class MemberStatusForm : ReportForm
    {
        public MemberStatusForm()
            : base("会员情况统计", "会员卡级别", "select h.会员卡级别, y.会员卡名称 as 优惠方式, count(*) as 会员数, sum(m.卡内余额) as 卡内余额, sum(m.会员积分) as 会员积分, sum(m.累计消费) as 累计消费 from member m left join hyka h on m.会员卡等级 = h.编号 left join yhzl y on m.优惠方式 = y.序号 group by h.会员卡级别, y.会员卡名称 order by 1, 2", false)
        {
        }
    }
}
