using System;
using System.Globalization;
using System.Windows.Forms;

namespace ZalleDor
{
    public partial class Form1 : Form
    {
        #region DX Spotting and Radio

        private void lvDXSpot_Click(object sender, EventArgs e)
        {
            if (lvDXSpot.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem spot = lvDXSpot.SelectedItems[0];
            double megaHertz = double.Parse(spot.SubItems[2].Text, CultureInfo.InvariantCulture) / 1000;
            txtEntryCall.Text = spot.SubItems[1].Text;
            txtEntryFrequency.Text = megaHertz.ToString("0.000###", CultureInfo.InvariantCulture);
            SetBandFromFrequency(megaHertz);
            txtEntryCall.Focus();
        }

        private void SubscribeRigInterface(RigInterface rig)
        {
            rig.RigChanged += RFI_RigChanged;
        }

        private void RFI_RigChanged(object sender, EventArgs e)
        {
            RigInterface rig = (RigInterface)sender;
            BeginInvoke((MethodInvoker)delegate
            {
                txtEntryFrequency.Text = rig.Frequency;
                SetBandFromFrequency(double.Parse(rig.Frequency, CultureInfo.InvariantCulture));
                Variables.currentMode = RigInterface.ContestMode(rig.Mode);
                mnuModeCheckOnStartup();
            });
        }

        private void SetBandFromFrequency(double megaHertz)
        {
            string band = BandSectionStateLookup.BandFromFrequency(megaHertz);
            if (band != "")
            {
                Variables.currentBand = band;
                mnuBandChangeActions();
            }
        }

        #endregion
    }
}
