using System;
using System.Windows.Forms;

namespace ZalleDor
{
    public partial class Form1 : Form
    {
        #region CW Sending Complete

        private void SubscribeCWSendingComplete()
        {
            CW.SendingComplete += CW_SendingComplete;
        }

        private void CW_SendingComplete(object sender, EventArgs e)
        {
            if (lblSmallDialogue.InvokeRequired)
            {
                lblSmallDialogue.BeginInvoke(new EventHandler(CW_SendingComplete), sender, e);
                return;
            }
            lblSmallDialogue.Visible = false;
        }

        #endregion
    }
}
