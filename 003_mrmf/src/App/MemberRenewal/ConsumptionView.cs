// Not written yet: a placeholder of the right base type until its issue writes the screen.
namespace App.MemberRenewal
{
    public class ConsumptionView : System.Windows.Forms.UserControl
    {
    }
}
