using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;
        private static Font entryFont = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
        private static Font boldFont = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            mnuStartANewContestUsingTheCurrentDatabaseToolStripMenuItem = new ToolStripMenuItem("Start a New Contest with the &Current Database File", null);
            endToolStripMenuItem = new ToolStripMenuItem("E&xit", null, endToolStripMenuItem_Click);
            ToolStripMenuItem fileToolStripMenuItem = new ToolStripMenuItem("&File", null, mnuStartANewContestUsingTheCurrentDatabaseToolStripMenuItem, endToolStripMenuItem);
            cWToolStripMenuItem = new ToolStripMenuItem("CW", null, cWToolStripMenuItem_Click);
            phoneToolStripMenuItem = new ToolStripMenuItem("Phone", null, phoneToolStripMenuItem_Click);
            digitalToolStripMenuItem = new ToolStripMenuItem("Digital", null, digitalToolStripMenuItem_Click);
            ToolStripMenuItem rSTDefaultsToolStripMenuItem = new ToolStripMenuItem("RST Defaults", null, cWToolStripMenuItem, phoneToolStripMenuItem, digitalToolStripMenuItem);
            leapOverRSTFieldToolStripMenuItem = new ToolStripMenuItem("Leap over RST fields", null, leapOverRSTFieldToolStripMenuItem_Click);
            recordRSTToolStripMenuItem = new ToolStripMenuItem("Record RST", null, recordRSTToolStripMenuItem_Click);
            allowDuplicatesToolStripMenuItem = new ToolStripMenuItem("Allow duplicates", null, allowDuplicatesToolStripMenuItem_Click);
            listPreviousContactsToolStripMenuItem = new ToolStripMenuItem("List previous contacts of the call", null, listPreviousContactsToolStripMenuItem_Click);
            fillFieldsWhenTabbingFromCallToolStripMenuItem = new ToolStripMenuItem("Fill fields when tabbing from call", null, fillFieldsWhenTabbingFromCallToolStripMenuItem_Click);
            superCheckPartialToolStripMenuItem = new ToolStripMenuItem("Super Check Partial", null, superCheckPartialToolStripMenuItem_Click);
            qSOsHrRateThisPCOnlyToolStripMenuItem = new ToolStripMenuItem("QSOs/hr rate this PC only", null, qSOsHrRateThisPCOnlyToolStripMenuItem_Click);
            webUploadContestStatusToolStripMenuItem = new ToolStripMenuItem("Web upload contest status", null, webUploadContestStatusToolStripMenuItem_Click);
            widthsToolStripMenuItem = new ToolStripMenuItem("Widths", null, widthsToolStripMenuItem_Click);
            ToolStripMenuItem resetColumnToolStripMenuItem = new ToolStripMenuItem("Reset Column", null, widthsToolStripMenuItem);
            ToolStripMenuItem settingsToolStripMenuItem = new ToolStripMenuItem("&Settings", null,
                rSTDefaultsToolStripMenuItem, leapOverRSTFieldToolStripMenuItem, recordRSTToolStripMenuItem, allowDuplicatesToolStripMenuItem, listPreviousContactsToolStripMenuItem, fillFieldsWhenTabbingFromCallToolStripMenuItem, superCheckPartialToolStripMenuItem, qSOsHrRateThisPCOnlyToolStripMenuItem, webUploadContestStatusToolStripMenuItem, resetColumnToolStripMenuItem);
            mnuBand160 = new ToolStripMenuItem("160", null, mnuBand_Click);
            mnuBand80 = new ToolStripMenuItem("80", null, mnuBand_Click);
            mnuBand40 = new ToolStripMenuItem("40", null, mnuBand_Click);
            mnuBand20 = new ToolStripMenuItem("20", null, mnuBand_Click);
            mnuBand15 = new ToolStripMenuItem("15", null, mnuBand_Click);
            mnuBand10 = new ToolStripMenuItem("10", null, mnuBand_Click);
            ToolStripMenuItem bandToolStripMenuItem = new ToolStripMenuItem("&Band", null, mnuBand160, mnuBand80, mnuBand40, mnuBand20, mnuBand15, mnuBand10);
            mnuModeCW = new ToolStripMenuItem("CW", null, mnuMode_Click);
            mnuModeSSB = new ToolStripMenuItem("SSB", null, mnuMode_Click);
            mnuModeRTTY = new ToolStripMenuItem("RTTY", null, mnuMode_Click);
            ToolStripMenuItem modeToolStripMenuItem = new ToolStripMenuItem("&Mode", null, mnuModeCW, mnuModeSSB, mnuModeRTTY);
            jumpToNextSpotOnEntryDisableWhenRunningAFrequencyToolStripMenuItem = new ToolStripMenuItem("Jump to next spot on entry (disable when running a frequency)");
            spotOnEntryDisableWhenRunningAFrequencyToolStripMenuItem = new ToolStripMenuItem("Spot on entry (disable when running a frequency)");
            ToolStripMenuItem dXSpottingToolStripMenuItem = new ToolStripMenuItem("&DX Spotting", null,
                jumpToNextSpotOnEntryDisableWhenRunningAFrequencyToolStripMenuItem, spotOnEntryDisableWhenRunningAFrequencyToolStripMenuItem);
            statisticsToolStripMenuItem = new ToolStripMenuItem("Statistics", null, statisticsToolStripMenuItem_Click);
            graphToolStripMenuItem1 = new ToolStripMenuItem("Graph", null, graphToolStripMenuItem1_Click);
            countryListToolStripMenuItem = new ToolStripMenuItem("Country List", null, countryListToolStripMenuItem_Click);
            frequencyPrivilegesToolStripMenuItem = new ToolStripMenuItem("Frequency Privileges", null, frequencyPrivilegesToolStripMenuItem_Click);
            voiceNavigationToolStripMenuItem = new ToolStripMenuItem("Voice Navigation", null, voiceNavigationToolStripMenuItem_Click);
            ToolStripMenuItem viewToolStripMenuItem = new ToolStripMenuItem("&View", null,
                statisticsToolStripMenuItem, graphToolStripMenuItem1, countryListToolStripMenuItem, frequencyPrivilegesToolStripMenuItem, voiceNavigationToolStripMenuItem);
            aboutToolStripMenuItem = new ToolStripMenuItem("About", null, aboutToolStripMenuItem_Click);
            veiwOnlineHelpToolStripMenuItem = new ToolStripMenuItem("View online help", null, veiwOnlineHelpToolStripMenuItem_Click);
            donateToolStripMenuItem = new ToolStripMenuItem("Donate", null, donateToolStripMenuItem_Click);
            registerToolStripMenuItem = new ToolStripMenuItem("Register", null, registerToolStripMenuItem_Click);
            ToolStripMenuItem helpToolStripMenuItem = new ToolStripMenuItem("&Help", null,
                aboutToolStripMenuItem, veiwOnlineHelpToolStripMenuItem, donateToolStripMenuItem, registerToolStripMenuItem);
            totalOperatingTimeToolStripMenuItem = new ToolStripMenuItem("Total Operating Time: 00:00:00", null);
            menuStrip1.SuspendLayout();
            SuspendLayout();
            menuStrip1.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem, settingsToolStripMenuItem, bandToolStripMenuItem, modeToolStripMenuItem,
                dXSpottingToolStripMenuItem, viewToolStripMenuItem, helpToolStripMenuItem, totalOperatingTimeToolStripMenuItem });
            menuStrip1.ItemClicked += menuStrip1_ItemClicked;
            txtEntryCall.KeyPress += txtEntryCall_KeyPress;
            txtEntryRSTS.KeyPress += txtEntryRSTS_KeyPress;
            txtEntryRSTS.Enter += txtEntryRSTS_Enter;
            txtEntryRSTR.KeyPress += txtEntryRSTR_KeyPress;
            txtEntryRSTR.Enter += txtEntryRSTR_Enter;
            txtEntrySerialNoR.KeyPress += txtEntrySerialNoR_KeyPress;
            txtEntryMode.KeyPress += txtEntryMode_KeyPress;
            txtEntryCountryWorked.TextChanged += txtEntryCountryWorked_TextChanged;
            txtEntryContinent.KeyPress += txtEntryContinent_KeyPress;
            txtEntryPrefix.KeyPress += txtEntryPrefix_KeyPress;
            txtEntryPrefix.TextChanged += txtEntryPrefix_TextChanged;
            txtEntryPoints.KeyPress += txtEntryPoints_KeyPress;
            txtEntry1010.KeyPress += txtEntry1010_KeyPress;
            txtEntry1010.TextChanged += txtEntry1010_TextChanged;
            txtEntryARCI.KeyPress += txtEntryARCI_KeyPress;
            txtEntryBand.KeyPress += txtEntryBand_KeyPress;
            txtEntryCQZone.KeyPress += txtEntryCQZone_KeyPress;
            txtEntryCategory.KeyPress += txtEntryCategory_KeyPress;
            txtEntryCheck.KeyPress += txtEntryCheck_KeyPress;
            txtEntryClass.KeyPress += txtEntryClass_KeyPress;
            txtEntryClass.Leave += txtEntryClass_Leave;
            txtEntryComments.KeyPress += txtEntryComments_KeyPress;
            txtEntryCountyR.KeyPress += txtEntryCountyR_KeyPress;
            txtEntryFists.KeyPress += txtEntryFists_KeyPress;
            txtEntryFrequency.KeyPress += txtEntryFrequency_KeyPress;
            txtEntryGrid.KeyPress += txtEntryGrid_KeyPress;
            txtEntryIARUzone.KeyPress += txtEntryIARUzone_KeyPress;
            txtEntryIOTA.KeyPress += txtEntryIOTA_KeyPress;
            txtEntryITUz.KeyPress += txtEntryITUz_KeyPress;
            txtEntryLightHouse.KeyPress += txtEntryLightHouse_KeyPress;
            txtEntryNameR.KeyPress += txtEntryNameR_KeyPress;
            txtEntryOther1.KeyPress += txtEntryOther1_KeyPress;
            txtEntryOther2.KeyPress += txtEntryOther2_KeyPress;
            txtEntryOther3.KeyPress += txtEntryOther3_KeyPress;
            txtEntryOther4.KeyPress += txtEntryOther4_KeyPress;
            txtEntryOther5.KeyPress += txtEntryOther5_KeyPress;
            txtEntryOther6.KeyPress += txtEntryOther6_KeyPress;
            txtEntryOther7.KeyPress += txtEntryOther7_KeyPress;
            txtEntryOther8.KeyPress += txtEntryOther8_KeyPress;
            txtEntryPower.KeyPress += txtEntryPower_KeyPress;
            txtEntryPrecedence.KeyPress += txtEntryPrecedence_KeyPress;
            txtEntryPropMode.KeyPress += txtEntryPropMode_KeyPress;
            txtEntryQSLConfByR.KeyPress += txtEntryQSLConfByR_KeyPress;
            txtEntryQSLConfByS.KeyPress += txtEntryQSLConfByS_KeyPress;
            txtEntryQSLR.KeyPress += txtEntryQSLR_KeyPress;
            txtEntryQSLS.KeyPress += txtEntryQSLS_KeyPress;
            txtEntryQTHGroup.KeyPress += txtEntryQTHGroup_KeyPress;
            txtEntrySPC.KeyPress += txtEntrySPC_KeyPress;
            txtEntrySatName.KeyPress += txtEntrySatName_KeyPress;
            txtEntrySection.KeyPress += txtEntrySection_KeyPress;
            txtEntrySpcNum.KeyPress += txtEntrySpcNum_KeyPress;
            txtEntrySpcNum.TextChanged += txtEntrySpcNum_TextChanged;
            txtEntryState.KeyPress += txtEntryState_KeyPress;
            txtEntryState.TextChanged += txtEntryState_TextChanged;
            txtEntryTimeOff.KeyPress += txtEntryTimeOff_KeyPress;
            lblFormBearing.TextChanged += lblFormBearing_TextChanged;
            btnOpTime.Click += btnOpTime_Click;
            btnClear.Click += btnClear_Click;
            lbl160.Click += lbl160_Click;
            lbl80.Click += lbl80_Click;
            lbl40.Click += lbl40_Click;
            lbl20.Click += lbl20_Click;
            lbl15.Click += lbl15_Click;
            lbl10.Click += lbl10_Click;
            listView1.SelectedIndexChanged += listView1_SelectedIndexChanged;
            lvDXSpot.Click += lvDXSpot_Click;
            lvDXSpot.KeyPress += lvDXSpot_KeyPress;
            txtPrefix.KeyPress += txtPrefix_KeyPress;
            txtPrefix.KeyDown += txtPrefix_KeyDown;
            lstCountryWorked160.Click += lstCountryWorked160_Click;
            lstCountryWorked160.SelectedIndexChanged += lstCountryWorked_SelectedIndexChanged;
            fileTimer = new Timer(components) { Interval = 1000 };
            fileTimer.Tick += fileTimer_Tick;
            tmrOnStartAfterLoad = new Timer(components) { Interval = 1000 };
            tmrOnStartAfterLoad.Tick += tmrOnStartAfterLoad_Tick;
            tmrTCPCheckRequest = new Timer(components) { Interval = 5000 };
            tmrTCPCheckRequest.Tick += tmrTCPCheckRequest_Tick;
            tmrWinkeyStatus = new Timer(components);
            tmrWinkeyStatus.Tick += tmrWinkeyStatus_Tick;
            LooptimerDelay = new Timer(components);
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.DoWork += backgroundWorker1_DoWork;
            CancelButton = btnClear;
            ClientSize = new Size(1904, 1014);
            Controls.AddRange(new Control[] {
                lblNew, lblSmallDialogue, lvDXSpot, lstCountryWorked160, lblEntryCall, txtEntryCall, lblEntryRSTS, txtEntryRSTS,
                lblEntryRSTR, txtEntryRSTR, lblEntrySerialNoR, txtEntrySerialNoR, lblEntrySerialNoS, lblSerialNext, lblEntryMode,
                txtEntryMode, lblEntryCountryWorked, txtEntryCountryWorked, lblEntryContinent, txtEntryContinent, lblEntryPrefix,
                txtEntryPrefix, lblEntryPoints, txtEntryPoints, txtEntry1010, txtEntryARCI, txtEntryAge, txtEntryBand, txtEntryCQZone,
                txtEntryCategory, txtEntryCheck, txtEntryClass, txtEntryComments, txtEntryCountyR, txtEntryDate, txtEntryFists,
                txtEntryFrequency, txtEntryGrid, txtEntryIARUzone, txtEntryIOTA, txtEntryITUz, txtEntryLightHouse, txtEntryNameR,
                txtEntryOther1, txtEntryOther2, txtEntryOther3, txtEntryOther4, txtEntryOther5, txtEntryOther6, txtEntryOther7,
                txtEntryOther8, txtEntryPower, txtEntryPrecedence, txtEntryPropMode, txtEntryQSLConfByR, txtEntryQSLConfByS,
                txtEntryQSLR, txtEntryQSLS, txtEntryQTHGroup, txtEntrySPC, txtEntrySatName, txtEntrySection, txtEntrySpcNum,
                txtEntryState, txtEntryTimeOff, txtEntryTimeOn, lblBand, lblMode, lblTimeUTC, lblFormBearing, lblPossibleDuplicates,
                lblDialogue, btnOpTime, btnClear, lblScore, label10, lblScorePoints, label11, label12, lblRate, lbl160, lbl80, lbl40,
                lbl20, lbl15, lbl10, lblRecentContacts, listView1, lblDXList, txtPrefix, labelSectionBottom, menuStrip1 });
            Font = new Font("Microsoft Sans Serif", 9.75F);
            Location = new Point(0, 0);
            MainMenuStrip = menuStrip1;
            Name = "Form1";
            StartPosition = FormStartPosition.Manual;
            Text = "FENVIDEX's CQ WPX Contest Log 8.7.3";
            FormClosed += Form1_FormClosed;
            Load += Form1_Load;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private TextBox txtEntry1010 = new TextBox { Name = "txtEntry1010", Visible = false };
        private TextBox txtEntryARCI = new TextBox { Name = "txtEntryARCI", Visible = false };
        private TextBox txtEntryAge = new TextBox { Name = "txtEntryAge", Visible = false };
        private TextBox txtEntryBand = new TextBox { Name = "txtEntryBand", Visible = false };
        private TextBox txtEntryCQZone = new TextBox { Name = "txtEntryCQZone", Visible = false };
        private TextBox txtEntryCall = new TextBox { Font = entryFont, Location = new Point(10, 56), Name = "txtEntryCall", Size = new Size(230, 29), TabIndex = 0 };
        private TextBox txtEntryCategory = new TextBox { Name = "txtEntryCategory", Visible = false };
        private TextBox txtEntryCheck = new TextBox { Name = "txtEntryCheck", Visible = false };
        private TextBox txtEntryClass = new TextBox { Name = "txtEntryClass", Visible = false };
        private TextBox txtEntryComments = new TextBox { Name = "txtEntryComments", Visible = false };
        private TextBox txtEntryContinent = new TextBox { Font = entryFont, Location = new Point(1020, 56), Name = "txtEntryContinent", Size = new Size(80, 29), TabIndex = 6 };
        private TextBox txtEntryCountryWorked = new TextBox { Font = entryFont, Location = new Point(750, 56), Name = "txtEntryCountryWorked", Size = new Size(260, 29), TabIndex = 5 };
        private TextBox txtEntryCountyR = new TextBox { Name = "txtEntryCountyR", Visible = false };
        private TextBox txtEntryDate = new TextBox { Name = "txtEntryDate", Visible = false };
        private TextBox txtEntryFists = new TextBox { Name = "txtEntryFists", Visible = false };
        private TextBox txtEntryFrequency = new TextBox { Name = "txtEntryFrequency", Visible = false };
        private TextBox txtEntryGrid = new TextBox { Name = "txtEntryGrid", Visible = false };
        private TextBox txtEntryIARUzone = new TextBox { Name = "txtEntryIARUzone", Visible = false };
        private TextBox txtEntryIOTA = new TextBox { Name = "txtEntryIOTA", Visible = false };
        private TextBox txtEntryITUz = new TextBox { Name = "txtEntryITUz", Visible = false };
        private TextBox txtEntryLightHouse = new TextBox { Name = "txtEntryLightHouse", Visible = false };
        private TextBox txtEntryMode = new TextBox { Font = entryFont, Location = new Point(650, 56), Name = "txtEntryMode", Size = new Size(90, 29), TabIndex = 4 };
        private TextBox txtEntryNameR = new TextBox { Name = "txtEntryNameR", Visible = false };
        private TextBox txtEntryOther1 = new TextBox { Name = "txtEntryOther1", Visible = false };
        private TextBox txtEntryOther2 = new TextBox { Name = "txtEntryOther2", Visible = false };
        private TextBox txtEntryOther3 = new TextBox { Name = "txtEntryOther3", Visible = false };
        private TextBox txtEntryOther4 = new TextBox { Name = "txtEntryOther4", Visible = false };
        private TextBox txtEntryOther5 = new TextBox { Name = "txtEntryOther5", Visible = false };
        private TextBox txtEntryOther6 = new TextBox { Name = "txtEntryOther6", Visible = false };
        private TextBox txtEntryOther7 = new TextBox { Name = "txtEntryOther7", Visible = false };
        private TextBox txtEntryOther8 = new TextBox { Name = "txtEntryOther8", Visible = false };
        private TextBox txtEntryPoints = new TextBox { Font = entryFont, Location = new Point(1220, 56), Name = "txtEntryPoints", Size = new Size(80, 29), TabIndex = 8 };
        private TextBox txtEntryPower = new TextBox { Name = "txtEntryPower", Visible = false };
        private TextBox txtEntryPrecedence = new TextBox { Name = "txtEntryPrecedence", Visible = false };
        private TextBox txtEntryPrefix = new TextBox { Font = entryFont, Location = new Point(1110, 56), Name = "txtEntryPrefix", Size = new Size(100, 29), TabIndex = 7 };
        private TextBox txtEntryPropMode = new TextBox { Name = "txtEntryPropMode", Visible = false };
        private TextBox txtEntryQSLConfByR = new TextBox { Name = "txtEntryQSLConfByR", Visible = false };
        private TextBox txtEntryQSLConfByS = new TextBox { Name = "txtEntryQSLConfByS", Visible = false };
        private TextBox txtEntryQSLR = new TextBox { Name = "txtEntryQSLR", Visible = false };
        private TextBox txtEntryQSLS = new TextBox { Name = "txtEntryQSLS", Visible = false };
        private TextBox txtEntryQTHGroup = new TextBox { Name = "txtEntryQTHGroup", Visible = false };
        private TextBox txtEntryRSTR = new TextBox { Font = entryFont, Location = new Point(250, 56), Name = "txtEntryRSTR", Size = new Size(80, 29), TabIndex = 1 };
        private TextBox txtEntryRSTS = new TextBox { Font = entryFont, Location = new Point(340, 56), Name = "txtEntryRSTS", Size = new Size(80, 29), TabIndex = 2 };
        private TextBox txtEntrySPC = new TextBox { Name = "txtEntrySPC", Visible = false };
        private TextBox txtEntrySatName = new TextBox { Name = "txtEntrySatName", Visible = false };
        private TextBox txtEntrySection = new TextBox { Name = "txtEntrySection", Visible = false };
        private TextBox txtEntrySerialNoR = new TextBox { Font = entryFont, Location = new Point(430, 56), Name = "txtEntrySerialNoR", Size = new Size(100, 29), TabIndex = 3 };
        private TextBox txtEntrySpcNum = new TextBox { Name = "txtEntrySpcNum", Visible = false };
        private TextBox txtEntryState = new TextBox { Name = "txtEntryState", Visible = false };
        private TextBox txtEntryTimeOff = new TextBox { Name = "txtEntryTimeOff", Visible = false };
        private TextBox txtEntryTimeOn = new TextBox { Name = "txtEntryTimeOn", Visible = false };
        private TextBox txtPrefix = new TextBox { Location = new Point(1400, 415), Multiline = true, Name = "txtPrefix", ReadOnly = true, ScrollBars = ScrollBars.Vertical, Size = new Size(490, 563), TabIndex = 55 };
        private Label label10 = new Label { Font = boldFont, Location = new Point(1510, 66), Size = new Size(380, 30), Text = "QSOs: 0" };
        private Label label11 = new Label { Font = boldFont, Location = new Point(1510, 130), Size = new Size(380, 30), Text = "Prefixes: 0" };
        private Label label12 = new Label { Font = boldFont, Location = new Point(1510, 162), Size = new Size(380, 30), Text = "Score: 0" };
        private Label labelSectionBottom = new Label { Location = new Point(1400, 978), Size = new Size(490, 2) };
        private Label lbl10 = new Label { BorderStyle = BorderStyle.FixedSingle, Font = boldFont, Location = new Point(340, 340), Size = new Size(60, 30), Text = "10", TextAlign = ContentAlignment.MiddleCenter };
        private Label lbl15 = new Label { BorderStyle = BorderStyle.FixedSingle, Font = boldFont, Location = new Point(274, 340), Size = new Size(60, 30), Text = "15", TextAlign = ContentAlignment.MiddleCenter };
        private Label lbl160 = new Label { BorderStyle = BorderStyle.FixedSingle, Font = boldFont, Location = new Point(10, 340), Size = new Size(60, 30), Text = "160", TextAlign = ContentAlignment.MiddleCenter };
        private Label lbl20 = new Label { BorderStyle = BorderStyle.FixedSingle, Font = boldFont, Location = new Point(208, 340), Size = new Size(60, 30), Text = "20", TextAlign = ContentAlignment.MiddleCenter };
        private Label lbl40 = new Label { BorderStyle = BorderStyle.FixedSingle, Font = boldFont, Location = new Point(142, 340), Size = new Size(60, 30), Text = "40", TextAlign = ContentAlignment.MiddleCenter };
        private Label lbl80 = new Label { BorderStyle = BorderStyle.FixedSingle, Font = boldFont, Location = new Point(76, 340), Size = new Size(60, 30), Text = "80", TextAlign = ContentAlignment.MiddleCenter };
        private Label lblBand = new Label { Font = boldFont, Location = new Point(10, 95), Name = "lblBand", Size = new Size(150, 25), Text = "Band: 20" };
        private Label lblDXList = new Label { BackColor = Color.SteelBlue, Font = boldFont, ForeColor = Color.White, Location = new Point(1400, 385), Size = new Size(490, 30), Text = "Prefixes Worked = 0", TextAlign = ContentAlignment.MiddleLeft };
        private Label lblDialogue = new Label { BackColor = Color.FromArgb(0, 192, 192), BorderStyle = BorderStyle.Fixed3D, Font = new Font("Microsoft Sans Serif", 12F), Location = new Point(10, 128), Name = "lblDialogue", Size = new Size(1290, 160) };
        private Label lblEntryCall = new Label { Location = new Point(10, 34), Size = new Size(230, 20) };
        private Label lblFormBearing = new Label { Font = boldFont, Location = new Point(490, 95), Name = "lblFormBearing", Size = new Size(170, 25), Text = "Bearing:" };
        private Label lblMode = new Label { Font = boldFont, Location = new Point(170, 95), Name = "lblMode", Size = new Size(150, 25), Text = "Mode: SSB" };
        private Label lblNew = new Label { Font = boldFont, ForeColor = Color.Red, Location = new Point(670, 95), Size = new Size(150, 25), Text = "NEW PREFIX", Visible = false };
        private Label lblPossibleDuplicates = new Label { Font = boldFont, Location = new Point(830, 95), Size = new Size(470, 25) };
        private Label lblRecentContacts = new Label { BackColor = Color.SteelBlue, Font = boldFont, ForeColor = Color.White, Location = new Point(10, 385), Size = new Size(1380, 30), Text = "Recent Contacts", TextAlign = ContentAlignment.MiddleLeft };
        private Label lblScore = new Label { BackColor = Color.SteelBlue, Font = boldFont, ForeColor = Color.White, Location = new Point(1510, 34), Size = new Size(380, 30), Text = "Score", TextAlign = ContentAlignment.MiddleCenter };
        private Label lblScorePoints = new Label { Font = boldFont, Location = new Point(1510, 98), Size = new Size(380, 30), Text = "Points: 0" };
        private Label lblSerialNext = new Label { BorderStyle = BorderStyle.Fixed3D, Font = entryFont, Location = new Point(540, 56), Name = "lblSerialNext", Size = new Size(100, 29), Text = "1", TextAlign = ContentAlignment.MiddleCenter };
        private Label lblSmallDialogue = new Label { BackColor = Color.LightYellow, BorderStyle = BorderStyle.FixedSingle, Location = new Point(10, 294), Size = new Size(1290, 30), Visible = false };
        private Label lblTimeUTC = new Label { Font = boldFont, Location = new Point(330, 95), Size = new Size(150, 25), Text = "00:00:00" };
        private Label lblRate = new Label { Font = boldFont, Location = new Point(1510, 194), Size = new Size(380, 30), Text = "Rate: 0 / hr" };
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem allowDuplicatesToolStripMenuItem;
        private ToolStripMenuItem fillFieldsWhenTabbingFromCallToolStripMenuItem;
        private ToolStripMenuItem jumpToNextSpotOnEntryDisableWhenRunningAFrequencyToolStripMenuItem;
        private ToolStripMenuItem leapOverRSTFieldToolStripMenuItem;
        private ToolStripMenuItem listPreviousContactsToolStripMenuItem;
        private ToolStripMenuItem mnuBand10;
        private ToolStripMenuItem mnuBand15;
        private ToolStripMenuItem mnuBand160;
        private ToolStripMenuItem mnuBand20;
        private ToolStripMenuItem mnuBand40;
        private ToolStripMenuItem mnuBand80;
        private ToolStripMenuItem mnuModeCW;
        private ToolStripMenuItem mnuModeSSB;
        private ToolStripMenuItem mnuModeRTTY;
        private ToolStripMenuItem mnuStartANewContestUsingTheCurrentDatabaseToolStripMenuItem;
        private ToolStripMenuItem qSOsHrRateThisPCOnlyToolStripMenuItem;
        private ToolStripMenuItem recordRSTToolStripMenuItem;
        private ToolStripMenuItem spotOnEntryDisableWhenRunningAFrequencyToolStripMenuItem;
        private ToolStripMenuItem totalOperatingTimeToolStripMenuItem;
        private ToolStripMenuItem endToolStripMenuItem;
        private Timer fileTimer;
        private Timer tmrOnStartAfterLoad;
        private Timer tmrTCPCheckRequest;
        private Timer tmrWinkeyStatus;
        private Timer LooptimerDelay;
        private ListView listView1 = new ListView { AllowColumnReorder = true, FullRowSelect = true, Location = new Point(10, 420), Name = "listView1", Size = new Size(1380, 560), TabIndex = 53, View = View.Details };
        private ListView lvDXSpot = new ListView { FullRowSelect = true, Location = new Point(700, 420), Name = "lvDXSpot", Size = new Size(690, 560), TabIndex = 54, View = View.Details, Visible = false };
        private ListBox lstCountryWorked160 = new ListBox { Location = new Point(1400, 420), Size = new Size(120, 100), Sorted = true, TabIndex = 56, Visible = false };
        private Button btnOpTime = new Button { Location = new Point(1310, 128), Size = new Size(180, 45), TabIndex = 51, Text = "Start tracking op time" };
        private Button btnClear = new Button { Location = new Point(1310, 183), Size = new Size(180, 45), TabIndex = 52, Text = "Clear" };
        private MenuStrip menuStrip1 = new MenuStrip { Location = new Point(0, 0), Name = "menuStrip1", Size = new Size(1904, 24) };
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private Label lblEntryRSTS = new Label { Location = new Point(340, 34), Size = new Size(80, 20) };
        private Label lblEntryRSTR = new Label { Location = new Point(250, 34), Size = new Size(80, 20) };
        private Label lblEntrySerialNoR = new Label { Location = new Point(430, 34), Size = new Size(100, 20) };
        private Label lblEntrySerialNoS = new Label { Location = new Point(540, 34), Size = new Size(100, 20) };
        private Label lblEntryMode = new Label { Location = new Point(650, 34), Size = new Size(90, 20) };
        private Label lblEntryCountryWorked = new Label { Location = new Point(750, 34), Size = new Size(260, 20) };
        private Label lblEntryContinent = new Label { Location = new Point(1020, 34), Size = new Size(80, 20) };
        private Label lblEntryPrefix = new Label { Location = new Point(1110, 34), Size = new Size(100, 20) };
        private Label lblEntryPoints = new Label { Location = new Point(1220, 34), Size = new Size(80, 20) };
        private ToolStripMenuItem cWToolStripMenuItem;
        private ToolStripMenuItem phoneToolStripMenuItem;
        private ToolStripMenuItem digitalToolStripMenuItem;
        private ToolStripMenuItem superCheckPartialToolStripMenuItem;
        private ToolStripMenuItem webUploadContestStatusToolStripMenuItem;
        private ToolStripMenuItem widthsToolStripMenuItem;
        private ToolStripMenuItem statisticsToolStripMenuItem;
        private ToolStripMenuItem graphToolStripMenuItem1;
        private ToolStripMenuItem countryListToolStripMenuItem;
        private ToolStripMenuItem frequencyPrivilegesToolStripMenuItem;
        private ToolStripMenuItem voiceNavigationToolStripMenuItem;
        private ToolStripMenuItem veiwOnlineHelpToolStripMenuItem;
        private ToolStripMenuItem donateToolStripMenuItem;
        private ToolStripMenuItem registerToolStripMenuItem;
    }
}
