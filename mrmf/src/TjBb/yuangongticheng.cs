/*
 * Counts and totals each employee's commission records in the date range, joining ygname to the
 * employee 序号. Grouping by 序号 keeps employees with the same name apart.
 */
namespace TjBb
{
    /// <summary>
    /// 员工情况统计：范围内每个员工的提成次数和金额。
    /// </summary>
    public class yuangongticheng : ReportForm
    {
        public yuangongticheng()
            : base("员工情况统计", "员工姓名", "select y.员工姓名, count(*) as 次数, sum(t.金额) as 金额 from yuangongticheng t join yuangong y on t.ygname = y.序号 where t.日期 >= @ks and t.日期 < @js group by y.序号, y.员工姓名 order by y.序号", true)
        {
        }
    }
}
