/*
 * Shows the program title in a borderless window centered on the screen. Having no border, the
 * window closes when the title is clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    public class frmFENVIDEXLogo : Form
    {
        private Label lblTitle = new Label();

        public frmFENVIDEXLogo()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblTitle.Dock = DockStyle.Fill;
            lblTitle.Font = new Font(FontFamily.GenericSansSerif, 26F, FontStyle.Bold);
            lblTitle.Name = "lblTitle";
            lblTitle.Text = Constants.FullTitle;
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            lblTitle.Click += new EventHandler(lblTitle_Click);
            this.ClientSize = new Size(600, 240);
            this.Controls.Add(lblTitle);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "frmFENVIDEXLogo";
        }

        private void lblTitle_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
