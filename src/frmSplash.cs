// Stand-in for the maker's registration check: it always refuses.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    public class frmSplash : Form
    {
        private Label lblNotice = new Label();
        private Label lblCallsign = new Label();
        private Label lblPassword = new Label();
        private TextBox txtCallsign = new TextBox();
        private TextBox txtPassword = new TextBox();
        private Button btnRegister = new Button();
        private Button btnContinue = new Button();

        public frmSplash()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The notice states the 30-contact limit, but this form itself counts nothing.
        /// </summary>
        private void InitializeComponent()
        {
            lblNotice.SetBounds(12, 12, 396, 60);
            lblNotice.Text = Constants.FullTitle + "\r\n\r\nUnregistered: with more than 30 contacts in the log, this window shows after each contact and the program closes unless it is registered.";
            lblCallsign.SetBounds(12, 85, 90, 20);
            lblCallsign.Text = "Callsign";
            txtCallsign.SetBounds(110, 82, 150, 20);
            txtCallsign.TabIndex = 0;
            lblPassword.SetBounds(12, 115, 90, 20);
            lblPassword.Text = "Password";
            txtPassword.SetBounds(110, 112, 150, 20);
            txtPassword.TabIndex = 1;
            btnRegister.SetBounds(232, 150, 85, 25);
            btnRegister.Text = "Register";
            btnRegister.TabIndex = 2;
            btnRegister.Click += new EventHandler(btnRegister_Click);
            btnContinue.SetBounds(323, 150, 85, 25);
            btnContinue.Text = "Continue";
            btnContinue.TabIndex = 3;
            btnContinue.Click += new EventHandler(btnContinue_Click);
            this.ClientSize = new Size(420, 187);
            this.Controls.AddRange(new Control[] { lblNotice, lblCallsign, txtCallsign, lblPassword, txtPassword, btnRegister, btnContinue });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "frmSplash";
            this.Text = "Register";
        }

        /// <summary>
        /// Every attempt ends with the invalid-password message. No check is made and
        /// userPasswordStatus is not set here.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            MessageBox.Show(txtPassword.Text + " is not a valid password for this callsign " + txtCallsign.Text + ".",
                "Invalid Password", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Closes without changing any state, so whatever opened this window carries on.
        /// </summary>
        private void btnContinue_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
