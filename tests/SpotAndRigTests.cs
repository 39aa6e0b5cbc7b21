/*
 * Checks that cluster spot lines become list rows and that rig CAT replies give frequency and
 * mode, then that picking a spot and a rig change both fill the entry fields and switch the
 * current band and mode. Static lists are cleared or reset around each step.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ZalleDor.Tests
{
    [Collection("UI")]
    public class SpotAndRigTests
    {
        private static string[] Row(string line)
        {
            // SubItems holds the item's own text at index 0, which Skip(1) drops, so the arrays
            // start from the call.
            return TelnetWorker.ParseSpotLine(line).SubItems.Cast<ListViewItem.ListViewSubItem>().Select(i => i.Text).Skip(1).ToArray();
        }

        [Fact]
        public void SpotLinesBecomeRows()
        {
            QSOList.QSOlist.Clear();
            string s = "DX de K1TTT:   14025.0  DL1ABC    CQ CQ    1234Z";
            // The status column, index 3 here, reads NEW for an unworked prefix, empty once
            // another call with that prefix is logged, Worked once the call itself is, and the
            // watch-list description when the call is listed, which wins over the rest.
            Assert.Equal(new[] { "DL1ABC", "14025.0", "Germany", "NEW", "CQ CQ", "DL1", "1234Z", "EU", "39", "7783" }, Row(s));
            QSOList.QSOlist.Add(new VariablesQSORecord { fldCall = "DL1XYZ", fldPrefix = "DL1" });
            Assert.Equal("", Row(s)[3]);
            QSOList.QSOlist.Add(new VariablesQSORecord { fldCall = "DL1ABC", fldPrefix = "DL1" });
            Assert.Equal("Worked", Row(s)[3]);
            WatchListRecords.WatchlistRecords.Add(new VariablesWatchListRecords { Call = "DL1ABC", Description = "Pal" });
            Assert.Equal("Pal", Row(s)[3]);
            WatchListRecords.WatchlistRecords.Clear();
            // Lines that are not DX spots give null, so callers must check before adding a row.
            Assert.Null(TelnetWorker.ParseSpotLine("To ALL de K1TTT: hi"));
        }

        [Fact]
        public void CatAnswersGiveFrequencyAndMode()
        {
            // The hertz digits after FA become megahertz: 00014025000 is 14025000 Hz, shown as
            // 14.025.
            Assert.Equal("14.025", RigInterface.ParseFrequency("FA00014025000"));
            Assert.Equal(new[] { "LSB", "CW", "RTTY", "CW" }, new[] { "MD1", "MD3", "MD6", "MD7" }.Select(RigInterface.ParseMode));
            // Two different mode codes both give CW, and ContestMode folds AM into SSB.
            Assert.Equal(new[] { "SSB", "CW", "RTTY" }, new[] { "AM", "CW", "RTTY" }.Select(RigInterface.ContestMode));
        }

        [Fact]
        public void SpotClickAndRigFillTheEntry()
        {
            LogTheContactTests.NewSettingsFolder();
            Variables.currentBand = "40";
            using (Form1 form = new Form1())
            {
                form.Show();
                ResizeDXSpotting.ResizeForDXSpotting();
                ListView spots = (ListView)form.Controls["lvDXSpot"];
                // Enter on the selected spot copies its call and frequency into the entry and
                // moves the band from 40 to 20 to match 14.025 MHz.
                spots.Items.Add(TelnetWorker.ParseSpotLine("DX de K1TTT: 14025.0 DL1ABC CQ 1234Z")).Selected = true;
                typeof(Form1).GetMethod("lvDXSpot_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { spots, new KeyPressEventArgs('\r') });
                Assert.Equal(new[] { "DL1ABC", "14.025", "20" }, new[] { form.Controls["txtEntryCall"].Text, form.Controls["txtEntryFrequency"].Text, Variables.currentBand });

                // The rig event gets a RigInterface as sender, and DoEvents lets queued UI updates
                // run before the fields are read; LSB becomes SSB as the current mode.
                typeof(Form1).GetMethod("RFI_RigChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new RigInterface { Frequency = "7.150", Mode = "LSB" }, System.EventArgs.Empty });
                Application.DoEvents();
                Assert.Equal(new[] { "7.150", "40", "SSB" }, new[] { form.Controls["txtEntryFrequency"].Text, Variables.currentBand, Variables.currentMode });
            }
        }
    }
}
