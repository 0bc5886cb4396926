// Not written yet: a placeholder of the right base type until its issue writes the screen.
namespace mrmf.HuYuanGli
{
    public class hyset : System.Windows.Forms.UserControl
    {
    }
}
