// Not written yet: a placeholder of the right base type until its issue writes the screen.
namespace mrmf
{
    public class PointsSettingsPanel : System.Windows.Forms.UserControl
    {
    }
}
