using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalleDor
{
    // STUB SKELETON: core, being written.
    public static class MainWorker
    {
        public static string userPathSettings = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\FENVIDEX Software\\CQ-WPX";
        public static string userPathFile = userPathSettings + "\\CQWPX.db";
        public static TelnetWorker telnetWorker = new TelnetWorker();
        public static bool AllowDuplicates = false;
        public static int RefreshRate = 1000;
        public static int LastLoadedPrimaryKeyNumberIncrement = 0;
        public static int CCounter = 0;
        public static double TotalContactPoints = 0;

        public static void LoadSettings() { }
        public static void SaveSettings() { }
        public static void OpenLogFile(string path) { }
        public static void ListCallsInMainList(Form form, ListView listView, int count) { }
        public static void InsertCallInMainList(Form form, ListView listView, int index, VariablesQSORecord record) { }
        public static void UpdateScoreTotals(VariablesQSORecord record) { }
        public static void CheckStatusOfSavingThread(BackgroundWorker worker, Label label) { }
        public static void OverrideMode(TextBox textBox) { }
        public static void SecondFieldEntry(Form form, TextBox txtCall, Label lblDialogue, Label lblPossibleDuplicates, Label lblSmallDialogue) { }
    }

    public static class AccessDatabaseManager
    {
        public static System.Collections.Generic.List<VariablesQSORecord> ReadAllRecords(string path) { return new System.Collections.Generic.List<VariablesQSORecord>(); }
        public static void InsertRecord(string path, VariablesQSORecord record) { }
        public static int CountRecords(string path) { return 0; }
        public static void CloseMDBConnection() { }
    }
}
