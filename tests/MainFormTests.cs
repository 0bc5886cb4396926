using System.Windows.Forms;
using mrmf;
using Xunit;

namespace Tests
{
    public class MainFormTests
    {
        [Fact]
        public void EachButtonOpensItsPanelOrWindow()
        {
            MainForm main = new MainForm();
            main.Show();
            Control bar = main.Controls["panel1"], content = main.Controls["panel2"];
            string[] buttons = { "glassButton1", "glassButton2", "glassButton3", "glassButton4" };
            System.Type[] panels = { typeof(App.MemberRenewal.MemberConsumptionForm), typeof(mrmf.HuYuanGli.MemberManagementForm), typeof(SettingsHost), typeof(mrmf.YuYueTiXing.AppointmentList) };
            for (int i = 0; i < buttons.Length; i++)
            {
                ((Button)bar.Controls[buttons[i]]).PerformClick();
                Application.DoEvents();
                Assert.IsType(panels[i], content.Controls[0]);
            }
            Assert.Equal(new[] { "统计报表" }, Ui.Run(() => ((Button)bar.Controls["glassButton5"]).PerformClick()));
            main.Close();
        }
    }
}
