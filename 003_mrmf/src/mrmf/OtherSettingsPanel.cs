// Not written yet: a placeholder of the right base type until its issue writes the screen.
namespace mrmf
{
    public class OtherSettingsPanel : System.Windows.Forms.UserControl
    {
    }
}
