/*
 * Builds a read-only monospace report of the log: a table of contact counts by band and contest
 * mode, then totals for contacts, points, distinct prefixes and their product as the score. The
 * constructor fills the box once from the shared QSOList.QSOlist, so contacts logged later show
 * only in a newly opened window.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    public class frmStatistics : Form
    {
        private TextBox txtStatistics = new TextBox();

        public frmStatistics()
        {
            InitializeComponent();
            txtStatistics.Text = StatisticsText(QSOList.QSOlist);
        }

        private void InitializeComponent()
        {
            txtStatistics.Dock = DockStyle.Fill;
            txtStatistics.Font = new Font(FontFamily.GenericMonospace, 11F);
            txtStatistics.Multiline = true;
            txtStatistics.ReadOnly = true;
            txtStatistics.TabStop = false;
            txtStatistics.Name = "txtStatistics";
            this.ClientSize = new Size(330, 260);
            this.Controls.Add(txtStatistics);
            this.Name = "frmStatistics";
            this.Text = "Statistics";
        }

        /// <summary>
        /// Static, so any list can be reported without a form; rows follow the order of
        /// BandSectionStateLookup.Bands and modes must equal fldModeContest exactly.
        /// </summary>
        public static string StatisticsText(List<VariablesQSORecord> qsos)
        {
            string[] modes = { "CW", "PH", "DIG" };
            string text = "Band     CW    PH   DIG\r\n";
            foreach (string band in BandSectionStateLookup.Bands)
            {
                text += band.PadRight(5);
                foreach (string mode in modes)
                {
                    int count = 0;
                    foreach (VariablesQSORecord qso in qsos)
                        if (qso.fldBand == band && qso.fldModeContest == mode) count++;
                    // Each count is right-aligned in six characters under the header, e.g. band
                    // "20" padded to five plus "     2" gives "20        2".
                    text += count.ToString().PadLeft(6);
                }
                text += "\r\n";
            }

            double points = 0;
            List<string> prefixes = new List<string>();
            foreach (VariablesQSORecord qso in qsos)
            {
                points += qso.fldPoints;
                // Null or empty prefixes are skipped and repeats count once.
                if (!string.IsNullOrEmpty(qso.fldPrefix) && !prefixes.Contains(qso.fldPrefix)) prefixes.Add(qso.fldPrefix);
            }
            // With no contacts every cell, Points, Prefixes and Score are 0; e.g. 6 points over 2
            // prefixes gives Score 12.
            return text + "\r\nQSOs: " + qsos.Count + "\r\nPoints: " + points + "\r\nPrefixes: " + prefixes.Count + "\r\nScore: " + points * prefixes.Count;
        }
    }
}
