/*
 * Posts the user's call and four score texts as form fields to a configured web address on a
 * repeating background timer. LoadPreferences rebuilds that timer from UploadEnabled, UploadURL
 * and UploadMinutes, and the dialog below edits those three, saves them and then calls it. A
 * WebException during an upload is reported in the main form's lblDialogue label.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace ZalleDor
{
    public static class WebContestStatusUploader
    {
        public static string LabelScore1 = "", LabelScore2 = "", LabelScore3 = "", LabelScore4 = "";
        public static bool UploadEnabled = false;
        public static string UploadURL = "";
        public static int UploadMinutes = 5;
        static System.Threading.Timer uploadTimer;

        // The three settings are loaded from Settings.ini with the others (MainWorker.LoadSettings): (re)start the upload timer.
        public static void LoadPreferences()
        {
            // The old timer is disposed first, so running this again does not leave a second timer
            // uploading.
            uploadTimer?.Dispose();
            // Minutes become milliseconds, so 5 gives 300000; the first upload comes one full
            // interval after the start, not at once.
            int interval = UploadMinutes * 60000;
            uploadTimer = UploadEnabled ? new System.Threading.Timer(state => UploadNow(), null, interval, interval) : null;
        }

        public static void UploadNow()
        {
            try
            {
                // An address that does not start with "http" or is not absolute is thrown as a
                // WebException, so it is reported through the same catch.
                if (!UploadURL.StartsWith("http") || !Uri.TryCreate(UploadURL, UriKind.Absolute, out _)) throw new WebException("not a web address");
                using (WebClient client = new WebClient())
                {
                    client.UploadValues(UploadURL, "POST", new NameValueCollection { { "call", Variables.userCall }, { "qsos", LabelScore1 }, { "points", LabelScore2 }, { "prefixes", LabelScore3 }, { "score", LabelScore4 } });
                }
            }
            catch (WebException x)
            {
                // UploadNow usually runs on a timer thread, so the label is set through SafeInvoke
                // on the first open form.
                Form mainForm = Application.OpenForms[0];
                FormFunctions.SetTextToControl(mainForm, mainForm.Controls["lblDialogue"], "Web contest status upload failed (" + UploadURL + "): " + x.Message);
            }
        }
    }

    public class frmWebContestUploaderOther : Form
    {
        private CheckBox chkEnabled = new CheckBox();
        private Label lblURL = new Label();
        private TextBox txtURL = new TextBox();
        private Label lblMinutes = new Label();
        private NumericUpDown numMinutes = new NumericUpDown();
        private Button btnOK = new Button();

        public frmWebContestUploaderOther()
        {
            InitializeComponent();
            chkEnabled.Checked = WebContestStatusUploader.UploadEnabled;
            txtURL.Text = WebContestStatusUploader.UploadURL;
            // Set after InitializeComponent has fixed the 1–60 range; a stored value outside that
            // range makes this assignment throw.
            numMinutes.Value = WebContestStatusUploader.UploadMinutes;
        }

        private void InitializeComponent()
        {
            chkEnabled.Location = new Point(12, 12); chkEnabled.Size = new Size(400, 24);
            chkEnabled.Name = "chkEnabled"; chkEnabled.Text = "Upload contest status to the web"; chkEnabled.TabIndex = 0;
            lblURL.Location = new Point(12, 44); lblURL.Size = new Size(80, 20);
            lblURL.Name = "lblURL"; lblURL.Text = "URL:";
            txtURL.Location = new Point(96, 42); txtURL.Size = new Size(316, 22);
            txtURL.Name = "txtURL"; txtURL.TabIndex = 1;
            lblMinutes.Location = new Point(12, 74); lblMinutes.Size = new Size(80, 20);
            lblMinutes.Name = "lblMinutes"; lblMinutes.Text = "Minutes:";
            numMinutes.Location = new Point(96, 72); numMinutes.Size = new Size(60, 22);
            numMinutes.Name = "numMinutes"; numMinutes.Minimum = 1; numMinutes.Maximum = 60; numMinutes.TabIndex = 2;
            btnOK.Location = new Point(337, 108); btnOK.Size = new Size(75, 26);
            btnOK.Name = "btnOK"; btnOK.Text = "OK"; btnOK.TabIndex = 3; btnOK.Click += new EventHandler(btnOK_Click);
            ClientSize = new Size(424, 146);
            Controls.AddRange(new Control[] { chkEnabled, lblURL, txtURL, lblMinutes, numMinutes, btnOK });
            AcceptButton = btnOK;
            Name = "frmWebContestUploaderOther"; Text = "Web Contest Status Upload";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            WebContestStatusUploader.UploadEnabled = chkEnabled.Checked;
            WebContestStatusUploader.UploadURL = txtURL.Text.Trim();
            WebContestStatusUploader.UploadMinutes = (int)numMinutes.Value;
            // The new values are saved before LoadPreferences restarts the timer with them.
            MainWorker.SaveSettings();
            WebContestStatusUploader.LoadPreferences();
            Close();
        }
    }
}
