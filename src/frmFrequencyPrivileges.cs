/*
 * Fills one label with a band edge table taken from the parallel Bands, BandLow and BandHigh
 * arrays of BandSectionStateLookup, read at the same index.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    public class frmFrequencyPrivileges : Form
    {
        private Label lblBandEdges = new Label();

        public frmFrequencyPrivileges()
        {
            InitializeComponent();
            // Bands sets the loop bound, so BandLow and BandHigh need at least that many entries.
            // Band names are padded to three characters, so "20" is shown as " 20 m".
            for (int i = 0; i < BandSectionStateLookup.Bands.Length; i++)
                lblBandEdges.Text += BandSectionStateLookup.Bands[i].PadLeft(3) + " m   " + BandSectionStateLookup.BandLow[i] + " - " + BandSectionStateLookup.BandHigh[i] + " MHz\r\n";
        }

        private void InitializeComponent()
        {
            lblBandEdges.Dock = DockStyle.Fill;
            lblBandEdges.Font = new Font(FontFamily.GenericMonospace, 11F);
            lblBandEdges.Name = "lblBandEdges";
            this.ClientSize = new Size(260, 130);
            this.Controls.Add(lblBandEdges);
            this.Name = "frmFrequencyPrivileges";
            this.Text = "Band Edges";
        }
    }
}
