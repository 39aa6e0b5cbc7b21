/*
 * Holds the settings and log paths, saves and loads settings, fills the main contact list, and
 * runs checks when the call field is left. The settings fields are every public static field of
 * Variables except the excluded ones, plus the fields named in OtherSettings, and they are
 * converted to and from invariant text in Settings.ini under a section named after their class.
 * OpenLogFile fills QSOList.QSOlist from the database and resets the counters, and
 * UpdateScoreTotals keeps them current after each contact. The list methods marshal onto the UI
 * thread before touching the ListView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ini;

namespace ZalleDor
{
    public static class MainWorker
    {
        #region Variables

        public static string userPathSettings = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\FENVIDEX Software\\CQ-WPX";
        /// <summary>
        /// Static initialisers run in textual order, so this uses the starting value of
        /// userPathSettings; a later change to userPathSettings does not move this path.
        /// </summary>
        public static string userPathFile = userPathSettings + "\\CQWPX.db";
        public static TelnetWorker telnetWorker = new TelnetWorker();
        public static bool AllowDuplicates = false;
        public static int RefreshRate = 1000;
        /// <summary>
        /// Holds the highest fldPrimaryKey seen in the loaded or added contacts.
        /// </summary>
        public static int LastLoadedPrimaryKeyNumberIncrement = 0;
        public static int CCounter = 0;
        public static double TotalContactPoints = 0;

        // Settings of the other classes kept in Settings.ini (section = class, key = field), beside every field of Variables.
        private static readonly string[] OtherSettings = {
            "MainWorker AllowDuplicates RefreshRate", "TelnetWorker ClusterHost ClusterPort ClusterEnabled", "DXFiltering JumpToNextDXSpotOnEntry",
            "RigInterface RigName PortName BaudRate", "NetworkBandAndChat NetworkFunctionsEnabled ServerName thisClientName NetworkPort",
            "NetworkLogging TCPNetworkLogging TCPNetworkClient", "N3FJPTCP APIPort", "SuperCheckPartial SCPEnabled showResultsOnSeperateForm",
            "WebContestStatusUploader UploadEnabled UploadURL UploadMinutes" };

        // Main list columns (fields less "fld") in the order of the headers set in Form1_Load ("" = Date / Time).
        private static readonly string[] ListColumnFields = ("PrimaryKey Age ARCI Band Call Category Check Class Comments " +
            "ComputerName ContestID Continent CountryDXCC CountryWorked CountyR CountyS CQZone  Fists Frequency Future1 " +
            "Future2 GridR GridS IARUZone Initials IOTA ITUZone LightHouse Mode ModeContest NameR NameS Operator " +
            "Other1 Other2 Other3 Other4 Other5 Other6 Other7 Other8 Points Power Precedence Prefix PropMode " +
            "QSLConfByR QSLConfByS QSLR QSLS QTHGroup RstR RstS SatName Section SerialNoR SerialNoS SPC SPCNum " +
            "State Station TenTen TimeOffStr TransmitterID").Split(' ');

        #endregion

        #region Settings

        /// <summary>
        /// Collects the fields to persist, in the order in which Load and Save visit them.
        /// </summary>
        private static List<FieldInfo> SettingsFields()
        {
            List<FieldInfo> fields = new List<FieldInfo>();
            foreach (FieldInfo field in typeof(Variables).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (field.Name != "userPasswordStatus" && !field.Name.StartsWith("Restore"))     // Registration status is only what frmSplash decides.
                {
                    fields.Add(field);
                }
            }
            foreach (string setting in OtherSettings)
            {
                string[] names = setting.Split(' ');
                for (int i = 1; i < names.Length; i++)
                {
                    // The entry MainWorker AllowDuplicates RefreshRate adds
                    // MainWorker.AllowDuplicates and MainWorker.RefreshRate; each name must be a
                    // public field of a type in the ZalleDor namespace, or null goes into the
                    // list.
                    fields.Add(Type.GetType("ZalleDor." + names[0]).GetField(names[i]));
                }
            }
            return fields;
        }

        public static void LoadSettings()
        {
            Directory.CreateDirectory(ApplicationPath.LocalPath(userPathSettings));
            IniFile settingsFile = new IniFile(userPathSettings + "\\Settings.ini");
            foreach (FieldInfo field in SettingsFields())
            {
                // The section is the declaring class and the key is the field, giving for example
                // [MainWorker] RefreshRate=1000.
                string value = settingsFile.IniReadValue(field.DeclaringType.Name, field.Name);
                // A missing or empty value keeps the field's starting value.
                if (value.Length > 0)
                {
                    // Invariant parsing reads 2.5 and True the same under any regional setting;
                    // text the converter cannot parse throws and stops the remaining fields from
                    // loading.
                    field.SetValue(null, TypeDescriptor.GetConverter(field.FieldType).ConvertFromInvariantString(value));
                }
            }
        }

        public static void SaveSettings()
        {
            Directory.CreateDirectory(ApplicationPath.LocalPath(userPathSettings));
            IniFile settingsFile = new IniFile(userPathSettings + "\\Settings.ini");
            foreach (FieldInfo field in SettingsFields())
            {
                object value = field.GetValue(null);
                // Null fields are skipped, so their lines in the file keep whatever they held.
                if (value != null)
                {
                    // Each field goes through a separate read and rewrite of the whole ini file.
                    settingsFile.IniWriteValue(field.DeclaringType.Name, field.Name, TypeDescriptor.GetConverter(field.FieldType).ConvertToInvariantString(value));
                }
            }
        }

        #endregion

        #region Log File and Main List

        public static void OpenLogFile(string path)
        {
            QSOList.QSOlist.Clear();
            QSOList.QSOlist.AddRange(AccessDatabaseManager.ReadAllRecords(path));
            // After loading, CCounter is the number of contacts and the loop leaves the highest
            // key, so keys 1, 2 and 7 give 7, and an empty log gives 0.
            CCounter = QSOList.QSOlist.Count;
            LastLoadedPrimaryKeyNumberIncrement = 0;
            foreach (VariablesQSORecord record in QSOList.QSOlist)
            {
                LastLoadedPrimaryKeyNumberIncrement = Math.Max(LastLoadedPrimaryKeyNumberIncrement, record.fldPrimaryKey);
            }
        }

        public static void UpdateScoreTotals(VariablesQSORecord record)
        {
            // CCounter is read from the list, so the record must already be in QSOList.QSOlist to
            // be counted.
            TotalContactPoints = TotalContactPoints + record.fldPoints;
            CCounter = QSOList.QSOlist.Count;
            LastLoadedPrimaryKeyNumberIncrement = Math.Max(LastLoadedPrimaryKeyNumberIncrement, record.fldPrimaryKey);
        }

        public static void ListCallsInMainList(Form form, ListView listView, int count)
        {
            // A copy, so changes to QSOlist while the view is filled do not disturb it.
            List<VariablesQSORecord> records = new List<VariablesQSORecord>(QSOList.QSOlist);
            // A count of -1, or any count at least the list size, shows everything; with 100
            // contacts a count of 20 keeps indexes 80 to 99, and 0 empties the view.
            if (count > -1 && count < records.Count)
            {
                records = records.GetRange(records.Count - count, count);
            }
            ListRecordsInMainList(form, listView, records);
        }

        private static void ListRecordsInMainList(Form form, ListView listView, List<VariablesQSORecord> records)
        {
            // Calls from other threads re-enter this method on the UI thread through a blocking
            // Invoke and then return.
            if (form.InvokeRequired)
            {
                form.Invoke(new Action(() => ListRecordsInMainList(form, listView, records)));
                return;
            }
            // BeginUpdate and EndUpdate stop the ListView repainting for every added row.
            listView.BeginUpdate();
            listView.Items.Clear();
            for (int i = records.Count - 1; i >= 0; i--)                        // Newest first
            {
                listView.Items.Add(CreateMainListItem(records[i]));
            }
            listView.EndUpdate();
        }

        public static void InsertCallInMainList(Form form, ListView listView, int index, VariablesQSORecord record)
        {
            if (form.InvokeRequired)
            {
                form.Invoke(new Action(() => InsertCallInMainList(form, listView, index, record)));
                return;
            }
            // An index of -1 puts the row at the top, where the newest contact goes.
            listView.Items.Insert(index == -1 ? 0 : index, CreateMainListItem(record));
        }

        private static ListViewItem CreateMainListItem(VariablesQSORecord record)
        {
            ListViewItem item = new ListViewItem(record.fldPrimaryKey.ToString());
            // Starting at 1 skips PrimaryKey, which is already the item's own text.
            for (int i = 1; i < ListColumnFields.Length; i++)
            {
                // The double space between CQZone and Fists in ListColumnFields is what gives this
                // empty entry, and so the date and time column.
                if (ListColumnFields[i].Length == 0)
                {
                    item.SubItems.Add(record.fldDateStr + " " + record.fldTimeOnStr);
                }
                else
                {
                    // Each column name with fld prepended must be a field of VariablesQSORecord; a
                    // null value shows as "".
                    item.SubItems.Add(Convert.ToString(typeof(VariablesQSORecord).GetField("fld" + ListColumnFields[i]).GetValue(record)));
                }
            }
            return item;
        }

        /// <summary>
        /// Must run on the UI thread; it keeps the form responsive with DoEvents and sleeps 10 ms
        /// per pass until the save finishes.
        /// </summary>
        public static void CheckStatusOfSavingThread(BackgroundWorker worker, Label label)
        {
            while (worker.IsBusy)
            {
                label.Text = "Saving the previous contact to the log file.  Please wait...";
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        #endregion

        #region Entry Checks

        public static void OverrideMode(TextBox textBox)
        {
            // Shorthand letters expand, with C to CW, S or P to SSB and R or D to RTTY; anything
            // else is returned trimmed and in upper case, so " ft8" becomes FT8.
            string mode = textBox.Text.Trim().ToUpper();
            if (mode == "C")
            {
                mode = "CW";
            }
            if (mode == "S" || mode == "P")
            {
                mode = "SSB";
            }
            if (mode == "R" || mode == "D")
            {
                mode = "RTTY";
            }
            textBox.Text = mode;
        }

        // Same call, band and mode category already in the log.
        public static bool IsDuplicate(string call, string band, string mode)
        {
            foreach (VariablesQSORecord record in QSOList.QSOlist)
            {
                // This is a linear scan with an exact, case-sensitive call match; both modes pass
                // through PH_CWorDig, so two different mode strings with the same result count as
                // one.
                if (record.fldCall == call && record.fldBand == band && RigInterface.PH_CWorDig(record.fldMode) == RigInterface.PH_CWorDig(mode))
                {
                    return true;
                }
            }
            return false;
        }

        public static void SecondFieldEntry(Form form, TextBox txtCall, Label lblDialogue, Label lblPossibleDuplicates, Label lblSmallDialogue)
        {
            string call = txtCall.Text.Trim().ToUpper();
            // An empty call leaves every field unchanged.
            if (call.Length == 0)
            {
                return;
            }

            // The named controls must be direct children of the form, because ControlCollection
            // looks names up only at that level.
            Control.ControlCollection controls = form.Controls;
            // An unknown call gets a placeholder whose Prefixes stays null, which is how the
            // bearing line tells it apart from a real country.
            CountryRecord country = CountryList.LookupCall(call) ?? new CountryRecord { Name = "NOT FOUND", Continent = "", CQZone = "", ITUZone = "" };
            CountryRecord home = CountryList.FindCountry(Variables.userCountry);
            controls["txtEntryPrefix"].Text = CountryList.WPXPrefix(call);
            controls["txtEntryCountryWorked"].Text = country.Name;
            controls["txtEntryContinent"].Text = country.Continent;
            controls["txtEntryCQZone"].Text = country.CQZone;
            controls["txtEntryITUz"].Text = country.ITUZone;
            // Bearing is shown, rounded to a whole degree such as 48 for 47.6, only when both the
            // worked and the home country are known.
            controls["lblFormBearing"].Text = country.Prefixes != null && home != null ? "Bearing: " + Math.Round(CountryList.Bearing(home.Latitude, home.Longitude, country.Latitude, country.Longitude)) : "Bearing:";

            // The entry box's mode wins over the current mode when it is not empty.
            string mode = controls["txtEntryMode"].Text.Length > 0 ? controls["txtEntryMode"].Text : Variables.currentMode;
            // The duplicate check uses the current band, not any band typed into the entry form.
            lblPossibleDuplicates.Text = IsDuplicate(call, Variables.currentBand, mode) ? "Dupe: " + call + " on " + Variables.currentBand + " " + RigInterface.PH_CWorDig(mode) : "";

            if (Variables.ListPreviousMatchesOnCallTab)
            {
                // Shows only earlier contacts whose call matches the upper-cased call exactly.
                ListRecordsInMainList(form, (ListView)controls["listView1"], QSOList.QSOlist.FindAll(r => r.fldCall == call));
            }

            if (SuperCheckPartial.SCPEnabled && !SuperCheckPartial.showResultsOnSeperateForm)
            {
                lblSmallDialogue.Text = "SCP: " + string.Join(" ", SuperCheckPartial.Matches(call).ToArray());
                lblSmallDialogue.Visible = true;
            }

            // These checks write the same label in turn, so a watch-list hit replaces LoTW, which
            // replaces the SCP matches.
            if (LoTWUsers.CheckIfInList(call))
            {
                lblSmallDialogue.Text = "LoTW";
                lblSmallDialogue.Visible = true;
            }

            if (WatchList.SearchWatchListBool(call))
            {
                lblSmallDialogue.Text = "Watch list: " + WatchList.SearchWatchList(call);
                lblSmallDialogue.Visible = true;
            }

            string[] history = HistoryFile.FindCall(call);
            // History fills only boxes that are still empty, so text already typed stays.
            if (Variables.FillFieldsWhenTabbingFromCall && history != null)
            {
                if (controls["txtEntryNameR"].Text.Length == 0)
                {
                    controls["txtEntryNameR"].Text = history[0];
                }
                if (controls["txtEntryState"].Text.Length == 0)
                {
                    controls["txtEntryState"].Text = history[1];
                }
            }
        }

        #endregion
    }
}
