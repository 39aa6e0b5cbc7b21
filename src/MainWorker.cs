using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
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
        public static string userPathFile = userPathSettings + "\\CQWPX.db";
        public static TelnetWorker telnetWorker = new TelnetWorker();
        public static bool AllowDuplicates = false;
        public static int RefreshRate = 1000;
        public static int LastLoadedPrimaryKeyNumberIncrement = 0;
        public static int CCounter = 0;
        public static double TotalContactPoints = 0;

        // Settings of the other classes kept in Settings.ini (section = class, key = field), beside every field of Variables.
        private static readonly string[] OtherSettings = {
            "MainWorker.AllowDuplicates", "MainWorker.RefreshRate", "TelnetWorker.ClusterHost", "TelnetWorker.ClusterPort", "TelnetWorker.ClusterEnabled",
            "DXFiltering.JumpToNextDXSpotOnEntry", "RigInterface.RigName", "RigInterface.PortName", "RigInterface.BaudRate",
            "NetworkBandAndChat.NetworkFunctionsEnabled", "NetworkBandAndChat.ServerName", "NetworkBandAndChat.thisClientName", "NetworkBandAndChat.NetworkPort",
            "NetworkLogging.TCPNetworkLogging", "NetworkLogging.TCPNetworkClient", "N3FJPTCP.APIPort", "SuperCheckPartial.SCPEnabled",
            "SuperCheckPartial.showResultsOnSeperateForm", "WebContestStatusUploader.UploadEnabled", "WebContestStatusUploader.UploadURL",
            "WebContestStatusUploader.UploadMinutes" };

        // Main list columns in the order of the headers set in Form1_Load ("" = Date / Time).
        private static readonly string[] ListColumnFields = ("fldPrimaryKey fldAge fldARCI fldBand fldCall fldCategory fldCheck fldClass fldComments " +
            "fldComputerName fldContestID fldContinent fldCountryDXCC fldCountryWorked fldCountyR fldCountyS fldCQZone  fldFists fldFrequency fldFuture1 " +
            "fldFuture2 fldGridR fldGridS fldIARUZone fldInitials fldIOTA fldITUZone fldLightHouse fldMode fldModeContest fldNameR fldNameS fldOperator " +
            "fldOther1 fldOther2 fldOther3 fldOther4 fldOther5 fldOther6 fldOther7 fldOther8 fldPoints fldPower fldPrecedence fldPrefix fldPropMode " +
            "fldQSLConfByR fldQSLConfByS fldQSLR fldQSLS fldQTHGroup fldRstR fldRstS fldSatName fldSection fldSerialNoR fldSerialNoS fldSPC fldSPCNum " +
            "fldState fldStation fldTenTen fldTimeOffStr fldTransmitterID").Split(' ');

        #endregion

        #region Settings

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
                string[] parts = setting.Split('.');
                fields.Add(Type.GetType("ZalleDor." + parts[0]).GetField(parts[1]));
            }
            return fields;
        }

        public static void LoadSettings()
        {
            Directory.CreateDirectory(ApplicationPath.LocalPath(userPathSettings));
            IniFile settingsFile = new IniFile(userPathSettings + "\\Settings.ini");
            foreach (FieldInfo field in SettingsFields())
            {
                string value = settingsFile.IniReadValue(field.DeclaringType.Name, field.Name);
                if (value.Length > 0)
                {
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
                if (value != null)
                {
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
            CCounter = QSOList.QSOlist.Count;
            LastLoadedPrimaryKeyNumberIncrement = 0;
            foreach (VariablesQSORecord record in QSOList.QSOlist)
            {
                LastLoadedPrimaryKeyNumberIncrement = Math.Max(LastLoadedPrimaryKeyNumberIncrement, record.fldPrimaryKey);
            }
        }

        public static void UpdateScoreTotals(VariablesQSORecord record)
        {
            TotalContactPoints = TotalContactPoints + record.fldPoints;
            CCounter = QSOList.QSOlist.Count;
            LastLoadedPrimaryKeyNumberIncrement = Math.Max(LastLoadedPrimaryKeyNumberIncrement, record.fldPrimaryKey);
        }

        public static void ListCallsInMainList(Form form, ListView listView, int count)
        {
            List<VariablesQSORecord> records = new List<VariablesQSORecord>(QSOList.QSOlist);
            if (count > -1 && count < records.Count)
            {
                records = records.GetRange(records.Count - count, count);
            }
            ListRecordsInMainList(form, listView, records);
        }

        private static void ListRecordsInMainList(Form form, ListView listView, List<VariablesQSORecord> records)
        {
            if (form.InvokeRequired)
            {
                form.Invoke(new Action(() => ListRecordsInMainList(form, listView, records)));
                return;
            }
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
            listView.Items.Insert(index == -1 ? 0 : index, CreateMainListItem(record));
        }

        private static ListViewItem CreateMainListItem(VariablesQSORecord record)
        {
            ListViewItem item = new ListViewItem(record.fldPrimaryKey.ToString());
            for (int i = 1; i < ListColumnFields.Length; i++)
            {
                if (ListColumnFields[i].Length == 0)
                {
                    item.SubItems.Add(record.fldDateStr + " " + record.fldTimeOnStr);
                }
                else
                {
                    item.SubItems.Add(Convert.ToString(typeof(VariablesQSORecord).GetField(ListColumnFields[i]).GetValue(record)));
                }
            }
            return item;
        }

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
            if (call.Length == 0)
            {
                return;
            }

            CountryRecord country = CountryList.LookupCall(call);
            CountryRecord home = CountryList.FindCountry(Variables.userCountry);
            form.Controls["txtEntryPrefix"].Text = CountryList.WPXPrefix(call);
            form.Controls["txtEntryCountryWorked"].Text = country == null ? "NOT FOUND" : country.Name;
            form.Controls["txtEntryContinent"].Text = country == null ? "" : country.Continent;
            form.Controls["txtEntryCQZone"].Text = country == null ? "" : country.CQZone;
            form.Controls["txtEntryITUz"].Text = country == null ? "" : country.ITUZone;
            if (country != null && home != null)
            {
                form.Controls["lblFormBearing"].Text = "Bearing: " + Math.Round(CountryList.Bearing(home.Latitude, home.Longitude, country.Latitude, country.Longitude)).ToString();
            }

            string mode = form.Controls["txtEntryMode"].Text.Length > 0 ? form.Controls["txtEntryMode"].Text : Variables.currentMode;
            lblPossibleDuplicates.Text = IsDuplicate(call, Variables.currentBand, mode) ? "Dupe: " + call + " on " + Variables.currentBand + " " + RigInterface.PH_CWorDig(mode) : "";

            if (Variables.ListPreviousMatchesOnCallTab)
            {
                ListRecordsInMainList(form, (ListView)form.Controls["listView1"], QSOList.QSOlist.FindAll(r => r.fldCall == call));
            }

            if (SuperCheckPartial.SCPEnabled && !SuperCheckPartial.showResultsOnSeperateForm)
            {
                lblSmallDialogue.Text = "SCP: " + string.Join(" ", SuperCheckPartial.Matches(call).ToArray());
                lblSmallDialogue.Visible = true;
            }

            if (WatchList.SearchWatchListBool(call))
            {
                lblSmallDialogue.Text = "Watch list: " + WatchList.SearchWatchList(call);
                lblSmallDialogue.Visible = true;
            }

            string[] history = HistoryFile.FindCall(call);
            if (Variables.FillFieldsWhenTabbingFromCall && history != null)
            {
                if (form.Controls["txtEntryNameR"].Text.Length == 0)
                {
                    form.Controls["txtEntryNameR"].Text = history[0];
                }
                if (form.Controls["txtEntryState"].Text.Length == 0)
                {
                    form.Controls["txtEntryState"].Text = history[1];
                }
            }
        }

        #endregion
    }
}
