// Not written yet: a placeholder of the right base type until its issue writes the screen.
namespace mrmf.YuYueTiXing
{
    public class AppointmentList : System.Windows.Forms.UserControl
    {
    }
}
