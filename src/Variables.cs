/*
 * Holds the program's global state as static fields: the title constants, station and contest
 * settings, entry options, window geometry, and form colors and fonts. Other code reads and writes
 * these fields directly; ReadCluster, for example, sends userCall to the cluster, and
 * ParseSpotLine uses userCountry for bearings.
 */
using System.Drawing;

namespace ZalleDor
{
    public static class Constants
    {
        public const string ProgramVersion = "8.7.3";
        /// <summary>
        /// Built at compile time from ProgramVersion and shown on the logo and registration
        /// windows.
        /// </summary>
        public const string FullTitle = "FENVIDEX's CQ WPX Contest Log " + ProgramVersion;
    }

    public static class Variables
    {
        #region Station and Contest

        public static string userCall = "";
        public static string userOperator = "";
        public static string userInitials = "";
        public static string userTransmitterID = "";
        public static string userContinent = "NA";
        public static string userCountry = "United States";
        public static string userPasswordStatus = "";               // Registration status: only frmSplash sets it, never read from the settings file.
        public static string RegistrationCall = "";

        public static string currentBand = "20";
        public static string currentMode = "SSB";
        public static string ModeForThisContest = "SSB";

        #endregion

        #region Entry Settings

        /// <summary>
        /// Default reports by mode: CW and digital use three digits, including tone, while phone
        /// uses two.
        /// </summary>
        public static string RSTDefaultCW = "599";
        public static string RSTDefaultPH = "59";
        public static string RSTDefaultDIG = "599";
        public static bool RecordRST = true;
        public static bool LeapOverRSTFields = false;
        public static bool ListPreviousMatchesOnCallTab = false;
        public static bool FillFieldsWhenTabbingFromCall = false;
        public static bool SpotStationsOnEntry = false;
        public static bool BearingAsCompassPoint = false;
        public static bool N3FJPTCPEnabled = false;
        public static int BackupMinutes = 15;
        public static double TotalOperatingTime = 0;                // Seconds

        #endregion

        #region Form Size, Colors and Fonts

        public static double userFormSize = 1.0;
        public static int FormLocationX = 0;
        public static int FormLocationY = 0;
        public static int FormWidth = 0;
        public static int FormHeight = 0;
        public static bool ResetFormWidthandHeight = false;

        /// <summary>
        /// These fields have no initializer here, so the colors start as Color.Empty and the fonts
        /// below start as null until something assigns them.
        /// </summary>
        public static Color FormColor;
        public static Color FormForeColor;
        public static Color LabelBackColor;
        public static Color LabelForeColor;
        public static Color ActiveTextBoxBackColor;
        public static Color TextBoxBackColor;
        public static Color TextBoxForeColor;

        public static Font MainListFont;
        public static Font DXListFont;
        public static Font FormFont;
        public static Font LabelFont;
        public static Font TextBoxFont;

        /// <summary>
        /// A second set of Font fields alongside the active ones, also null until assigned.
        /// </summary>
        public static Font RestoreTextBoxFont;
        public static Font RestoreFormFont;
        public static Font RestoreMainListFont;
        public static Font RestoreDXListFont;
        public static Font RestoreLabelFont;

        #endregion
    }
}
