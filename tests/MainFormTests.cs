/*
 * Drives the main window's button bar and checks that each of the first four buttons puts a fresh
 * panel into the content area and disposes the one it replaces, while the fifth opens a window of
 * its own; also checks that the member consumption screen disposes the view it switches away from.
 */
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
                // Taken before the click so its disposal can be checked afterwards; on the first
                // pass the content area may be empty, so null is allowed.
                Control old = content.Controls.Count > 0 ? content.Controls[0] : null;
                ((Button)bar.Controls[buttons[i]]).PerformClick();
                Application.DoEvents();
                Assert.IsType(panels[i], content.Controls[0]);
                Assert.True(old == null || old.IsDisposed);
            }
            // Ui.Run returns the texts of what the click shows, here the single window 统计报表.
            Assert.Equal(new[] { "统计报表" }, Ui.Run(() => ((Button)bar.Controls["glassButton5"]).PerformClick()));
            main.Close();
        }

        [Fact]
        public void MemberConsumptionReleasesTheViewItSwitchesFrom()
        {
            Form host = Ui.Show(new App.MemberRenewal.MemberConsumptionForm());
            SplitContainer split = GivenScreensTests.Find<SplitContainer>(host, "splitContainer1");
            // The view shown at start, which switching to the search control must dispose.
            Control view = split.Panel2.Controls[0];
            GivenScreensTests.Click(split.Panel1, "glassButton2");
            Assert.True(view.IsDisposed);
            Assert.IsType<App.MemberRenewal.MemberSearchControl>(split.Panel2.Controls[0]);
            host.Close();
        }
    }
}
