/*
 * Hosts a settings screen whose left panel holds five buttons; each click replaces the right
 * panel's content with a new settings control. On load, the signed-in operator's permissions
 * decide whether two of the buttons stay visible. The employee settings control is shown by
 * default only if that permission is granted. Panel2 always holds at most one child.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using mrmf;

public partial class SettingsHost : UserControl
{
    DataAccess.SqlDB DB = new DataAccess.SqlDB();
    public SettingsHost()
    {
        InitializeComponent();
    }

    private void SettingsHost_Load(object sender, EventArgs e)
    {
        INIClass xx = new INIClass();
        // The operator account comes from the INI key zh in section XtXX, with quotes doubled for
        // SQL. The first tf cell must read "True" or "False". A missing row or other text throws
        // instead of hiding the button.
        if (!bool.Parse(DB.GetDataSet("select tf from 权限表 where caozuoyuan='" + xx.IniReadValue("XtXX", "zh").Replace("'", "''") + "' and moban='会员卡设置'").Tables[0].Rows[0][0].ToString().Trim()))
        {
            glassButton1.Visible = false;
        }

        if (!bool.Parse(DB.GetDataSet("select tf from 权限表 where caozuoyuan='" + xx.IniReadValue("XtXX", "zh").Replace("'", "''") + "' and moban='员工设置'").Tables[0].Rows[0][0].ToString().Trim()))
        {
            glassButton5.Visible = false;
            // Returning here leaves Panel2 empty when employee settings are denied.
            return;
        }


        splitContainer1.Panel2.Controls.Clear();
        EmployeeSettings user = new EmployeeSettings();
        user.Dock = DockStyle.Fill;
        splitContainer1.Panel2.Controls.Add(user);
    }

    private void glassButton1_Click(object sender, EventArgs e)
    {
        // Clear only detaches controls, so the single hosted panel is disposed first to release
        // it. Each handler adds exactly one child, so index 0 is the only one to dispose.
        if (splitContainer1.Panel2.Controls.Count > 0) splitContainer1.Panel2.Controls[0].Dispose();
        splitContainer1.Panel2.Controls.Clear();
        mrmf.MemBerSet.mbset user = new mrmf.MemBerSet.mbset();
        // Fill makes the new control take the whole right panel.
        user.Dock = DockStyle.Fill;
        splitContainer1.Panel2.Controls.Add(user);
    }

    private void glassButton2_Click(object sender, EventArgs e)
    {
        if (splitContainer1.Panel2.Controls.Count > 0) splitContainer1.Panel2.Controls[0].Dispose();
        splitContainer1.Panel2.Controls.Clear();
        ProductSettings.SPSET user = new ProductSettings.SPSET();
        user.Dock = DockStyle.Fill;
        splitContainer1.Panel2.Controls.Add(user);
    }

    private void glassButton3_Click(object sender, EventArgs e)
    {
        if (splitContainer1.Panel2.Controls.Count > 0) splitContainer1.Panel2.Controls[0].Dispose();
        splitContainer1.Panel2.Controls.Clear();
        PointsSettingsPanel user = new PointsSettingsPanel();
        user.Dock = DockStyle.Fill;
        splitContainer1.Panel2.Controls.Add(user);
    }

    private void glassButton4_Click(object sender, EventArgs e)
    {
        if (splitContainer1.Panel2.Controls.Count > 0) splitContainer1.Panel2.Controls[0].Dispose();
        splitContainer1.Panel2.Controls.Clear();
        OtherSettingsPanel user = new OtherSettingsPanel();
        user.Dock = DockStyle.Fill;
        splitContainer1.Panel2.Controls.Add(user);
    }

    private void glassButton5_Click(object sender, EventArgs e)
    {
        if (splitContainer1.Panel2.Controls.Count > 0) splitContainer1.Panel2.Controls[0].Dispose();
        splitContainer1.Panel2.Controls.Clear();
        EmployeeSettings user = new EmployeeSettings();
        user.Dock = DockStyle.Fill;
        splitContainer1.Panel2.Controls.Add(user);
    }


}
