/*
 * Lists every recharge in the date range, oldest first, with card number, name and amount. The
 * recharge button in hyset is one source of these rows.
 */
namespace TjBb
{
    /// <summary>
    /// 会员充值统计：范围内的充值记录。
    /// </summary>
    public class huiyuanchongzhi : ReportForm
    {
        public huiyuanchongzhi()
            : base("会员充值统计", "会员卡号", "select m.会员卡号, m.姓名, c.金额, c.日期 from chongzhi c left join member m on c.会员 = m.序号 where c.日期 >= @ks and c.日期 < @js order by c.日期", true)
        {
        }
    }
}
