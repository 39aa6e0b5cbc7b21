/*
 * Checks contact points, duplicate detection and settings persistence, all of which read shared
 * static Variables and QSOList, so the class runs in the UI collection and puts changed values
 * back.
 */
using System.Windows.Forms;
using Xunit;

namespace ZalleDor.Tests
{
    [Collection("UI")]
    public class ScoringRuleTests
    {
        /// <summary>
        /// Each row gives contest mode, band, the user's continent and country, the worked
        /// station's continent and country, and the expected points text; e.g. SSB from NA to
        /// another NA country gives 2 on 20 and 4 on 40.
        /// </summary>
        [Theory]
        [InlineData("SSB", "20", "NA", "United States", "NA", "Canada", "2")]
        [InlineData("SSB", "40", "NA", "United States", "NA", "Canada", "4")]
        [InlineData("SSB", "80", "NA", "United States", "EU", "Germany", "6")]
        [InlineData("SSB", "20", "EU", "Germany", "EU", "France", "1")]
        [InlineData("SSB", "40", "EU", "Germany", "EU", "France", "2")]
        [InlineData("SSB", "20", "NA", "United States", "", "NOT FOUND", "0")]
        [InlineData("RTTY", "20", "NA", "United States", "NA", "Canada", "2")]
        [InlineData("RTTY", "40", "NA", "United States", "NA", "United States", "2")]
        public void PointsFollowTheContinentCountryAndBandRules(string contestMode, string band, string userContinent, string userCountry, string continent, string country, string points)
        {
            Variables.ModeForThisContest = contestMode;
            Variables.currentBand = band;
            Variables.userContinent = userContinent;
            Variables.userCountry = userCountry;
            Form1 form = new Form1();
            LogTheContactTests.Field<TextBox>(form, "txtEntryContinent").Text = continent;
            LogTheContactTests.Field<TextBox>(form, "txtEntryCountryWorked").Text = country;

            form.CalculatePoints();

            Assert.Equal(points, LogTheContactTests.Field<TextBox>(form, "txtEntryPoints").Text);
            // Puts mode and user location back to SSB, NA and United States for later tests; the
            // band stays as this case set it.
            Variables.ModeForThisContest = "SSB";
            Variables.userContinent = "NA";
            Variables.userCountry = "United States";
        }

        [Fact]
        public void DupesAreTheSameCallBandAndModeCategory()
        {
            QSOList.QSOlist.Clear();
            QSOList.QSOlist.Add(new VariablesQSORecord { fldCall = "W1AW", fldBand = "20", fldMode = "SSB" });

            // USB falls in the same mode category as the logged SSB and so is a dupe, while
            // another band or CW is not.
            Assert.True(MainWorker.IsDuplicate("W1AW", "20", "USB"));
            Assert.False(MainWorker.IsDuplicate("W1AW", "40", "SSB"));
            Assert.False(MainWorker.IsDuplicate("W1AW", "20", "CW"));
            QSOList.QSOlist.Clear();
        }

        [Fact]
        public void SettingsRoundTripButNeverTheRegistrationStatus()
        {
            LogTheContactTests.NewSettingsFolder();
            Variables.FormColor = System.Drawing.Color.DarkBlue;
            Variables.userPasswordStatus = "9.2";
            MainWorker.SaveSettings();
            // Also writes the status into the file by hand, so the test shows LoadSettings ignores
            // it even when present, not only that SaveSettings leaves it out.
            new Ini.IniFile(MainWorker.userPathSettings + "\\Settings.ini").IniWriteValue("Variables", "userPasswordStatus", "9.2");
            Variables.userPasswordStatus = "";
            // Clears both values so the asserts pass only if LoadSettings reads them back from the
            // file.
            Variables.FormColor = System.Drawing.Color.Empty;

            MainWorker.LoadSettings();

            // Colors are compared by ARGB because Color equality also compares names, and a loaded
            // color can differ from the named DarkBlue in name alone.
            Assert.Equal(System.Drawing.Color.DarkBlue.ToArgb(), Variables.FormColor.ToArgb());
            Assert.Equal("", Variables.userPasswordStatus);
        }
    }
}
