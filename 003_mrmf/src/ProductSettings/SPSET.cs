// Not written yet: a placeholder of the right base type until its issue writes the screen.
namespace ProductSettings
{
    public class SPSET : System.Windows.Forms.UserControl
    {
    }
}
