// Not written yet: a placeholder of the right base type until its issue writes the screen.
namespace TjBb
{
    public class huiyuanchongzhi : System.Windows.Forms.Form
    {
    }
}
