/*
 * Supplies Super Check Partial lookups. Matches loads a call list from MASTER.SCP on its first
 * use, caches it in a static list, and returns every stored call that contains the typed text.
 * frmSuperCPSettings edits the two static switches and saves the settings. frmSCP subscribes to a
 * call text box, refreshes its list box on each change, and keeps currentlyShowingForm true while
 * it is open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ZalleDor
{
    public static class SuperCheckPartial
    {
        public static bool SCPEnabled = false;
        public static bool showResultsOnSeperateForm = false;
        public static bool currentlyShowingForm = false;
        /// <summary>
        /// Null until the first Matches call. After that it stays loaded, so later edits to
        /// MASTER.SCP are not reread.
        /// </summary>
        private static List<string> masterCalls = null;

        public static List<string> Matches(string partialCall)
        {
            List<string> matches = new List<string>();
            // The file is read on first use even when partialCall is empty. If the file is
            // missing, the list stays empty and every later search returns nothing.
            if (masterCalls == null)
            {
                masterCalls = new List<string>();
                string path = ApplicationPath.LocalPath(MainWorker.userPathSettings + "\\MASTER.SCP");
                // Blank lines and lines starting with # are skipped. Calls are stored trimmed and
                // in upper case, and the input is upper-cased too, so matching ignores case.
                if (File.Exists(path))
                    foreach (string line in File.ReadAllLines(path))
                        if (line.Trim().Length > 0 && !line.StartsWith("#")) masterCalls.Add(line.Trim().ToUpper());
            }
            if (partialCall.Length == 0) return matches;
            // Matches anywhere in the call, not only at the start: "W1" finds both "W1AW" and
            // "KW1X".
            foreach (string call in masterCalls)
                if (call.Contains(partialCall.ToUpper())) matches.Add(call);
            return matches;
        }
    }

    public class frmSuperCPSettings : Form
    {
        private CheckBox chkEnabled = new CheckBox();
        private CheckBox chkSeparateForm = new CheckBox();
        private Button btnOK = new Button();

        /// <summary>
        /// The checkboxes start from the current static values, and nothing changes until OK is
        /// pressed.
        /// </summary>
        public frmSuperCPSettings()
        {
            InitializeComponent();
            chkEnabled.Checked = SuperCheckPartial.SCPEnabled;
            chkSeparateForm.Checked = SuperCheckPartial.showResultsOnSeperateForm;
        }

        private void InitializeComponent()
        {
            chkEnabled.SetBounds(12, 12, 260, 22);
            chkEnabled.Text = "Super Check Partial enabled";
            chkEnabled.TabIndex = 0;
            chkSeparateForm.SetBounds(12, 40, 260, 22);
            chkSeparateForm.Text = "Show results on a separate window";
            chkSeparateForm.TabIndex = 1;
            btnOK.SetBounds(197, 75, 75, 25);
            btnOK.Text = "OK";
            btnOK.TabIndex = 2;
            btnOK.Click += new EventHandler(btnOK_Click);
            this.ClientSize = new Size(284, 112);
            this.Controls.AddRange(new Control[] { chkEnabled, chkSeparateForm, btnOK });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frmSuperCPSettings";
            this.Text = "Super Check Partial";
        }

        /// <summary>
        /// Writes both switches back and persists them through MainWorker.SaveSettings before
        /// closing. Closing the window any other way discards the edits.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SuperCheckPartial.SCPEnabled = chkEnabled.Checked;
            SuperCheckPartial.showResultsOnSeperateForm = chkSeparateForm.Checked;
            MainWorker.SaveSettings();
            Close();
        }
    }

    public class frmSCP : Form
    {
        private ListBox lstMatches = new ListBox();
        private TextBox callTextBox;

        /// <summary>
        /// Hooks the caller's text box so the list follows typing in the main window. The handler
        /// is removed again in FormClosed.
        /// </summary>
        public frmSCP(TextBox callTextBox)
        {
            InitializeComponent();
            this.callTextBox = callTextBox;
            callTextBox.TextChanged += new EventHandler(callTextBox_TextChanged);
            SuperCheckPartial.currentlyShowingForm = true;
        }

        private void InitializeComponent()
        {
            lstMatches.Dock = DockStyle.Fill;
            lstMatches.Name = "lstMatches";
            this.ClientSize = new Size(180, 300);
            this.Controls.Add(lstMatches);
            this.FormClosed += new FormClosedEventHandler(frmSCP_FormClosed);
            this.Name = "frmSCP";
            this.Text = "SCP";
        }

        private void callTextBox_TextChanged(object sender, EventArgs e)
        {
            lstMatches.Items.Clear();
            foreach (string call in SuperCheckPartial.Matches(callTextBox.Text)) lstMatches.Items.Add(call);
        }

        private void frmSCP_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing a new delegate works because delegates compare equal when their target and
            // method are the same. Without this, the text box would keep calling into the closed
            // form.
            callTextBox.TextChanged -= new EventHandler(callTextBox_TextChanged);
            SuperCheckPartial.currentlyShowingForm = false;
        }
    }
}
