using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Test helper: runs WinForms code and answers every modal window it opens from a timer.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Runs action; each modal window that opens meanwhile gets the next of answers (else OK) and
        /// its text (a MessageBox's message, else the window's caption) is returned in order.
        /// onDialog, if given, acts on a window that is not a MessageBox before it is answered.
        /// </summary>
        public static List<string> Run(Action action, Action<Form> onDialog, params DialogResult[] answers)
        {
            List<string> texts = new List<string>();
            Exception failure = null;
            HashSet<Form> seen = new HashSet<Form>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !seen.Contains(f)).ToList())
                {
                    seen.Add(f);
                    FieldInfo msg = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    texts.Add(msg != null ? (string)msg.GetValue(f) : f.Text);
                    DialogResult answer = texts.Count <= answers.Length ? answers[texts.Count - 1] : DialogResult.OK;
                    if (msg != null)
                    {
                        f.DialogResult = answer;
                        continue;
                    }
                    // A dialog is filled from its own message loop, so that a MessageBox it opens
                    // meets this timer again.
                    Form dialog = f;
                    dialog.BeginInvoke((MethodInvoker)delegate
                    {
                        try { if (onDialog != null) onDialog(dialog); }
                        catch (Exception e) { failure = e; }
                        if (!dialog.IsDisposed && dialog.Visible)
                        {
                            dialog.DialogResult = answer;
                            dialog.Close();
                        }
                    });
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            if (failure != null) throw failure;
            return texts;
        }

        public static List<string> Run(Action action, params DialogResult[] answers)
        {
            return Run(action, null, answers);
        }

        /// <summary>Shows a control in a form so that its Load runs, as in the program.</summary>
        public static Form Show(Control control)
        {
            Form host = new Form { Width = 1000, Height = 700 };
            control.Dock = DockStyle.Fill;
            host.Controls.Add(control);
            host.Show();
            Application.DoEvents();
            return host;
        }
    }
}
