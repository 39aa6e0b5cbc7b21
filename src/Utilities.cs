/*
 * Small static helpers shared by the forms: key-press filters and autocomplete for text boxes, a
 * quoted comma-field splitter, path and file helpers that accept backslash paths on any platform,
 * and control updates that are marshalled to the UI thread. Window bounds are saved to a
 * one-element XML file and restored only when they still overlap a screen. QSO records are
 * normalised before logging, with the band derived from the frequency through the band table
 * below. Per-band multiplier sets stay sorted and free of duplicates and can be mirrored into a
 * list box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace ZalleDor
{
    public static class StringFunctions
    {
        public static void CapitalForce(KeyPressEventArgs e) { e.KeyChar = char.ToUpper(e.KeyChar); }
        /// <summary>
        /// Returns the character code of the first character; an empty string throws.
        /// </summary>
        public static int AsciiValueSingleCharacterString(string s) { return s[0]; }

        public static void NumberForce(KeyPressEventArgs e, bool decimalPoint, bool cutNumbers)
        {
            // Cut numbers are mapped before the digit test below so that T and N pass it as 0 and
            // 9.
            if (cutNumbers && char.ToUpper(e.KeyChar) == 'T') e.KeyChar = '0';    // Cut numbers
            if (cutNumbers && char.ToUpper(e.KeyChar) == 'N') e.KeyChar = '9';
            // Setting Handled drops the key; control keys such as Backspace always pass, and '.'
            // passes only when decimalPoint is set.
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && !(decimalPoint && e.KeyChar == '.')) e.Handled = true;
        }

        public static void InStringKeyPressLookup(KeyPressEventArgs e, TextBox textBox, List<string> names, List<int> counters)
        {
            // Builds the text as it will be once this key replaces the current selection, because
            // Text does not yet hold the key.
            string typed = textBox.Text.Remove(textBox.SelectionStart, textBox.SelectionLength).Insert(textBox.SelectionStart, e.KeyChar.ToString());
            for (int i = 0; i < names.Count; i++)
            {
                // names and counters are parallel: counters[i] is how many characters must be
                // typed before names[i] is offered. With names ["ARRL"] and counters [2], typing
                // "A" offers nothing, while "ar" fills "ARRL" and selects "RL" so the next key
                // overwrites it.
                if (!names[i].StartsWith(typed, StringComparison.OrdinalIgnoreCase) || counters[i] > typed.Length) continue;
                textBox.Text = names[i];
                textBox.Select(typed.Length, names[i].Length - typed.Length);
                // Handled keeps the key from being inserted again on top of the filled text.
                e.Handled = true;
                return;
            }
        }
    }

    public static class Utilities
    {
        public static List<string> ParseCommaDelimitedData(string line)
        {
            List<string> fields = new List<string>();
            string field = "";
            bool quoted = false;
            foreach (char c in line)
            {
                // Quotes only toggle the quoted state and are dropped, so a,"b,c",d gives a | b,c
                // | d, and a doubled quote adds nothing.
                if (c == '"') quoted = !quoted;
                else if (c == ',' && !quoted) { fields.Add(field); field = ""; }
                else field += c;
            }
            // The last field is added after the loop, so an empty line gives one empty field and a
            // trailing comma gives an empty last field.
            fields.Add(field);
            return fields;
        }
    }

    public static class ApplicationPath
    {
        /// <summary>
        /// Backslashes become the platform separator, so Windows-style paths also work on Unix.
        /// </summary>
        public static string LocalPath(string path) { return path.Replace('\\', Path.DirectorySeparatorChar); }
        public static bool FileExists(string path) { return File.Exists(LocalPath(path)); }
        public static void DeleteFile(string path) { File.Delete(LocalPath(path)); }
        public static bool DirectoryExists(string path) { return Directory.Exists(LocalPath(path)); }
    }

    public static class FileFunctions
    {
        public static string[] ReadAsciiFile(string path, bool skipEmptyLines)
        {
            string[] lines = File.ReadAllLines(ApplicationPath.LocalPath(path));
            return skipEmptyLines ? Array.FindAll(lines, l => l.Trim() != "") : lines;
        }
    }

    public static class FormFunctions
    {
        /// <summary>
        /// Invoke blocks until the action has run on the form's UI thread; on that thread the
        /// action runs at once.
        /// </summary>
        internal static void SafeInvoke(Form form, Action action) { if (form.InvokeRequired) form.Invoke(action); else action(); }

        public static void ClearAllEntryTextBoxes(Form form)
        {
            // Only the form's direct child controls are searched, so boxes inside panels or group
            // boxes keep their text.
            foreach (Control c in form.Controls)
                if (c is TextBox && c.Name.StartsWith("txtEntry")) c.Text = "";
        }

        public static void TabToNextField(object sender, KeyPressEventArgs e)
        {
            Control c = (Control)sender;
            c.BeginInvoke(new Action(() => c.FindForm().SelectNextControl(c, true, true, true, true)));   // After the key press is handled, as a Tab key would
        }

        public static void SetTextToControl(Form form, Control control, string text) { SafeInvoke(form, () => control.Text = text); }
        public static void SetMenuItemSafe(Form form, ToolStripMenuItem item, bool isChecked) { SafeInvoke(form, () => item.Checked = isChecked); }
        public static void SetTimerEnableSafe(Form form, Timer timer, bool enabled) { SafeInvoke(form, () => timer.Enabled = enabled); }
    }

    public static class ListviewManager
    {
        public static void SetHeaders(ListView listView, string[] headers, bool clear)
        {
            if (clear) listView.Columns.Clear();
            foreach (string h in headers) listView.Columns.Add(h);
        }

        /// <summary>
        /// widths must not have more entries than the list view has columns, or the index throws.
        /// </summary>
        public static void SetHeaderWidths(ListView listView, int[] widths) { for (int i = 0; i < widths.Length; i++) listView.Columns[i].Width = widths[i]; }
    }

    public static class FormResize
    {
        public static int DesignWidth, DesignHeight;

        public static void Resize(Form form, float a, float b, int designWidth, int designHeight, bool c) { DesignWidth = designWidth; DesignHeight = designHeight; }
        /// <summary>
        /// Scales the form and its controls by the fraction, so 0.9 gives 90% of the current size.
        /// </summary>
        public static void MakeFormPercentageSmaller(Form form, double fraction, bool c) { form.Scale(new SizeF((float)fraction, (float)fraction)); }

        private static bool ApplyIfOnScreen(Form form, Rectangle r)
        {
            foreach (Screen s in Screen.AllScreens)
                if (s.WorkingArea.IntersectsWith(r)) { form.StartPosition = FormStartPosition.Manual; form.Bounds = r; return true; }
            return false;
        }

        public static bool OpenFormLocationAndSize(Form form, string path, bool a, bool b, bool c, bool d, double size)
        {
            if (!ApplicationPath.FileExists(path)) return false;
            XmlDocument doc = new XmlDocument();
            doc.Load(ApplicationPath.LocalPath(path));
            // Reads an integer attribute of the root element; a missing attribute yields an empty
            // string, and int.Parse then throws.
            Func<string, int> v = n => int.Parse(doc.DocumentElement.GetAttribute(n));
            return ApplyIfOnScreen(form, new Rectangle(v("Left"), v("Top"), v("Width"), v("Height")));
        }

        /// <summary>
        /// The parameters come as height then width, while Rectangle takes width then height.
        /// </summary>
        public static void CheckForValidManualLocationAndSizeAndShow(Form form, int x, int y, int height, int width, bool a, bool b, bool c, string s, bool d) { ApplyIfOnScreen(form, new Rectangle(x, y, width, height)); }

        public static void SaveFormLocationAndSize(Form form, string path, bool reset)
        {
            // Deleting the file makes the next OpenFormLocationAndSize return false, so the form
            // keeps its default bounds.
            if (reset) ApplicationPath.DeleteFile(path);
            else File.WriteAllText(ApplicationPath.LocalPath(path), string.Format("<Form Left=\"{0}\" Top=\"{1}\" Width=\"{2}\" Height=\"{3}\" />", form.Left, form.Top, form.Width, form.Height));
        }
    }

    public static class ADIF
    {
        public static void FinalCheckBeforeAdding(ref VariablesQSORecord record)
        {
            // Every public string field that is null becomes "", so the Trim calls below cannot
            // throw on a missing value.
            foreach (FieldInfo f in typeof(VariablesQSORecord).GetFields())
                if (f.FieldType == typeof(string) && f.GetValue(record) == null) f.SetValue(record, "");
            record.fldCall = record.fldCall.Trim().ToUpper();
            record.fldPrefix = record.fldPrefix.Trim().ToUpper();
            record.fldMode = record.fldMode.Trim().ToUpper();
            double mhz;
            // The frequency is parsed as MHz with '.' as separator: "14.025" sets the band to
            // "20", while an unparsable or out-of-band value keeps the existing band.
            string band = double.TryParse(record.fldFrequency, NumberStyles.Float, CultureInfo.InvariantCulture, out mhz) ? BandSectionStateLookup.BandFromFrequency(mhz) : "";
            if (band != "") record.fldBand = band;
        }
    }

    public static class OtherMultiplierLists
    {
        public static Dictionary<string, SortedSet<string>> Lists = new Dictionary<string, SortedSet<string>>();

        /// <summary>
        /// Returns true only for a non-empty item not yet in that band's set; each band's set is
        /// created on first use.
        /// </summary>
        private static bool Add(string band, string item)
        {
            if (string.IsNullOrEmpty(item)) return false;
            if (!Lists.ContainsKey(band)) Lists[band] = new SortedSet<string>();
            return Lists[band].Add(item);
        }

        public static void ClearMultiplierLists() { Lists.Clear(); }
        public static void AddToList(string band, string item) { Add(band, item); }

        public static void RefreshListboxForCurrentBand(Form form, ListBox listBox, string band)
        {
            FormFunctions.SafeInvoke(form, () =>
            {
                listBox.Items.Clear();
                if (Lists.ContainsKey(band)) foreach (string s in Lists[band]) listBox.Items.Add(s);
            });
        }

        public static void AddSingleToList(string band, string item, Form form, ListBox listBox)
        {
            // Only a new item is appended, at the end of the list box, so the box does not repeat
            // entries.
            if (Add(band, item)) FormFunctions.SafeInvoke(form, () => listBox.Items.Add(item));
        }
    }

    public static class BandSectionStateLookup
    {
        /// <summary>
        /// Bands, BandLow and BandHigh are parallel: index i gives a band name and its edges in
        /// MHz.
        /// </summary>
        public static string[] Bands = { "160", "80", "40", "20", "15", "10" };
        public static double[] BandLow = { 1.8, 3.5, 7.0, 14.0, 21.0, 28.0 };
        public static double[] BandHigh = { 2.0, 4.0, 7.3, 14.35, 21.45, 29.7 };
        private const string States = "AL AK AZ AR CA CO CT DE DC FL GA HI ID IL IN IA KS KY LA ME MD MA MI MN MS MO MT NE NV NH NJ NM NY NC ND OH OK OR PA RI SC SD TN TX UT VT VA WA WV WI WY";
        private const string Provinces = "AB BC MB NB NL NS NT NU ON PE QC SK YT";

        public static int CheckIfStateOrProvince(string abbreviation, bool statesOnly)
        {
            string a = abbreviation.Trim().ToUpper();
            if (a.Length != 2) return 0;
            // Returns 1 for a state, 2 for a province unless statesOnly, and 0 otherwise, so "on"
            // gives 2; the two-letter check keeps Contains from matching a single letter inside
            // the lists.
            return States.Contains(a) ? 1 : !statesOnly && Provinces.Contains(a) ? 2 : 0;
        }

        public static string BandFromFrequency(double megaHertz)
        {
            for (int i = 0; i < Bands.Length; i++)
                if (megaHertz >= BandLow[i] && megaHertz <= BandHigh[i]) return Bands[i];
            return "";
        }
    }

    public static class MiscellaneousFunctions
    {
        public static void DisplayHelpAbout()
        {
            MessageBox.Show(Constants.FullTitle + "\n\n" + (Variables.userPasswordStatus == "9.2" ? "Registered to: " + Variables.RegistrationCall : "Unregistered"), "About");
        }

        public static void OpenWebAddress(string address)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open", address);    // Mono's shell execute does not run xdg-open
            else System.Diagnostics.Process.Start(address);
        }

        public static string ConvertBearingToLetters(double degrees)
        {
            string[] points = { "N", "NNE", "NE", "ENE", "E", "ESE", "SE", "SSE", "S", "SSW", "SW", "WSW", "W", "WNW", "NW", "NNW" };
            // Each of the 16 points covers 22.5°, and adding 11.25 centres each point on its
            // heading; % 360 + 360 makes negative bearings positive. 100° gives floor(471.25 /
            // 22.5) = 20, and 20 % 16 = 4 gives "E"; -10° gives 16 % 16 = 0, "N".
            return points[(int)Math.Floor((degrees % 360 + 360 + 11.25) / 22.5) % 16];
        }
    }
}
