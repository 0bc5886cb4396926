// Not written yet: a placeholder of the right base type until its issue writes the screen.
namespace mrmf
{
    public class tianjia : System.Windows.Forms.Form
    {
        public bool addvsupdate = false;
        public string Sid = "";
        public bool ty = false;
    }
}
