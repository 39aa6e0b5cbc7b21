/*
 * Shows fixed help text for the entry keys; this form handles none of those keys.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    public class frmVoiceNavigation : Form
    {
        private Label lblKeys = new Label();

        public frmVoiceNavigation()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblKeys.Dock = DockStyle.Fill;
            lblKeys.Font = new Font(FontFamily.GenericSansSerif, 11F);
            lblKeys.Name = "lblKeys";
            lblKeys.Text = "Space or Tab: next field\r\nEnter: log the contact\r\n" +
                "Digits typed after a call: jump to the RST field\r\nEsc or Clear: clear the entry";
            this.ClientSize = new Size(400, 110);
            this.Controls.Add(lblKeys);
            this.Name = "frmVoiceNavigation";
            this.Text = "Keyboard Navigation";
        }
    }
}
