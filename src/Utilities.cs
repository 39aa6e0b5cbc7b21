using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ZalleDor
{
    // STUB SKELETON: to be filled in (Utils helper)
    public static class StringFunctions
    {
        public static void CapitalForce(KeyPressEventArgs e) { }
        public static void NumberForce(KeyPressEventArgs e, bool decimalPoint, bool cutNumbers) { }
        public static int AsciiValueSingleCharacterString(string s) { return 0; }
        public static void InStringKeyPressLookup(KeyPressEventArgs e, TextBox textBox, List<string> names, List<int> counters) { }
    }

    public static class Utilities
    {
        public static List<string> ParseCommaDelimitedData(string line) { return new List<string>(); }
    }

    public static class ApplicationPath
    {
        public static string LocalPath(string path) { return path.Replace('\\', Path.DirectorySeparatorChar); }
        public static bool FileExists(string path) { return false; }
        public static void DeleteFile(string path) { }
        public static bool DirectoryExists(string path) { return false; }
    }

    public static class FileFunctions
    {
        public static string[] ReadAsciiFile(string path, bool skipEmptyLines) { return new string[0]; }
    }

    public static class FormFunctions
    {
        public static void ClearAllEntryTextBoxes(Form form) { }
        public static void TabToNextField(object sender, KeyPressEventArgs e) { }
        public static void SetTextToControl(Form form, Control control, string text) { }
        public static void SetMenuItemSafe(Form form, ToolStripMenuItem item, bool isChecked) { }
        public static void SetTimerEnableSafe(Form form, Timer timer, bool enabled) { }
    }

    public static class ListviewManager
    {
        public static void SetHeaders(ListView listView, string[] headers, bool clear) { }
        public static void SetHeaderWidths(ListView listView, int[] widths) { }
    }

    public static class FormResize
    {
        public static void Resize(Form form, float a, float b, int designWidth, int designHeight, bool c) { }
        public static void MakeFormPercentageSmaller(Form form, double fraction, bool c) { }
        public static bool OpenFormLocationAndSize(Form form, string path, bool a, bool b, bool c, bool d, double size) { return false; }
        public static void CheckForValidManualLocationAndSizeAndShow(Form form, int x, int y, int height, int width, bool a, bool b, bool c, string s, bool d) { }
        public static void SaveFormLocationAndSize(Form form, string path, bool reset) { }
    }

    public static class ADIF
    {
        public static void FinalCheckBeforeAdding(ref VariablesQSORecord record) { }
    }

    public static class OtherMultiplierLists
    {
        public static void ClearMultiplierLists() { }
        public static void AddToList(string band, string item) { }
        public static void RefreshListboxForCurrentBand(Form form, ListBox listBox, string band) { }
        public static void AddSingleToList(string band, string item, Form form, ListBox listBox) { }
    }

    public static class BandSectionStateLookup
    {
        public static int CheckIfStateOrProvince(string abbreviation, bool statesOnly) { return 0; }
        public static string BandFromFrequency(double megaHertz) { return ""; }
    }

    public static class MiscellaneousFunctions
    {
        public static void DisplayHelpAbout() { }
        public static string ConvertBearingToLetters(double degrees) { return ""; }
    }
}
