/*
 * Drives the main contest-log window: entry checks and scoring, saving and restoring the contact
 * list's column layout, band and mode menus, a one-second clock, and contact traffic between
 * networked PCs. Band and mode live in Variables.currentBand and Variables.currentMode, and the
 * rig, DX spots and menus all write them through mnuBandChangeActions. Logged contacts live in
 * QSOList.QSOlist, and MainWorker.CCounter is compared with the database row count to decide when
 * to reload. Network adds pause fileTimer while they change that shared list, so a tick cannot
 * start a reload partway through an update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Media;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ZalleDor
{
    public partial class Form1 : Form
    {
        #region Form Variables

        /// <summary>
        /// While true, column reorders and width changes are not marked for saving, so applying the
        /// saved layout during load does not count as a user change.
        /// </summary>
        private bool LoadingForm1 = true;
        private bool accessingDatabase = false;
        private string LastEnteredCall = "";
        private bool PostContestMode = false;
        /// <summary>
        /// Set true on a client when the server echoes back a record that came from this host and
        /// this station.
        /// </summary>
        public bool TCPEntryVerified = false;
        private bool TrackOperatingTime = false;
        /// <summary>
        /// Set by the column event handlers in AssignLabelsAndEventsOnLoad; once set, they stay
        /// true.
        /// </summary>
        private bool NeedToSaveColumnOrder = false;
        private bool NeedToSaveColumnWidth = false;
        private int SoftwareRegisterIterationCounter = 0;
        public RigInterface RFI = new RigInterface();
        public NetworkBandAndChat NBaC = new NetworkBandAndChat();
        public frmNetworkDisplay formNetworkDisplay = new frmNetworkDisplay();

        #endregion

        /// <summary>
        /// Field initializers create the designer controls before this body runs, so
        /// InitializeComponent can attach events to them.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
        }

        #region OnStart Methods

        private void AssignLabelsAndEventsOnLoad()
        {
            // The OR keeps a flag set once it becomes true; a later change made while loading
            // cannot clear it.
            listView1.ColumnReordered += (sender, e) => NeedToSaveColumnOrder = NeedToSaveColumnOrder || !LoadingForm1;
            listView1.ColumnWidthChanged += (sender, e) => NeedToSaveColumnWidth = NeedToSaveColumnWidth || !LoadingForm1;
        }

        private void PopulaterMasterSectionList()
        {
            CountryList.PopulateMasterPrefixList();         // WPX "sections" are the country prefixes, longest first.
        }

        private void ColorSectionsWorkedOnLoad()
        {
            CheckForNewLabelDisplay();                      // WPX has no section map: the new prefix mark is its counterpart.
        }

        private void PopulateExchangeLabels()
        {
            lblEntryCall.Text = "Call";
            lblEntryRSTS.Text = "RST Snt";
            lblEntryRSTR.Text = "RST Rcvd";
            lblEntrySerialNoR.Text = "# Rcvd";
            lblEntrySerialNoS.Text = "# Snt";
            lblEntryMode.Text = "Mode";
            lblEntryCountryWorked.Text = "Country";
            lblEntryContinent.Text = "Cont";
            lblEntryPrefix.Text = "Prefix";
            lblEntryPoints.Text = "Points";
        }

        private void SetToolTips()
        {
            // Passing components ties the tooltip's lifetime to the form's container, which is
            // disposed in Dispose.
            ToolTip toolTip = new ToolTip(components);
            toolTip.SetToolTip(txtEntryCall, "Callsign: Space or Tab moves on, Enter logs");
            toolTip.SetToolTip(txtEntryRSTS, "RST sent");
            toolTip.SetToolTip(txtEntryRSTR, "RST received");
            toolTip.SetToolTip(txtEntrySerialNoR, "Serial number received (T = 0, N = 9)");
            toolTip.SetToolTip(txtEntryMode, "Mode (C, S, P, R, D); empty: current mode");
            toolTip.SetToolTip(txtEntryCountryWorked, "Country");
            toolTip.SetToolTip(txtEntryContinent, "Continent");
            toolTip.SetToolTip(txtEntryPrefix, "WPX prefix");
            toolTip.SetToolTip(txtEntryPoints, "Points");
        }

        private void ResizeCleanup()
        {
            // With telnet off there is no spot feed, so the spot list is hidden and the contact
            // list underneath it shows.
            if (!MainWorker.telnetWorker.TelnetEnabled())
            {
                lvDXSpot.Visible = false;
            }
        }

        #endregion

        #region Colors and Fonts

        private void AssignColors(bool includeLabels)
        {
            BackColor = Variables.FormColor;
            ForeColor = Variables.FormForeColor;
            foreach (Control control in Controls)
            {
                // The name test limits recoloring to the entry boxes, so the read-only txtPrefix
                // panel keeps its own colors; only the form's direct child controls are visited.
                if (control is TextBox && control.Name.StartsWith("txtEntry"))
                {
                    control.BackColor = Variables.TextBoxBackColor;
                    control.ForeColor = Variables.TextBoxForeColor;
                }
            }
            if (includeLabels)
            {
                lblScore.BackColor = lblRecentContacts.BackColor = lblDXList.BackColor = Variables.LabelBackColor;
                foreach (Label label in new[] { label10, lblScorePoints, label11, label12, lblRate })
                {
                    label.ForeColor = Variables.LabelForeColor;
                }
            }
        }

        private void UpdateCustomizedColorsAndFonts()
        {
            listView1.Font = Variables.MainListFont;
            lvDXSpot.Font = Variables.DXListFont;
            lblScore.Font = Variables.LabelFont;
            foreach (Label label in new[] { label10, lblScorePoints, label11, label12, lblRate })
            {
                label.Font = Variables.FormFont;
            }
            foreach (Control control in Controls)
            {
                if (control is TextBox && control.Name.StartsWith("txtEntry"))
                {
                    control.Font = Variables.TextBoxFont;
                }
            }
        }

        #endregion

        #region Column Width and Order

        private void LoadColumnWidth()
        {
            LoadColumnSetting("\\MainListColumnWidth.xml", (column, value) => column.Width = value);
        }

        private void LoadColumnOrder()
        {
            LoadColumnSetting("\\MainListColumnOrder.xml", (column, value) => column.DisplayIndex = value);
        }

        private void SaveColumnWidth()
        {
            SaveColumnSetting("\\MainListColumnWidth.xml", column => column.Width);
        }

        private void SaveColumnOrder()
        {
            SaveColumnSetting("\\MainListColumnOrder.xml", column => column.DisplayIndex);
        }

        private void LoadColumnSetting(string fileName, Action<ColumnHeader, int> apply)
        {
            if (!ApplicationPath.FileExists(MainWorker.userPathSettings + fileName))
            {
                return;
            }
            List<int> values = XElement.Load(ApplicationPath.LocalPath(MainWorker.userPathSettings + fileName)).Elements().Select(x => (int)x).ToList();
            // Example: saved display indexes [2, 0, 1] are applied to column 1, then column 2,
            // then column 0. For widths the order has no effect; extra saved values or extra
            // columns are ignored.
            foreach (int i in Enumerable.Range(0, Math.Min(values.Count, listView1.Columns.Count)).OrderBy(i => values[i]))     // Ascending, so display indexes do not push each other
            {
                apply(listView1.Columns[i], values[i]);
            }
        }

        private void SaveColumnSetting(string fileName, Func<ColumnHeader, int> value)
        {
            // Writes one Column element per column, in Columns index order, which is the order
            // LoadColumnSetting reads them back.
            new XElement("Columns", listView1.Columns.Cast<ColumnHeader>().Select(column => new XElement("Column", value(column)))).Save(ApplicationPath.LocalPath(MainWorker.userPathSettings + fileName));
        }

        #endregion

        #region Band and Mode

        private void mnuBandCheckOnStartup()
        {
            foreach (ToolStripMenuItem item in new[] { mnuBand160, mnuBand80, mnuBand40, mnuBand20, mnuBand15, mnuBand10 })
            {
                // Exactly the item whose text equals the current band, such as "20", gets a check
                // mark; if nothing matches, none is checked.
                item.Checked = item.Text == Variables.currentBand;
            }
            lblBand.Text = Variables.currentBand + " Meters";
            ColorDXLabelHeadersForCurrentBand();
        }

        private void mnuModeCheckOnStartup()
        {
            foreach (ToolStripMenuItem item in new[] { mnuModeCW, mnuModeSSB, mnuModeRTTY })
            {
                item.Checked = item.Text == Variables.currentMode;
            }
            lblMode.Text = Variables.currentMode;
            ColorDXLabelHeadersForCurrentBand();
        }

        private void mnuBandChangeActions()
        {
            mnuBandCheckOnStartup();
            if (NetworkBandAndChat.NetworkFunctionsEnabled)
            {
                NBaC.SendBand();
            }
        }

        private void mnuBand_Click(object sender, EventArgs e)
        {
            Variables.currentBand = ((ToolStripMenuItem)sender).Text;
            mnuBandChangeActions();
            txtEntryCall.Focus();
        }

        private void mnuMode_Click(object sender, EventArgs e)
        {
            Variables.currentMode = ((ToolStripMenuItem)sender).Text;
            mnuModeCheckOnStartup();
            // A mode change also goes through the band actions, so the band check runs again and,
            // with network functions on, the band message is sent.
            mnuBandChangeActions();
            txtEntryCall.Focus();
        }

        #endregion

        #region Menu Toggles

        private void allowDuplicatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainWorker.AllowDuplicates = !MainWorker.AllowDuplicates;
            allowDuplicatesToolStripMenuItem.Checked = MainWorker.AllowDuplicates;
        }

        private void listPreviousContactsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Variables.ListPreviousMatchesOnCallTab = !Variables.ListPreviousMatchesOnCallTab;
            listPreviousContactsToolStripMenuItem.Checked = Variables.ListPreviousMatchesOnCallTab;
        }

        private void fillFieldsWhenTabbingFromCallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Variables.FillFieldsWhenTabbingFromCall = !Variables.FillFieldsWhenTabbingFromCall;
            fillFieldsWhenTabbingFromCallToolStripMenuItem.Checked = Variables.FillFieldsWhenTabbingFromCall;
        }

        private void endToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Entry Checks and Score

        private bool PreLogCheck()
        {
            // An empty call stops logging with a beep and a prompt; returning false tells the
            // caller not to log.
            if (txtEntryCall.TextLength == 0)
            {
                SystemSounds.Beep.Play();
                lblDialogue.Text = "Please enter a callsign before pressing Enter.";
                return false;
            }

            MainWorker.OverrideMode(txtEntryMode);
            MainWorker.SecondFieldEntry(this, txtEntryCall, lblDialogue, lblPossibleDuplicates, lblSmallDialogue);

            // The mode is read only after OverrideMode and SecondFieldEntry have run, so any text
            // they leave in txtEntryMode decides it; an empty box falls back to the menu mode.
            string mode = txtEntryMode.TextLength > 0 ? txtEntryMode.Text : Variables.currentMode;
            // Duplicates are matched on call, band and mode together, so the same call on another
            // band or mode still logs.
            if (!MainWorker.AllowDuplicates && MainWorker.IsDuplicate(txtEntryCall.Text, Variables.currentBand, mode))
            {
                SystemSounds.Beep.Play();
                lblDialogue.Text = txtEntryCall.Text + " is a duplicate on " + Variables.currentBand + " meters " + RigInterface.PH_CWorDig(mode) + ".  The contact was not logged.";
                return false;
            }
            return true;
        }

        private void CheckClass()
        {
            // Example: "2A" and "12B" match; "2a", "12AB" and an empty box fail. A failure only
            // shows advice and does not block anything.
            if (!Regex.IsMatch(txtEntryClass.Text, "^[0-9]+[A-Z]$"))
            {
                lblDialogue.Text = "The class should be a number followed by one letter, for example 2A.";
            }
        }

        public void UpdateScoreLabels()
        {
            // The hidden sorted list holds one entry per prefix worked, so its count is the
            // multiplier.
            int prefixes = lstCountryWorked160.Items.Count;
            label10.Text = "QSOs: " + QSOList.QSOlist.Count;
            lblScorePoints.Text = "Points: " + MainWorker.TotalContactPoints;
            label11.Text = "Prefixes: " + prefixes;
            // Example: 120 contact points and 35 prefixes give a score of 4200.
            label12.Text = "Score: " + (MainWorker.TotalContactPoints * prefixes);
            // The next serial to send is one more than the number of contacts in the list.
            lblSerialNext.Text = (QSOList.QSOlist.Count + 1).ToString();
            CheckForNewLabelDisplay();

            // The uploader copies label text, so these assignments must come after the labels are
            // set above.
            WebContestStatusUploader.LabelScore1 = label10.Text;
            WebContestStatusUploader.LabelScore2 = lblScorePoints.Text;
            WebContestStatusUploader.LabelScore3 = label11.Text;
            WebContestStatusUploader.LabelScore4 = label12.Text;
        }

        private void EscReset()
        {
            FormFunctions.ClearAllEntryTextBoxes(this);
            // The frequency box is refilled from the rig after clearing, so the next contact still
            // records it.
            txtEntryFrequency.Text = RFI.Frequency;
            lblDialogue.Text = "";
            lblPossibleDuplicates.Text = "";
            MainWorker.ListCallsInMainList(this, listView1, -1);
            txtEntryCall.Focus();
        }

        #endregion

        #region Timers and Background Worker

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread; the argument must be a VariablesQSORecord. fileTimer skips
            // reloading while this is busy, so a pending insert is not taken for a change by
            // another PC.
            AccessDatabaseManager.InsertRecord(MainWorker.userPathFile, (VariablesQSORecord)e.Argument);
        }

        private void tmrOnStartAfterLoad_Tick(object sender, EventArgs e)
        {
            // Disabling first makes this a one-shot: the watch list and backup timer start once,
            // one second after the timer is enabled.
            tmrOnStartAfterLoad.Enabled = false;
            WatchList.OpenWatchListFile();
            Backup.StartBackupTimer();
        }

        private void fileTimer_Tick(object sender, EventArgs e)
        {
            UpdateClocks();
            if (TrackOperatingTime)
            {
                // With the 1000 ms interval, each tick adds 1.0 second of operating time.
                Variables.TotalOperatingTime = Variables.TotalOperatingTime + fileTimer.Interval / 1000.0;
                UpdateTotalOperatingTime();
            }
            UpdateTimeLabels();

            // Another PC logging to the same file: reload it as OnStart does.
            if (!(NetworkLogging.TCPNetworkLogging && NetworkLogging.TCPNetworkClient) && !backgroundWorker1.IsBusy && AccessDatabaseManager.CountRecords(MainWorker.userPathFile) != MainWorker.CCounter)
            {
                // The reload runs only when this PC is not a TCP client, no insert is in progress
                // and the row count differs from the loaded count; lists, marks, score and the
                // contact list are then rebuilt in that order.
                MainWorker.OpenLogFile(MainWorker.userPathFile);
                UpdateMultiplierListsOnLoad();
                ColorSectionsWorkedOnLoad();
                UpdateScoreLabels();
                MainWorker.ListCallsInMainList(this, listView1, -1);
            }
        }

        private void UpdateClocks()
        {
            lblTimeUTC.Text = DateTime.UtcNow.ToString("HH:mm:ss");
        }

        private void UpdateTotalOperatingTime()
        {
            TimeSpan total = TimeSpan.FromSeconds(Variables.TotalOperatingTime);
            // Whole hours are printed before the minutes and seconds, so time past a day keeps
            // counting: 93785 seconds shows as 26:03:05, not 02:03:05.
            totalOperatingTimeToolStripMenuItem.Text = "Total Operating Time: " + ((int)total.TotalHours).ToString("00") + total.ToString("\\:mm\\:ss");
        }

        private void UpdateTimeLabels()
        {
            int rate = 0;
            foreach (VariablesQSORecord record in QSOList.QSOlist)
            {
                DateTime logged;
                // Date and time are parsed as UTC in the exact stored format; records that fail to
                // parse are left out of the rate. Only records newer than one hour count, and when
                // the this-PC-only option is checked, only those whose computer name equals this
                // host's name.
                if (DateTime.TryParseExact(record.fldDateStr + " " + record.fldTimeOnStr, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out logged)
                    && logged > DateTime.UtcNow.AddMinutes(-60) && (!qSOsHrRateThisPCOnlyToolStripMenuItem.Checked || record.fldComputerName == Dns.GetHostName()))
                {
                    rate++;
                }
            }
            lblRate.Text = "Rate: " + rate + " / hr";
        }

        #endregion

        #region DX Spotting and Radio

        private void lvDXSpot_Click(object sender, EventArgs e)
        {
            if (lvDXSpot.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem spot = lvDXSpot.SelectedItems[0];
            // The spot's third column is in kilohertz; invariant culture keeps the dot as the
            // decimal point. Example: "14025.5" becomes 14.0255 MHz and is shown as "14.0255",
            // while "14025" is shown as "14.025".
            double megaHertz = double.Parse(spot.SubItems[2].Text, CultureInfo.InvariantCulture) / 1000;
            txtEntryCall.Text = spot.SubItems[1].Text;
            txtEntryFrequency.Text = megaHertz.ToString("0.000###", CultureInfo.InvariantCulture);
            SetBandFromFrequency(megaHertz);
            txtEntryCall.Focus();
        }

        private void SubscribeRigInterface(RigInterface rig)
        {
            rig.RigChanged += RFI_RigChanged;
        }

        private void RFI_RigChanged(object sender, EventArgs e)
        {
            RigInterface rig = (RigInterface)sender;
            // The rig event can arrive off the UI thread, so the control updates are queued onto
            // it with BeginInvoke.
            BeginInvoke((MethodInvoker)delegate
            {
                txtEntryFrequency.Text = rig.Frequency;
                // The rig frequency is read in megahertz, the same unit the spot click passes to
                // SetBandFromFrequency.
                SetBandFromFrequency(double.Parse(rig.Frequency, CultureInfo.InvariantCulture));
                Variables.currentMode = RigInterface.ContestMode(rig.Mode);
                mnuModeCheckOnStartup();
            });
        }

        private void SetBandFromFrequency(double megaHertz)
        {
            string band = BandSectionStateLookup.BandFromFrequency(megaHertz);
            // An empty lookup result leaves the band as it was, so an out-of-band frequency
            // changes nothing.
            if (band != "")
            {
                Variables.currentBand = band;
                mnuBandChangeActions();
            }
        }

        #endregion

        #region Network Band, Chat and Logging

        private void SubscribeNetworkBandAndChat(NetworkBandAndChat n)
        {
            n.MessageReceived += NetworkMessageReceived;
            formNetworkDisplay.NBaC = n;
            formNetworkDisplay.Show();      // Mono maps the window again when ShowInTaskbar changes.
            formNetworkDisplay.Hide();
            // The service starts if either band and chat or TCP logging is on, since both use this
            // connection.
            if (NetworkBandAndChat.NetworkFunctionsEnabled || NetworkLogging.TCPNetworkLogging) n.StartService();
        }

        private void NetworkMessageReceived(string message, bool fromClient)
        {
            if (InvokeRequired)
            {
                // Messages arrive off the UI thread; this re-queues the call so the code below
                // runs on it.
                BeginInvoke(new Action<string, bool>(NetworkMessageReceived), message, fromClient);
                return;
            }
            string transaction = NetworkLogging.ReadTag(message, "TRANSACTION");
            bool server = !NetworkLogging.TCPNetworkClient;
            if (transaction == "ADD")
            {
                VariablesQSORecord record = NetworkLogging.ParseStringRecord(NetworkLogging.ReadTag(message, "XMLDATA"));
                // When the server receives a client's record, it assigns the next primary key, so
                // keys follow the server's numbering.
                if (fromClient) record.fldPrimaryKey = MainWorker.LastLoadedPrimaryKeyNumberIncrement + 1;
                // Records whose primary key is already in the list are skipped, so resending every
                // record with SENDALL adds only missing ones.
                if (!QSOList.QSOlist.Exists(qso => qso.fldPrimaryKey == record.fldPrimaryKey))
                {
                    // fileTimer is paused while the list, database and score change, so a tick
                    // cannot see the count mid-update and reload.
                    SetFileTimerAPI(false);
                    QSOList.QSOlist.Add(record);
                    // Only the server writes to the database; clients keep the record in memory.
                    if (server) AccessDatabaseManager.InsertRecord(MainWorker.userPathFile, record);
                    UpdateMultiplierListsSingle(record);
                    MainWorker.UpdateScoreTotals(record);
                    UpdateScoreLabels();
                    ListCallsAPI();
                    SetFileTimerAPI(true);
                }
                if (fromClient)
                {
                    // The record is relayed with the sender's original name in FROM, so the
                    // sending client can recognise its own entry.
                    SendRecordToClients(NetworkLogging.ReadTag(message, "FROM"), record);
                    TellTCPClientsAboutFileChange();
                }
                else if (NetworkLogging.ReadTag(message, "FROM") == Dns.GetHostName() && record.fldStation == NetworkBandAndChat.thisClientName)
                {
                    TCPEntryVerified = true;
                }
            }
            else if (transaction == "CHECK")
            {
                // A client whose contact count differs from the server's COUNT asks the server to
                // resend everything.
                if (!server && NetworkLogging.ReadTag(message, "COUNT") != MainWorker.CCounter.ToString())
                {
                    NBaC.SendFromClientToServer("<BOR><NTWK><SENDALL>");
                }
            }
            else if (transaction != "")   // BAND or CHAT
            {
                if (fromClient)
                {
                    // The server relays band and chat messages from a client to all clients; a
                    // client shows them in the network window instead.
                    NBaC.SendFromServerToClients(message);
                }
                else
                {
                    formNetworkDisplay.ShowNetworkMessage(message);
                    formNetworkDisplay.Show();
                }
            }
            else if (message.Contains("<CHECK>"))
            {
                TellTCPClientsAboutFileChange();
            }
            else if (message.Contains("<SENDALL>"))
            {
                // Each record is resent with its own computer name as FROM, and clients skip the
                // ones they already hold.
                foreach (VariablesQSORecord qso in QSOList.QSOlist) SendRecordToClients(qso.fldComputerName, qso);
            }
            else
            {
                // Any other message is a status reply, and its STATUS text is shown to the
                // operator.
                lblDialogue.Text = NetworkLogging.ReadTag(message, "STATUS");
            }
        }

        private void SendRecordToClients(string from, VariablesQSORecord record)
        {
            // Messages are framed with BOR and EOR and carry FROM, TRANSACTION and XMLDATA tags,
            // which NetworkMessageReceived reads back with ReadTag.
            NBaC.SendFromServerToClients("<BOR><NTWK><FROM>" + from + "</FROM><TRANSACTION>ADD</TRANSACTION><XMLDATA>" + NetworkLogging.CreateStringRecord(record) + "</XMLDATA><EOR>");
        }

        #endregion

        #region CW Sending Complete

        private void SubscribeCWSendingComplete()
        {
            CW.SendingComplete += CW_SendingComplete;
        }

        private void CW_SendingComplete(object sender, EventArgs e)
        {
            // The CW event may be raised off the UI thread, so it is re-queued on the label's
            // thread before the label is hidden.
            if (lblSmallDialogue.InvokeRequired)
            {
                lblSmallDialogue.BeginInvoke(new EventHandler(CW_SendingComplete), sender, e);
                return;
            }
            lblSmallDialogue.Visible = false;
        }

        #endregion
    }
}
