/*
 * Draws a bar chart of logged QSOs by UTC hour, recounting the whole log on every paint.
 * ResizeRedraw makes the bars rescale when the window is resized.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    public class frmGraph : Form
    {
        public frmGraph()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.BackColor = Color.White;
            this.ClientSize = new Size(780, 360);
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
            this.Name = "frmGraph";
            this.Text = "QSOs per Hour (UTC)";
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int[] hours = new int[24];
            // Starting at 1 keeps the later division valid when the log is empty.
            int max = 1;
            foreach (VariablesQSORecord qso in QSOList.QSOlist)
            {
                int hour;
                // The hour is the text before the first colon, so "14:32" counts toward hours[14].
                // Appending "" turns a null time into empty text, which fails TryParse and is
                // skipped.
                if (int.TryParse((qso.fldTimeOnStr + "").Split(':')[0], out hour)) hours[hour]++;
            }
            foreach (int count in hours) if (count > max) max = count;

            int barWidth = (ClientSize.Width - 20) / 24;
            int bottom = ClientSize.Height - 25;
            for (int i = 0; i < 24; i++)
            {
                // Bars scale to the busiest hour. At 360 pixels of height, bottom is 335 and a
                // full bar is 310 pixels, so an hour with half the maximum gets 155.
                int height = (bottom - 25) * hours[i] / max;
                int x = 10 + i * barWidth;
                e.Graphics.FillRectangle(Brushes.SteelBlue, x + 2, bottom - height, barWidth - 4, height);
                e.Graphics.DrawString(i.ToString("00"), Font, Brushes.Black, x + 4, bottom + 5);
                if (hours[i] > 0) e.Graphics.DrawString(hours[i].ToString(), Font, Brushes.Black, x + 4, bottom - height - 15);
            }
        }
    }
}
