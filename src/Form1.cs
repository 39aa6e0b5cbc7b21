/*
 * Drives the main logging window of a contest logger. The load handler builds the main log and DX
 * spot list columns, then applies saved colours, fonts, size and layout; only after the form is
 * visible does OnStart open the radio, network, telnet and database connections and start the
 * timers. Typing in the entry boxes is routed through key-press handlers: space jumps to the next
 * field, Enter calls LogTheContact, and some digits or letters move on to the next box by
 * themselves. LogTheContact turns the entry boxes into one QSO record, scores it, shows it and
 * saves it either through the background worker or over the TCP network. Closing saves layout,
 * settings, backups and history, then shuts down each connection.
 */
using System;
using System.Windows.Forms;
using System.Media;
using System.Runtime.InteropServices;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.ComponentModel;

namespace ZalleDor
{
    public partial class Form1 : Form
    {
        #region FormLoad

        /// <summary>
        /// Runs once when the form loads. Column setup comes first because later steps index
        /// columns by position; the user's stored appearance and size are then layered over the
        /// defaults, and OnStart runs only after the form has been made visible.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.Text = Constants.FullTitle;              // Creates title bar caption for dialog box.

            # region ListView1 Headers Init

            // The two lists are parallel: entry i of the header text goes with entry i of the
            // widths. A width of 0 keeps a column present for data but hidden. Adding, removing or
            // reordering an entry shifts every numeric column index used below.
            List<string> listview1HeaderText = new List<string>();
            List<int> mainListViewColumns = new List<int>();
            listview1HeaderText.Add("Rec"); mainListViewColumns.Add(90);
            listview1HeaderText.Add("Age"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("ARCI"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Bnd"); mainListViewColumns.Add(90);
            listview1HeaderText.Add("Call"); mainListViewColumns.Add(140);
            listview1HeaderText.Add("Category"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Check"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Class"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Comments"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("PC Name"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Contest ID"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Cont"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("DXCC"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Country"); mainListViewColumns.Add(155);
            listview1HeaderText.Add("County R"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("County S"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("CQz"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Date   /   Time"); mainListViewColumns.Add(160);
            listview1HeaderText.Add("Fists"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Frequency"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Future1"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Future2"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Grid R"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Grid S"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("IARUz"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Init"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("IOTA"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("ITUz"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Lighthouse"); mainListViewColumns.Add(0);
            // The two Mode columns differ only by a trailing space in the header text, so any
            // lookup by header text must match that space exactly.
            listview1HeaderText.Add("Mode"); mainListViewColumns.Add(0);                //Mode Hidden column used for indexing
            listview1HeaderText.Add("Mode "); mainListViewColumns.Add(85);              //Display Mode column
            listview1HeaderText.Add("Name R"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Name S"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Op"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Other 1"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Other 2"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Other 3"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Other 4"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Other 5"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Other 6"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Other 7"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Other 8"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Pnts"); mainListViewColumns.Add(80);
            listview1HeaderText.Add("Pwr"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Prec"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Pfx"); mainListViewColumns.Add(85);
            listview1HeaderText.Add("Prop Mode"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("R Conf By"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("S Conf By"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("R"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("S"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("QTH Grp"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Rcvd"); mainListViewColumns.Add(85);
            listview1HeaderText.Add("Snt"); mainListViewColumns.Add(85);
            listview1HeaderText.Add("Sat Name"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Sec"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("# R"); mainListViewColumns.Add(70);
            listview1HeaderText.Add("# S"); mainListViewColumns.Add(70);
            listview1HeaderText.Add("SPC"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("SPC#"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("ST"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Station"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("10-10"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("Off"); mainListViewColumns.Add(0);
            listview1HeaderText.Add("TrnID"); mainListViewColumns.Add(85);
            // Sixty-five columns are built, at indexes 0 (Rec) through 64 (TrnID); the hard-coded
            // indexes below depend on this exact order.
            ListviewManager.SetHeaders(listView1, listview1HeaderText.ToArray(), true);  // Main Log
            ListviewManager.SetHeaderWidths(listView1, mainListViewColumns.ToArray());   // Set default column widths of the Main listview

            // Set Column Order
            listView1.Columns[4].DisplayIndex = 1;
            listView1.Columns[52].DisplayIndex = 2;
            listView1.Columns[56].DisplayIndex = 3;
            listView1.Columns[53].DisplayIndex = 4;
            listView1.Columns[57].DisplayIndex = 5;
            listView1.Columns[17].DisplayIndex = 7;
            listView1.Columns[3].DisplayIndex = 8;
            listView1.Columns[30].DisplayIndex = 9;
            listView1.Columns[13].DisplayIndex = 10;
            listView1.Columns[45].DisplayIndex = 11;

            //Set Column Alignments
            listView1.Columns[3].TextAlign = HorizontalAlignment.Right;     //Bnd
            listView1.Columns[19].TextAlign = HorizontalAlignment.Right;    //Frequency
            listView1.Columns[43].TextAlign = HorizontalAlignment.Right;    //Pwr
            listView1.Columns[56].TextAlign = HorizontalAlignment.Right;    //# R
            listView1.Columns[57].TextAlign = HorizontalAlignment.Right;    //# S
            listView1.Columns[59].TextAlign = HorizontalAlignment.Right;    //SPC#
            listView1.Columns[64].TextAlign = HorizontalAlignment.Right;    //TrnID

            // Runs after the defaults are set, so the stored widths and order from the last
            // session take precedence over them.
            LoadColumnWidth();                                              // Load user saved main lsiting column widths in effect when program closed last.
            LoadColumnOrder();                                              // Load user saved main listing column order in effect when program closed last.

            #endregion

            #region lvDXSpot Headers Init

            // Parallel header and width lists for the DX spot list, eleven columns from Rec (0,
            // hidden) to Distance (10).
            List<string> lvDXSpotHeaderText = new List<string>();
            List<int> lvDXSpotListViewColumns = new List<int>();
            lvDXSpotHeaderText.Add("Rec"); lvDXSpotListViewColumns.Add(0);
            lvDXSpotHeaderText.Add("Call"); lvDXSpotListViewColumns.Add(180);
            lvDXSpotHeaderText.Add("Frequency"); lvDXSpotListViewColumns.Add(150);
            lvDXSpotHeaderText.Add("QTH"); lvDXSpotListViewColumns.Add(180);
            lvDXSpotHeaderText.Add("Status"); lvDXSpotListViewColumns.Add(180);
            lvDXSpotHeaderText.Add("Comments"); lvDXSpotListViewColumns.Add(450);
            lvDXSpotHeaderText.Add("Prefix"); lvDXSpotListViewColumns.Add(90);
            lvDXSpotHeaderText.Add("Time"); lvDXSpotListViewColumns.Add(90);
            lvDXSpotHeaderText.Add("Continent"); lvDXSpotListViewColumns.Add(70);
            lvDXSpotHeaderText.Add("Bearing"); lvDXSpotListViewColumns.Add(90);
            lvDXSpotHeaderText.Add("Distance"); lvDXSpotListViewColumns.Add(90);
            ListviewManager.SetHeaders(lvDXSpot, lvDXSpotHeaderText.ToArray(), true);               // DX Spotting List
            ListviewManager.SetHeaderWidths(lvDXSpot, lvDXSpotListViewColumns.ToArray());           // Set default column widths of the DX spotting listview

            //Set Column Alignments
            lvDXSpot.Columns[2].TextAlign = HorizontalAlignment.Right;      //Frequency
            lvDXSpot.Columns[4].TextAlign = HorizontalAlignment.Center;     //Status
            lvDXSpot.Columns[8].TextAlign = HorizontalAlignment.Center;     //Continent
            lvDXSpot.Columns[9].TextAlign = HorizontalAlignment.Right;      //Bearing
            lvDXSpot.Columns[10].TextAlign = HorizontalAlignment.Right;     //Distance

            #endregion

            #region Initialize Form and Form Controls

            // Fonts are recorded below before any saved customisation is applied, so they keep the
            // form's designed fonts as the reference for restoring defaults.
            FormFunctions.ClearAllEntryTextBoxes(this);                     // Clear all text entry boxes on program load.
            FormResize.Resize(this, 1, 0, 1904, 1014, false);               // Setting scale floats to defaults after control initialization.
            Variables.RestoreTextBoxFont = txtEntryCall.Font;
            Variables.RestoreFormFont = this.Font;
            Variables.RestoreMainListFont = listView1.Font;
            Variables.RestoreDXListFont = lvDXSpot.Font;
            Variables.RestoreLabelFont = lblEntryCall.Font;
 
            // Form color and fonts (all) are saved from one program run to the next.  This code (if and else) ensures loaded values are applied and are not 
            // overwritten if the user has customized form colors and fonts.
            if (Variables.MainListFont != null)                             //There is no point of reference to "standard" if variable was not loaded on program start.
            {
                AssignColors(true);
                UpdateCustomizedColorsAndFonts();               // Force colors and fonts accordingly (if needed)
                txtEntryCall.BackColor = Variables.ActiveTextBoxBackColor;

            }
            else                                                            //populate variables and update labels and form acoordingly
            {
                Variables.FormColor = this.BackColor;
                Variables.FormForeColor = lblScorePoints.ForeColor;

                Variables.LabelBackColor = lblScore.BackColor;
                Variables.LabelForeColor = lblScorePoints.ForeColor;
                Variables.ActiveTextBoxBackColor = txtEntryCall.BackColor;

                Variables.MainListFont = listView1.Font;
                Variables.DXListFont = lvDXSpot.Font;
                Variables.FormFont = lblScorePoints.Font;
                Variables.LabelFont = lblScore.Font;
                Variables.TextBoxBackColor = txtEntryCall.BackColor;
                Variables.TextBoxForeColor = txtEntryCall.ForeColor;
                Variables.TextBoxFont = txtEntryCall.Font;
            }

            // The scale is applied only for values strictly between 0.2 and 1.0; for example 0.8
            // shrinks the form while 1.0 or 0 leaves it as designed.
            if (Variables.userFormSize < 1.0 && Variables.userFormSize > 0.2)
            {
                FormResize.MakeFormPercentageSmaller(this, Variables.userFormSize, true);     // Set Form Size Percentage
            }

            // Both stored dimensions must exceed 100. CloseForm1Routine stores zeros when the form
            // was minimised or a reset was requested, which skips this restore on the next start.
            if (Variables.FormHeight > 100 && Variables.FormWidth > 100)
            {
                //SOA-701 use relative location and resize to monitor dimensions with window position setting, but fits screen resolution
                bool resizeToMorR = FormResize.OpenFormLocationAndSize(this, MainWorker.userPathSettings + "\\" + this.Name + ".xml", false, true, false, true, Variables.userFormSize);
                if (!resizeToMorR)
                {
                    FormResize.CheckForValidManualLocationAndSizeAndShow(this, Variables.FormLocationX, Variables.FormLocationY, Variables.FormHeight, Variables.FormWidth, false, true, true, "", false);
                }
            }

            // These static references must be set before ResizeForDXSpotting, which works on this
            // form and its spot list through them.
            ResizeDXSpotting.f = this;                                      // Passing Objects from thsi form to the resizedxspotting instance
            ResizeDXSpotting.c = lvDXSpot;

            // The spot list layout is applied only when telnet spotting is enabled.
            if (MainWorker.telnetWorker.TelnetEnabled())
            {
                ResizeDXSpotting.ResizeForDXSpotting();
            }
            ResizeCleanup();

            // Stretches the prefix box to fill the gap between the bottom of the DX list label and
            // the top of labelSectionBottom; for example, a label top of 400 and height of 20 with
            // the lower label at 600 gives a height of 180.
            txtPrefix.Height = labelSectionBottom.Top - (lblDXList.Top + lblDXList.Height);

            #endregion

            // Showing the form and pumping messages before OnStart lets the status messages
            // OnStart writes to lblDialogue appear while it is still loading.
            Application.DoEvents();
            this.Visible = true;
            Application.DoEvents();
            OnStart();
            // Cleared only after OnStart completes, so code that checks this flag can tell
            // start-up apart from normal use.
            LoadingForm1 = false;
            Application.DoEvents();
            this.Visible = true;

            // Each score label's text is copied to the web status uploader only when that label is
            // visible.
            if (label10.Visible)
            {
                WebContestStatusUploader.LabelScore1 = label10.Text;           //Values to read           (must be placed on the actual form to read)
            }
            if (label11.Visible)
            {
                WebContestStatusUploader.LabelScore3 = label11.Text;           //Values to read           (must be placed on the actual form to read)
            }
            if (label12.Visible)
            {
                WebContestStatusUploader.LabelScore4 = label12.Text;           //Values to read           (must be placed on the actual form to read)
            }
            if (lblScorePoints.Visible)
            {
                WebContestStatusUploader.LabelScore2 = lblScorePoints.Text;    //Values to read           (must be placed on the actual form to read)
            }
}
        #endregion

        #region OnStart()

        /// <summary>
        /// Second stage of start-up, called from Form1_Load once the form is shown. It opens
        /// external connections first, then loads the log, then starts the timers that depend on
        /// the loaded data, and last wires text-change tracking for the TCP API helper.
        /// </summary>
        void OnStart()
        {
            mnuBandCheckOnStartup();
            mnuModeCheckOnStartup();

            allowDuplicatesToolStripMenuItem.Checked = MainWorker.AllowDuplicates;
            aboutToolStripMenuItem.Text = "About FENVIDEX's CQ WPX Contest Log " + Constants.ProgramVersion;

            AssignLabelsAndEventsOnLoad();                      // String and functions calls since not saved through a changes.
            PopulaterMasterSectionList();                       // Populate list of section sorted by mathcing length.  For use in validating partial call.
            SetToolTips();

            // The frequency event is subscribed even when no radio is configured; the port is
            // opened only when a rig name other than "None" is set, and is closed again if opening
            // fails.
            SubscribeRigInterface(RFI);                         // Fires when the event has occured to get the new frequency - instance is RFI (does not depend on a radio being attached)
            if (RigInterface.RigName != "None")                 // Open port if a radio is being used
            {
                if (!RFI.OpenPort())
                {
                    RFI.ClosePort();
                }
            }

            //Load the network display to memory for faster display later
            formNetworkDisplay.ShowInTaskbar = false; 
            // Showing and hiding the network display once while fully transparent and out of the
            // taskbar creates its window ahead of time, so the first real display is quicker.
            formNetworkDisplay.Opacity = 0;
            formNetworkDisplay.Show();
            formNetworkDisplay.Hide();
            formNetworkDisplay.Opacity = 100;
            formNetworkDisplay.ShowInTaskbar = true;

            SubscribeNetworkBandAndChat(NBaC);                  // NetworkBandAndChat //Subscribe to network band and chat status changed event - fires when there is a need to update a user on availible bands.           

            // Only when network functions are on: a station whose host name differs from the
            // configured server name shows a wait message while it connects.
            if (NetworkBandAndChat.NetworkFunctionsEnabled)     // Manually check for server availability on all stations. Server will always have lock.
            {
                if (Dns.GetHostName() != NetworkBandAndChat.ServerName)
                {
                    lblDialogue.Text = "Attempting to connect to " + NetworkBandAndChat.ServerName + " for band status and messaging options.  If " + NetworkBandAndChat.ServerName + " is inaccessible or you are not currently running this program on the server, please wait and this client will unlock momentarily.";
                }
                Application.DoEvents();        
            }

            SubscribeCWSendingComplete();                       // Fire CW sending complete event to manage internal variable.

            // Started here, after the radio and network set-up above, rather than earlier in
            // start-up.
            MainWorker.telnetWorker.StartDXSpottingFormInvisibly();  // SOA-659 move this way down here so can use dxmaps 4.1.x

            // Update UI Checkboxes and other entry related functions
            mnuStartANewContestUsingTheCurrentDatabaseToolStripMenuItem.Text = "Start a New Contest with the &Current Database File: (" + MainWorker.userPathFile + ")";
            listPreviousContactsToolStripMenuItem.Checked = Variables.ListPreviousMatchesOnCallTab;
            leapOverRSTFieldToolStripMenuItem.Checked = Variables.LeapOverRSTFields;
            recordRSTToolStripMenuItem.Checked = Variables.RecordRST;
            leapOverRSTFieldToolStripMenuItem.Enabled = Variables.RecordRST;            // Can't leap over "off" field when record RST is enabled.
            jumpToNextSpotOnEntryDisableWhenRunningAFrequencyToolStripMenuItem.Checked = DXFiltering.JumpToNextDXSpotOnEntry;
            spotOnEntryDisableWhenRunningAFrequencyToolStripMenuItem.Checked = Variables.SpotStationsOnEntry;
            fillFieldsWhenTabbingFromCallToolStripMenuItem.Checked = Variables.FillFieldsWhenTabbingFromCall;

            UpdateClocks();                                                             // Initializes variables for the UTC clock.
            UpdateTotalOperatingTime();                                                 // Populate total operating time tool strip menu item with previous values (only - clock is off)

            PopulateExchangeLabels();

            //NEW 8.7.3 - WebContestStatusUploader
            WebContestStatusUploader.LoadPreferences();

            // The log database is loaded unless this instance is a TCP network client, so on a TCP
            // network only the server loads the shared database. Besides reading records,
            // OpenLogFile sets the next contact number, points and call list; multipliers, section
            // colours, scores and the list display are then built from that data.
            if (!NetworkLogging.TCPNetworkLogging || !NetworkLogging.TCPNetworkClient) //Only one instance loads DB with TCP on LAN - since it's a shared DB
            {
                lblDialogue.Text = "Loading Log Data!";
                Application.DoEvents();

                // Populate main log mdb file.
                // Initialize variables of what contact number and point are next, and also the callList and tracking the number of records.
                MainWorker.OpenLogFile(MainWorker.userPathFile);

                // The connection is released straight after loading, so the file is not held open
                // by this instance between saves.
                AccessDatabaseManager.CloseMDBConnection();             // Closes the userPathFile=> currentLogFileName variable for this instance of the program.

                UpdateMultiplierListsOnLoad();
                ColorSectionsWorkedOnLoad();
                UpdateScoreLabels();
                MainWorker.ListCallsInMainList(this, listView1, -1);          // Create multiple threads to initialize and update the mainlist.
            }

            HistoryFile.OpenHistoryFile();

            //Check for changed database file by another client - sample timer. //Start timer
            fileTimer.Interval = MainWorker.RefreshRate;                                //exe.config will override 
            // Keeps the timer object reachable for the whole run so it is not collected while it
            // is still needed.
            GC.KeepAlive(fileTimer); // If needed, objects are deleted throughout the life of application.
            fileTimer.Enabled = true;

            tmrOnStartAfterLoad.Enabled = true;

            // The TCP check timer runs only on a TCP network client.
            if (NetworkLogging.TCPNetworkLogging && NetworkLogging.TCPNetworkClient)
            {
                tmrTCPCheckRequest.Enabled = true;                                      // This timer will make the TCP check and loop less frequently.
            }

            #region N3FJPTCPSetup

            // MODIFIED 8.1.2 for varaible TextBox Count
            //Populate textbox list.
            List<Control> controlList = new List<Control>();

            // Only controls placed directly on the form are scanned; controls inside containers
            // are not in this.Controls. Entry boxes named with the "txtEntry" prefix, plus the
            // dialogue and next-serial labels, are passed to the TCP helper and also report text
            // changes.
            foreach (Control control in this.Controls)
            {
                if (control is TextBox || control is ComboBox || control.Name == "lblDialogue" || control.Name == "lblSerialNext")
                {
                    if (control.Name.Substring(0, 8) == "txtEntry" || control.Name == "lblDialogue" || control.Name == "lblSerialNext")
                    {
                        controlList.Add(control);
                        control.TextChanged += new System.EventHandler(N3FJPTCPControlChange);    // Text changed
                    }
                }
                // Band and mode label changes raise the same handler, but these two labels are not
                // added to the list given to the helper.
                if (control.Name == "lblBand" || control.Name == "lblMode")
                {
                    control.TextChanged += new System.EventHandler(N3FJPTCPControlChange);             // Use for both client and server. 
                }
            }

            // Must run before Open so the helper has the form, controls, dialogue label and radio
            // interface it needs.
            N3FJPTCP.Initialize(this, controlList, lblDialogue, RFI);                                  // Initializes all instance variables.

            if (Variables.N3FJPTCPEnabled)
            {
                N3FJPTCP.Open();
            }

            #endregion
        }
        #endregion

        #region UI Functionality and API Extensions

        /// <summary>
        /// Shared TextChanged handler attached in OnStart. The handlers stay attached for the whole
        /// run, so changes are forwarded only while the TCP API option is enabled and switching it
        /// does not require subscribing again.
        /// </summary>
        private void N3FJPTCPControlChange(object sender, System.EventArgs e)
        {
            if (Variables.N3FJPTCPEnabled)
            {
                N3FJPTCP.UpdateAllTextboxChanges(sender, e);
            }
        }

        /// <summary>
        /// Refreshes the main list from outside the form; the default count of -1 is the same value
        /// used for a full listing elsewhere in this form.
        /// </summary>
        public void ListCallsAPI(int count = -1)
        {
            MainWorker.ListCallsInMainList(this, listView1, count);
        }

        /// <summary>
        /// Turns the file timer on or off through the FormFunctions helper instead of setting
        /// Enabled directly.
        /// </summary>
        public void SetFileTimerAPI(bool e = false)
        {
            FormFunctions.SetTimerEnableSafe(this, fileTimer, e);
        }

        /// <summary>
        /// Shows the logo form modally; any exception is written to the dialogue label rather than
        /// stopping the caller.
        /// </summary>
        private void DisplayLogo()
        {
            try
            {
                frmFENVIDEXLogo formLogo = new frmFENVIDEXLogo();
                formLogo.ShowDialog();
            }
            catch (Exception ex)
            {
                lblDialogue.Text = ex.ToString();
            }
            Application.DoEvents();
        }

        /// <summary>
        /// The caption shows the registration call only when userPasswordStatus equals the value
        /// LogTheContact also checks; every other status gets the unregistered caption.
        /// </summary>
        private void UpdateTitleBar()
        {
            if (Variables.userPasswordStatus != "9.2")
            {                                                                                              //                                          Unregistered         www.contestlog.example
                this.Text = "FENVIDEX's CQ WPX Contest Log " + Constants.ProgramVersion + "                                                 Unregistered                                                          www.contestlog.example";
            }
            else
            {                                                                                              //                                               Registered To: UserCall         www.contestlog.example
                this.Text = "FENVIDEX's CQ WPX Contest Log " + Constants.ProgramVersion + "                                                 Registered to: " + Variables.RegistrationCall + "                                          www.contestlog.example";
            }
        }
        #endregion

        #region LogTheContact

        /// <summary>
        /// Logs the contact in the entry boxes; it is called when Enter is pressed in an entry box.
        /// Guards stop a second save while one is running, the record is built from the boxes and
        /// scored, the boxes are cleared, and the record is either added and saved locally or sent
        /// over the TCP network.
        /// </summary>
        public void LogTheContact()
        {
            // accessingDatabase is true while an earlier call has not finished; returning here
            // leaves the flag and timer as that call set them.
            if (accessingDatabase)
            {
                SystemSounds.Beep.Play();
                lblDialogue.Text = "I wasn't ready to log this contact yet because I was still attempting to save the previous entry.  The delay is most likely due to a slow network connection.  Please try again.";
                return;
            }

            // A running save worker also blocks logging, so only one background save runs at a
            // time.
            if (backgroundWorker1.IsBusy)
            {
                SystemSounds.Beep.Play();
                lblDialogue.Text = "I'm unable to log the contact.  There is a lock on the database.  Please wait a moment and try again.  If the problem persists, please close and restart this program.";
                return;
            }

            // The flag and the stopped file timer keep the periodic file check out of the way
            // while the record is built; both are restored near the end of this method whether or
            // not the pre-log check passes.
            accessingDatabase = true;
            fileTimer.Enabled = false;

            // When the pre-log check fails nothing is logged, but the steps after this block still
            // run: the timer and flag are restored and operating-time tracking is switched on.
            if (!PreLogCheck())
            {
                // exit
            }
            else
            {
                VariablesQSORecord record = new VariablesQSORecord();

                lock (QSOList.QSOlist)
                {
                    lock (record)
                    {
                        // Writes the points into txtEntryPoints, which must happen before that box
                        // is parsed into fldPoints further down.
                        CalculatePoints();
                    }
                }

                record.fldAge = txtEntryAge.Text;
                record.fldARCI = txtEntryARCI.Text;
                record.fldBand = Variables.currentBand;
                record.fldCall = txtEntryCall.Text;
                record.fldCategory = txtEntryCategory.Text;
                record.fldCheck = txtEntryCheck.Text;
                record.fldComments = txtEntryComments.Text;
                record.fldComputerName = System.Net.Dns.GetHostName();
                record.fldContestID = "CQ-WPX";
                record.fldContinent = txtEntryContinent.Text;
                record.fldCountryWorked = txtEntryCountryWorked.Text;
                record.fldCountryDXCC = "";  // NOT IN THIS CONTEST
                record.fldCountyR = txtEntryCountyR.Text;
                record.fldCountyS = "";
                record.fldCQZone = txtEntryCQZone.Text;
                record.fldClass = txtEntryClass.Text;
                record.fldFists = txtEntryFists.Text;
                record.fldFrequency = txtEntryFrequency.Text;
                record.fldFuture1 = "";
                record.fldFuture2 = "";
                record.fldGridR = txtEntryGrid.Text;
                record.fldGridS = "";
                record.fldIARUZone = txtEntryIARUzone.Text;
                record.fldInitials = Variables.userInitials;
                record.fldIOTA = txtEntryIOTA.Text;
                record.fldITUZone = txtEntryITUz.Text;
                record.fldLightHouse = txtEntryLightHouse.Text;

                // A mode typed in the entry box takes precedence over the current mode. For an
                // RTTY contest the stored mode is always "DIG", whatever was entered.
                MainWorker.OverrideMode(txtEntryMode);
                if (txtEntryMode.TextLength > 0)
                {
                    record.fldMode = txtEntryMode.Text;
                }
                else
                {
                    record.fldMode = Variables.currentMode;
                }
                if (Variables.ModeForThisContest == "RTTY")
                {
                    record.fldMode = "DIG";
                }

                record.fldModeContest = RigInterface.PH_CWorDig(Variables.ModeForThisContest);
                record.fldNameR = txtEntryNameR.Text;
                record.fldNameS = "";  // NOT IN THIS CONTEST
                record.fldOperator = Variables.userOperator;

                record.fldOther1 = txtEntryOther1.Text;
                record.fldOther2 = txtEntryOther2.Text;
                record.fldOther3 = txtEntryOther3.Text;
                record.fldOther4 = txtEntryOther4.Text;
                record.fldOther5 = txtEntryOther5.Text;
                record.fldOther6 = txtEntryOther6.Text;
                record.fldOther7 = txtEntryOther7.Text;
                record.fldOther8 = txtEntryOther8.Text;

                // The new key is one more than the last loaded key; for example, after loading key
                // 250 this record gets 251.
                record.fldPrimaryKey = MainWorker.LastLoadedPrimaryKeyNumberIncrement + 1;
                // Points text that does not parse as a number, including an empty box, is stored
                // as 0.
                if (!double.TryParse(txtEntryPoints.Text, out record.fldPoints))
                {
                    record.fldPoints = 0;
                }

                record.fldPower = txtEntryPower.Text;
                record.fldPrecedence = txtEntryPrecedence.Text;
                record.fldPrefix = txtEntryPrefix.Text;
                record.fldPropMode = txtEntryPropMode.Text;
                record.fldQSLConfByR = txtEntryQSLConfByR.Text;
                record.fldQSLConfByS = txtEntryQSLConfByS.Text;
                record.fldQSLR = txtEntryQSLR.Text;
                record.fldQSLS = txtEntryQSLS.Text;
                record.fldQTHGroup = txtEntryQTHGroup.Text;
                record.fldRstR = txtEntryRSTR.Text;
                record.fldRstS = txtEntryRSTS.Text;
                record.fldSatName = txtEntrySatName.Text;
                record.fldSection = txtEntrySection.Text;
                record.fldSerialNoR = txtEntrySerialNoR.Text;
                record.fldSerialNoS = lblSerialNext.Text;
                record.fldSPC = txtEntrySPC.Text;
                record.fldSPCNum = txtEntrySpcNum.Text;
                record.fldState = txtEntryState.Text;
                record.fldStation = NetworkBandAndChat.thisClientName;
                record.fldTenTen = txtEntry1010.Text;
                record.fldTransmitterID = Variables.userTransmitterID;

                DateTime timeNow = DateTime.UtcNow;
                // In live logging the date is the current UTC date and the time is the text of the
                // UTC clock label. In post-contest mode the typed date and time are used; the date
                // is parsed and rewritten in the same year/month/day format.
                if (!PostContestMode)
                {
                    record.fldDateStr = timeNow.ToString("yyyy/MM/dd");
                    record.fldTimeOnStr = lblTimeUTC.Text;
                }
                else
                {
                    DateTime date = Convert.ToDateTime(txtEntryDate.Text);
                    record.fldDateStr = date.ToString("yyyy/MM/dd");
                    record.fldTimeOnStr = txtEntryTimeOn.Text;
                }
                record.fldTimeOffStr = txtEntryTimeOff.Text;

                // Passed by reference, so the final check can change the record's fields in place
                // before it is stored.
                ADIF.FinalCheckBeforeAdding(ref record);
                LastEnteredCall = txtEntryCall.Text;

                // The boxes are cleared only after every field has been copied into the record, so
                // moving this earlier would log blank fields.
                ClearLocalAllEntryTextBoxes();
                txtEntryCall.Focus();

                // Add to bottom of list, then display to list and update variables.
                // Actually writes to log file afterwards in the background worker.

                if (!NetworkLogging.TCPNetworkLogging)
                {
                    // Without TCP logging the record is added to the shared QSO list and shown at
                    // once: a single row is inserted, or the whole list is rebuilt when previous
                    // matches are being listed. Multipliers and scores are then updated from this
                    // one record.
                    QSOList.QSOlist.Add(record);
                    if (!Variables.ListPreviousMatchesOnCallTab)
                    {
                        MainWorker.InsertCallInMainList(this, listView1, -1, record);
                    }
                    else
                    {
                        MainWorker.ListCallsInMainList(this, listView1, -1);
                    }
                    Application.DoEvents();
                    UpdateMultiplierListsSingle(record);
                    MainWorker.UpdateScoreTotals(record);
                    UpdateScoreLabels();
                    Application.DoEvents();
                }

                if (NetworkLogging.TCPNetworkLogging)
                {
                    // With TCP logging the record is not added locally here; it is wrapped in a
                    // tagged ADD message carrying this host's name and the record string, and is
                    // sent to the clients when this station is the server or to the server when it
                    // is a client.
                    TCPEntryVerified = false;
                    if (!NetworkLogging.TCPNetworkClient)
                    {    // Server Sends!
                        NBaC.SendFromServerToClients("<BOR><NTWK><FROM>" + Dns.GetHostName() + "</FROM><TRANSACTION>ADD</TRANSACTION><XMLDATA>" + NetworkLogging.CreateStringRecord(record) + "</XMLDATA><EOR>");
                    }
                    else
                    {    // Client Sends!
                        NBaC.SendFromClientToServer("<BOR><NTWK><FROM>" + Dns.GetHostName() + "</FROM><TRANSACTION>ADD</TRANSACTION><XMLDATA>" + NetworkLogging.CreateStringRecord(record) + "</XMLDATA><EOR>");
                    }
                }

                MainWorker.CheckStatusOfSavingThread(backgroundWorker1, lblDialogue);

                // The database write happens on the background worker and only without TCP
                // logging; if the worker is still busy the record is not passed to it here.
                if (!NetworkLogging.TCPNetworkLogging && !backgroundWorker1.IsBusy)
                {
                    backgroundWorker1.RunWorkerAsync(record);
                }
            }

            // Restore Access to the Form Controls
            fileTimer.Enabled = true;
            accessingDatabase = false;

            // Automatically track operator time when running.
            if (!TrackOperatingTime)
            {
                TrackOperatingTime = true;
                btnOpTime.Text = "Stop tracking op time";
            }

            // Periodically remind users to register using pop up version of splash form.

            if (Variables.userPasswordStatus != "9.2" && QSOList.QSOlist.Count > 30)
            {
                fileTimer.Enabled = false;
                frmSplash formSplash = new frmSplash();
                formSplash.ShowDialog();
                if (Variables.userPasswordStatus != "9.2" && QSOList.QSOlist.Count > 30)
                {
                    object sender = null;
                    EventArgs e = null;
                    endToolStripMenuItem_Click(sender, e);
                }
                fileTimer.Enabled = true;
            }
        }
        #endregion

        #region LogTheContact() Helper Methods - CalculatePoints(), ClearLocalAllEntryTextBoxes()

        /// <summary>
        /// Sets the points box from continent, country, band and contest mode; the checks run in
        /// order and a later check overwrites an earlier one. An empty country or "NOT FOUND" gives
        /// 0. Apart from that, one of the checks below always sets a value, because two stations on
        /// the same continent and in the same country reach the final same-country check.
        /// </summary>
        public void CalculatePoints()
        {
            if (txtEntryCountryWorked.TextLength == 0 || txtEntryCountryWorked.Text.ToUpper() == "NOT FOUND")
            {
                txtEntryPoints.Text = "0";
                return;
            }

            // Another continent: 6 on 160, 80 or 40 m, otherwise 3. Same continent but another
            // country: 2 on those bands, otherwise 1. For example, a 20 m contact with another
            // continent scores 3.
            if (Variables.userContinent != txtEntryContinent.Text)
            {      // Multiplier
                if (Variables.currentBand == "160" || Variables.currentBand == "80" || Variables.currentBand == "40")
                {
                    txtEntryPoints.Text = "6";
                }
                else
                {
                    txtEntryPoints.Text = "3";
                }
            }
            else if (Variables.userCountry != txtEntryCountryWorked.Text)
            {                 // Multiplier
                if (Variables.currentBand == "160" || Variables.currentBand == "80" || Variables.currentBand == "40")
                {
                    txtEntryPoints.Text = "2";
                }
                else
                {
                    txtEntryPoints.Text = "1";
                }
            }

            // When both stations are in NA this replaces the value above: 4 on the low bands,
            // otherwise 2. A 40 m contact between two different NA countries therefore ends at 4,
            // not 2.
            if (Variables.userContinent == "NA" && txtEntryContinent.Text == "NA")
            {
                if (Variables.currentBand == "160" || Variables.currentBand == "80" || Variables.currentBand == "40")
                {
                    txtEntryPoints.Text = "4";
                }
                else
                {
                    txtEntryPoints.Text = "2";
                }
            }

            // The same country always gives 1 outside RTTY, even after the NA rule above.
            if (Variables.userCountry == txtEntryCountryWorked.Text)
            {
                txtEntryPoints.Text = "1";
            }

            //RTTY Overrides
            if (Variables.ModeForThisContest == "RTTY")
            {
                if (Variables.userContinent != txtEntryContinent.Text)
                {      // Multiplier
                    if (Variables.currentBand == "160" || Variables.currentBand == "80" || Variables.currentBand == "40")
                    {
                        txtEntryPoints.Text = "6";
                    }
                    else
                    {
                        txtEntryPoints.Text = "3";
                    }
                }
                else if (Variables.userCountry != txtEntryCountryWorked.Text)
                {                 // Multiplier
                    if (Variables.currentBand == "160" || Variables.currentBand == "80" || Variables.currentBand == "40")
                    {
                        txtEntryPoints.Text = "4";
                    }
                    else
                    {
                        txtEntryPoints.Text = "2";
                    }
                }

                if (Variables.userCountry == txtEntryCountryWorked.Text)
                {
                    if (Variables.currentBand == "160" || Variables.currentBand == "80" || Variables.currentBand == "40")
                    {
                        txtEntryPoints.Text = "2";
                    }
                    else
                    {
                        txtEntryPoints.Text = "1";
                    }
                }
            }

        }

        /// <summary>
        /// Clears the per-contact boxes after logging. Frequency is refilled from the radio
        /// interface instead of being blanked, and entry boxes not listed here keep their text for
        /// the next contact.
        /// </summary>
        public void ClearLocalAllEntryTextBoxes()
        {
            txtEntryCall.Text = "";
            txtEntryNameR.Text = "";
            txtEntrySpcNum.Text = "";
            txtEntryMode.Text = "";
            txtEntryBand.Text = "";
            txtEntryFrequency.Text = RFI.Frequency;
            txtEntryContinent.Text = "";
            txtEntryCountryWorked.Text = "";
            txtEntrySerialNoR.Text = "";
            txtEntryState.Text = "";
            txtEntryRSTR.Text = "";
            txtEntryRSTS.Text = "";
            txtEntryPower.Text = "";
            txtEntryPoints.Text = "";
        }

        #endregion

        #region Telnet Subroutines

        /// <summary>
        /// Thin wrappers that pass telnet open and close to the shared telnet worker.
        /// </summary>
        private void OpenTelnet()
        {
            MainWorker.telnetWorker.OpenTelnet();  
        }

        private void CloseTelnet()
        {
            MainWorker.telnetWorker.CloseTelnet();      // SOA- 1063
        }

        #endregion

        #region Form Close Events / Routines

        /// <summary>
        /// Every close of the form runs the full shutdown routine.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            CloseForm1Routine();
        }

        /// <summary>
        /// Shutdown order: stop the timer and time tracking, save any pending column layout, save
        /// the form layout, close the radio, network and telnet links, stop CW and the keyer, close
        /// the database, then write settings, backups and history.
        /// </summary>
        private void CloseForm1Routine()
        {
            fileTimer.Enabled = false;
            TrackOperatingTime = false;

            lblDialogue.Text = "73 de Pat, FENVIDEX!";
            Application.DoEvents();

            // Save column order and width if saves columns are pending
            if (NeedToSaveColumnOrder)                                               // Global variable is used to determine if a save needs to occur
            {
                // Each pending flag is cleared before its save, so a second run of this routine
                // does not save the same thing twice.
                NeedToSaveColumnOrder = false;                                       // Set it back in case the function doesn't close the program and runs again.
                SaveColumnOrder();
            }
            if (NeedToSaveColumnWidth)
            {
                NeedToSaveColumnWidth = false;
                SaveColumnWidth();
            }

            N3FJPTCP.Close();

            // Save form size to XML file.
            FormResize.SaveFormLocationAndSize(this, MainWorker.userPathSettings + "\\" + this.Name + ".xml", Variables.ResetFormWidthandHeight);
            // Reset form size to default if minimized
            if (WindowState == FormWindowState.Minimized || Variables.ResetFormWidthandHeight)
            {
                Variables.FormLocationX = 0;
                Variables.FormLocationY = 0;
                Variables.FormWidth = 0;
                Variables.FormHeight = 0;
            }
            else
            {
                Variables.FormLocationX = this.Left;
                Variables.FormLocationY = this.Top;
                Variables.FormWidth = this.Width;
                Variables.FormHeight = this.Height;
            }

            RFI.ClosePort();                                                        // Close port on exit arround 5-7 seconds
            NBaC.StopService();                                                     // Stop the TCP services on local system.
            MainWorker.telnetWorker.CloseTelnet();                                  // Automatically Disconnect Telnet

            // CW that is still being sent is stopped before the keyer is closed.
            if (CW.processingCWBuffer)
            {
                CW.StopSendingNow();                                                // Stop CW            
                Application.DoEvents();
            }

            if (Winkey.WinkeyOpen)
            {
                Winkey.CloseWinkey();
            }

            AccessDatabaseManager.CloseMDBConnection();                             // Just for backup saving - probably already done with lock status.

            RFI.ClosePort();                                                        // Close port on exit arround 5-7 seconds

            // Backups - Stop Backup Timer
            Backup.StopBackupTimer();

            // Save Exchange Preferences - Non Dynamcic Items - Should be individually stored anyway.
            MainWorker.SaveSettings();

            // BACKUP! and HISTORY!
            Backup.BackupOnClose();
            HistoryFile.CreateHistoryFile();

            N3FJPAPIClient.CloseClient();
            Application.DoEvents();
        }

        #endregion

        #region Form Control Events (other than menu strip) and methods directly called by control (BoNnn) events

        /// <summary>
        /// Uppercases and applies the shared space/Enter handling; when the call box is empty it
        /// also clears the dialogue. When a digit is typed after a call whose last character is a
        /// letter, the digit is moved into the received RST box and focus follows.
        /// </summary>
        private void txtEntryCall_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtEntryCall.Text.Length == 0)
            {
                lblDialogue.Text = "";
                lblDialogue.BackColor = Color.FromArgb(0, 192, 192);
            }
            StringFunctions.CapitalForce(e);
            ThisFormTxtEntryKeypressGeneric(sender, e);

            // ASCII 48 to 57 are the digits 0 to 9. The call must be longer than 2 characters and
            // contain no "/".
            if (e.KeyChar > 47 && e.KeyChar < 58 && txtEntryCall.TextLength > 2 && txtEntryCall.Text.IndexOf("/") == -1)                                                     // Prefix numbers (not at end due to check, the 0-9 ASCII values)
            {
                int num;
                int index = -1;
                // Searches backwards from the second-to-last character down to index 1 for a
                // digit. For "K1AB" it checks 'A' at index 2, then finds '1' at index 1, so index
                // is 1; a digit only at index 0 is not found.
                for (int i = txtEntryCall.TextLength - 2; i > 0; i--)                         // Loop through each char currently in textbox
                {
                    if (int.TryParse(txtEntryCall.Text.Substring(i, 1), out num))             // Find the number prior to the letter
                    {
                        index = i;
                        break;
                    }
                }

                int asciiCode = StringFunctions.AsciiValueSingleCharacterString(txtEntryCall.Text.Substring(txtEntryCall.TextLength - 1, 1));
                // ASCII 65 to 90 are A to Z, so the call must end in a capital letter. The jump
                // also needs an empty received RST box, the cursor at the end of the call, RST
                // recording on and RST leaping off; typing '5' after "K1AB" would start the RST
                // box with "5".
                if (txtEntryRSTR.TextLength == 0 && index > -1 && asciiCode > 64 && asciiCode < 91 && txtEntryCall.SelectionStart == txtEntryCall.TextLength && !Variables.LeapOverRSTFields && Variables.RecordRST) // Call must be valid alphabetical characters and cursor at end to move on, skip for leaping RST
                {
                    txtEntryRSTR.Text = e.KeyChar.ToString();
                    txtEntryRSTR.SelectionLength = 0;
                    txtEntryRSTR.SelectionStart = txtEntryRSTR.TextLength;
                    // Clearing the key and marking it handled keeps the digit out of the call box,
                    // since it has already been placed in the RST box.
                    e.KeyChar = '\0';
                    e.Handled = true;

                    txtEntryRSTR.Focus();                       // Jump to next text box
                }
            }
        }

        /// <summary>
        /// Returning on backspace (character code 8) before any other handling stops backspace from
        /// triggering the jump to the section box.
        /// </summary>
        private void txtEntryClass_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 8)                                 // Prevent section jump on backspace
            {
                return;
            }
            StringFunctions.CapitalForce(e);
            ThisFormTxtEntryKeypressGeneric(sender, e);
            // When the class already has at least two characters ending in a letter (code above
            // 64), the section is empty and the key was not consumed as space or Enter, the typed
            // character starts the section box instead. For example, with class "1A", the next key
            // goes to the section box.
            if (txtEntryClass.TextLength > 1 && txtEntrySection.TextLength == 0 && !e.Handled && StringFunctions.AsciiValueSingleCharacterString(txtEntryClass.Text.Substring(txtEntryClass.TextLength - 1, 1)) > 64)
            {
                txtEntrySection.Text = e.KeyChar.ToString();
                txtEntrySection.SelectionLength = 0;
                txtEntrySection.SelectionStart = txtEntrySection.TextLength;
                e.KeyChar = '\0';
                e.Handled = true;

                txtEntrySection.Focus();                       // Jump to next text box
            }
        }

        private void txtEntrySection_KeyPress(object sender, KeyPressEventArgs e)
        {
            StringFunctions.CapitalForce(e);
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        /// <summary>
        /// Shared key handling for the entry boxes: space (code 32) moves to the next field and
        /// Enter (code 13) logs the contact, each consuming the key. Because the key is cleared to
        /// '\0' after a space, the Enter check cannot also fire for the same key.
        /// </summary>
        private void ThisFormTxtEntryKeypressGeneric(object sender, KeyPressEventArgs e)     // Specialty for thsi form.
        {
            if (e.KeyChar == 32)                                                            // Space Bar to Tab
            {
                e.KeyChar = '\0';
                e.Handled = true;

                FormFunctions.TabToNextField(sender, e);                                    // Advance cursor to next approriate text box
            }
            if (e.KeyChar == 13)
            {
                e.KeyChar = '\0';
                e.Handled = true;

                LogTheContact();                      // In text boxes, logs the callsign.
            }
            // The small dialogue is hidden on a key press only when no CW is being sent from the
            // keyboard or buffer.
            if (!CW.keyboardSending && !CW.processingCWBuffer)
            {
                lblSmallDialogue.Visible = false;
            }
        }
        #endregion

    }
}
