using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalleDor
{
    // STUB SKELETON: core, being written.
    public partial class Form1 : Form
    {
        public Form1() { InitializeComponent(); }
        private bool LoadingForm1 = true;
        private bool accessingDatabase = false;
        private string LastEnteredCall = "";
        private bool PostContestMode = false;
        public bool TCPEntryVerified = false;
        private bool TrackOperatingTime = false;
        private bool NeedToSaveColumnOrder = false;
        private bool NeedToSaveColumnWidth = false;
        private int SoftwareRegisterIterationCounter = 0;
        public RigInterface RFI = new RigInterface();
        public NetworkBandAndChat NBaC = new NetworkBandAndChat();
        public frmNetworkDisplay formNetworkDisplay = new frmNetworkDisplay();

        private void LoadColumnWidth() { }
        private void LoadColumnOrder() { }
        private void SaveColumnWidth() { }
        private void SaveColumnOrder() { }
        private void AssignColors(bool b) { }
        private void UpdateCustomizedColorsAndFonts() { }
        private void ResizeCleanup() { }
        private void mnuBandCheckOnStartup() { }
        private void mnuModeCheckOnStartup() { }
        private void mnuBandChangeActions() { }
        private void AssignLabelsAndEventsOnLoad() { }
        private void PopulaterMasterSectionList() { }
        private void SetToolTips() { }
        private void UpdateClocks() { }
        private void UpdateTotalOperatingTime() { }
        private void UpdateTimeLabels() { }
        private void PopulateExchangeLabels() { }
        private void ColorSectionsWorkedOnLoad() { }
        public void UpdateScoreLabels() { }
        private bool PreLogCheck() { return false; }
        private void EscReset() { }
        private void CheckClass() { }
        private void endToolStripMenuItem_Click(object sender, EventArgs e) { Close(); }
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e) { }
        private void tmrOnStartAfterLoad_Tick(object sender, EventArgs e) { }
        private void fileTimer_Tick(object sender, EventArgs e) { }

        private void mnuBand_Click(object sender, EventArgs e) { }
        private void mnuMode_Click(object sender, EventArgs e) { }
    }
}
