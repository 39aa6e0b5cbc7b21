/*
 * Checks contest rules that need no open form: WPX prefixes, country lookup by longest matching
 * prefix, cut-number keys, country-name completion, compass points and bands from frequencies. The
 * class is outside the UI collection.
 */
using System.Windows.Forms;
using Xunit;

namespace ZalleDor.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Cases: a digit suffix replaces the call's digit (K1ABC/4 to K4), a digitless prefix
        /// before the slash gets 0 (DL0), a longer prefix before the slash wins (VP2E), a letter
        /// suffix such as /P is ignored, and a call with no digit becomes RA0.
        /// </summary>
        [Theory]
        [InlineData("K1ABC/4", "K4")]
        [InlineData("DL/W1AW", "DL0")]
        [InlineData("VP2E/W1AW", "VP2E")]
        [InlineData("DL1ABC/P", "DL1")]
        [InlineData("RAEM", "RA0")]
        public void WPXPrefixFollowsTheContestRule(string call, string prefix)
        {
            Assert.Equal(prefix, CountryList.WPXPrefix(call));
        }

        [Fact]
        public void CallFindsTheCountryOfItsLongestPrefix()
        {
            // EA8 beats EA for EA8ABC, showing the longest prefix wins; a call with no matching
            // prefix gives null, not a default country.
            Assert.Equal("Canary Islands", CountryList.LookupCall("EA8ABC").Name);
            Assert.Equal("Spain", CountryList.LookupCall("EA1ABC").Name);
            Assert.Equal("Germany", CountryList.LookupCall("DL/W1AW").Name);
            Assert.Equal("United States", CountryList.LookupCall("K1ABC/4").Name);
            Assert.Null(CountryList.LookupCall("QQ1ABC"));
        }

        [Fact]
        public void CutNumbersBecomeDigitsAndLettersAreRefused()
        {
            var t = new KeyPressEventArgs('T');
            var n = new KeyPressEventArgs('n');
            var a = new KeyPressEventArgs('A');
            // Cut letters T and n become 0 and 9 and go through, while other letters are blocked
            // by setting Handled.
            StringFunctions.NumberForce(t, false, true);
            StringFunctions.NumberForce(n, false, true);
            StringFunctions.NumberForce(a, false, true);
            Assert.Equal('0', t.KeyChar);
            Assert.Equal('9', n.KeyChar);
            Assert.False(t.Handled || n.Handled);
            Assert.True(a.Handled);
        }

        [Fact]
        public void CountryNameCompletesOnceItIsUnique()
        {
            CountryList.LoadCountries();
            var box = new TextBox { Text = "Unite" };
            box.SelectionStart = 5;
            var d = new KeyPressEventArgs('d');
            // After "Unite", d is left to the box because several names still match; after "United
            // ", s matches one name, so the box is completed, the key consumed and the untyped
            // rest selected for overtyping.
            StringFunctions.InStringKeyPressLookup(d, box, CountryList.countryNameUnique, CountryList.countryCounterUnique);
            Assert.False(d.Handled);
            box.Text = "United ";
            box.SelectionStart = 7;
            var s = new KeyPressEventArgs('s');
            StringFunctions.InStringKeyPressLookup(s, box, CountryList.countryNameUnique, CountryList.countryCounterUnique);
            Assert.True(s.Handled);
            Assert.Equal("United States", box.Text);
            Assert.Equal("tates", box.SelectedText);
        }

        [Theory]
        [InlineData(12, "NNE")]
        [InlineData(350, "N")]
        public void BearingBecomesCompassPoint(double degrees, string point)
        {
            // 12 degrees falls in the NNE sector and 350 wraps round to N.
            Assert.Equal(point, MiscellaneousFunctions.ConvertBearingToLetters(degrees));
        }

        [Fact]
        public void FrequencyGivesItsBand()
        {
            // 10.1 MHz is in no band the lookup knows, so the result is an empty string.
            Assert.Equal("", BandSectionStateLookup.BandFromFrequency(10.1));
        }
    }
}
