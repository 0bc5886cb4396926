// Not written yet: a placeholder of the right base type until its issue writes the screen.
namespace mrmf.MemBerSet
{
    public class mbset : System.Windows.Forms.UserControl
    {
    }
}
