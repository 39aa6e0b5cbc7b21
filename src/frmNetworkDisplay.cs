/*
 * Shows the networked stations with their band and mode, plus a chat pane, using tagged messages
 * passed to ShowNetworkMessage. Outgoing chat goes through NBaC, which must be assigned before
 * Send is pressed. A close by the user only hides the window, so its contents are kept.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    public class frmNetworkDisplay : Form
    {
        public NetworkBandAndChat NBaC;
        private ListBox lstStations = new ListBox();
        private TextBox txtChat = new TextBox();
        private TextBox txtChatSend = new TextBox();
        private Button btnSend = new Button();

        public frmNetworkDisplay()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lstStations.Location = new Point(12, 12);
            lstStations.Size = new Size(200, 290);
            lstStations.Name = "lstStations";
            txtChat.Location = new Point(220, 12);
            txtChat.Size = new Size(360, 256);
            txtChat.Multiline = true;
            txtChat.ReadOnly = true;
            txtChat.ScrollBars = ScrollBars.Vertical;
            txtChat.Name = "txtChat";
            txtChatSend.Location = new Point(220, 278);
            txtChatSend.Size = new Size(279, 20);
            txtChatSend.Name = "txtChatSend";
            txtChatSend.TabIndex = 0;
            btnSend.Location = new Point(505, 276);
            btnSend.Size = new Size(75, 23);
            btnSend.Name = "btnSend";
            btnSend.Text = "Send";
            btnSend.TabIndex = 1;
            btnSend.Click += btnSend_Click;
            ClientSize = new Size(592, 312);
            Controls.AddRange(new Control[] { lstStations, txtChat, txtChatSend, btnSend });
            AcceptButton = btnSend;
            Name = "frmNetworkDisplay";
            Text = "Network Band and Chat";
            FormClosing += frmNetworkDisplay_FormClosing;
        }

        /// <summary>
        /// CHAT transactions are added to the chat pane. Any other message replaces the sender's
        /// line in the station list.
        /// </summary>
        public void ShowNetworkMessage(string message)
        {
            string station = NetworkLogging.ReadTag(message, "FROM");
            if (NetworkLogging.ReadTag(message, "TRANSACTION") == "CHAT")
            {
                txtChat.AppendText(station + ": " + NetworkLogging.ReadTag(message, "XMLDATA") + "\r\n");
                return;
            }
            // FindString matches from the start of an item, and the trailing space stops "K1AB"
            // from matching "K1ABC". The old line is removed and the new one is added at the end.
            int i = lstStations.FindString(station + " ");
            if (i >= 0) lstStations.Items.RemoveAt(i);
            lstStations.Items.Add(station + "  " + NetworkLogging.ReadTag(message, "BAND") + "m  " + NetworkLogging.ReadTag(message, "MODE"));
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            NBaC.SendChat(txtChatSend.Text);
            txtChatSend.Text = "";
        }

        private void frmNetworkDisplay_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is cancelled; other reasons, such as the application
            // exiting, still close the form. Hide runs in either case.
            e.Cancel = e.CloseReason == CloseReason.UserClosing;
            Hide();
        }
    }
}
