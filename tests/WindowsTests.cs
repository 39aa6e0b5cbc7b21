/*
 * Checks the logic behind three windows: Super Check Partial matching against MASTER.SCP in the
 * settings folder, the statistics report text, and that the splash screen's Register button leaves
 * the status unregistered when the password is refused.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ZalleDor.Tests
{
    [Collection("UI")]
    public class WindowsTests
    {
        [Fact]
        public void SuperCheckPartialListsCallsContainingThePartialAndSkipsComments()
        {
            string folder = Path.Combine(Path.GetTempPath(), "scp" + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "MASTER.SCP"), new[] { "# W1AW list", "W1AW", "K1ABC", "N8BJQ" });
            MainWorker.userPathSettings = folder;
            // "1a" matches W1AW and K1ABC regardless of case, in file order, the comment line is
            // skipped, and an empty partial gives nothing.
            Assert.Equal(new List<string> { "W1AW", "K1ABC" }, SuperCheckPartial.Matches("1a"));
            Assert.Empty(SuperCheckPartial.Matches(""));
        }

        [Fact]
        public void StatisticsCountBandsModesPointsAndPrefixes()
        {
            List<VariablesQSORecord> qsos = new List<VariablesQSORecord> {
                new VariablesQSORecord { fldBand = "20", fldModeContest = "CW", fldPoints = 1, fldPrefix = "W1" },
                new VariablesQSORecord { fldBand = "20", fldModeContest = "CW", fldPoints = 3, fldPrefix = "W1" },
                new VariablesQSORecord { fldBand = "40", fldModeContest = "PH", fldPoints = 2, fldPrefix = "K2" } };
            string text = frmStatistics.StatisticsText(qsos);
            // Band 20 has two CW contacts and 40 one PH; points 1 + 3 + 2 = 6 over prefixes W1 and
            // K2 give score 12.
            Assert.Contains("20        2     0     0", text);
            Assert.Contains("40        0     1     0", text);
            Assert.Contains("Points: 6", text);
            Assert.Contains("Prefixes: 2", text);
            Assert.Contains("Score: 12", text);
        }

        [Fact]
        public void SplashRegisterRefusesAndStaysUnregistered()
        {
            frmSplash splash = new frmSplash();
            splash.Show();
            Timer timer = new Timer { Interval = 500 };
            // Register opens a window titled Invalid Password; the timer ticks every 500 ms on the
            // UI thread while it is shown and closes it so PerformClick can return.
            timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms) if (f.Text == "Invalid Password") { timer.Stop(); f.Close(); return; } };
            timer.Start();
            foreach (Control c in splash.Controls) if (c.Text == "Register") ((Button)c).PerformClick();
            splash.Close();
            Assert.NotEqual("9.2", Variables.userPasswordStatus);
        }
    }
}
