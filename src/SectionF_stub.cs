using System;
using System.Windows.Forms;

namespace ZalleDor
{
    // STUB SKELETON: to be replaced by the F helper.
    public static class HistoryFile
    {
        public static void OpenHistoryFile() { }
        public static void CreateHistoryFile() { }
        public static string[] FindCall(string call) { return null; }
    }
    public static class Backup
    {
        public static void StartBackupTimer() { }
        public static void StopBackupTimer() { }
        public static void BackupOnClose() { }
    }
    public static class CW
    {
        public static bool processingCWBuffer = false;
        public static bool keyboardSending = false;
        public static bool RepeatOn = false;
        public static double RepeatDelay = 2.0;
        public static event EventHandler SendingComplete;
        public static void StopSendingNow() { }
    }
    public static class Winkey
    {
        public static bool WinkeyOpen = false;
        public static int WKStatus = 0;
        public static void CloseWinkey() { }
    }
    public static class WebContestStatusUploader
    {
        public static string LabelScore1 = "", LabelScore2 = "", LabelScore3 = "", LabelScore4 = "";
        public static bool UploadEnabled = false;
        public static string UploadURL = "";
        public static int UploadMinutes = 5;
        public static void LoadPreferences() { }
    }
    public class frmWebContestUploaderOther : Form { }
}
