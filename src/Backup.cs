/*
 * Copies the log file into a Backup folder under the settings folder, either on a repeating timer
 * or when BackupOnClose is called directly. Both paths do nothing when the log file does not
 * exist. The timer callback runs on a thread-pool thread.
 */
using System;
using System.IO;
using System.Windows.Forms;
using static ZalleDor.ApplicationPath;

namespace ZalleDor
{
    public static class Backup
    {
        static System.Threading.Timer backupTimer;

        public static void StartBackupTimer()
        {
            if (!FileExists(MainWorker.userPathFile)) return;
            // Minutes become milliseconds, so a value of 5 gives 300000, and the first copy comes
            // one interval after start; a value of 0 makes the timer fire once at once and never
            // repeat.
            int interval = Variables.BackupMinutes * 60000;
            backupTimer = new System.Threading.Timer(state => BackupOnClose(), null, interval, interval);
        }

        public static void StopBackupTimer()
        {
            backupTimer?.Dispose();
        }

        public static void BackupOnClose()
        {
            if (!FileExists(MainWorker.userPathFile)) return;
            string logFile = LocalPath(MainWorker.userPathFile);
            string backupFolder = MainWorker.userPathSettings + "\\Backup";
            try
            {
                Directory.CreateDirectory(LocalPath(backupFolder));
                // The name carries a minute stamp, for example CQWPX_yyyyMMdd_HHmm.db, so two
                // copies made in the same minute overwrite each other.
                File.Copy(logFile, LocalPath(backupFolder + "\\" + Path.GetFileNameWithoutExtension(logFile) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmm") + Path.GetExtension(logFile)), true);
            }
            catch (Exception x)
            {
                // Failures are shown to the user instead of being thrown to the caller.
                MessageBox.Show(x.Message, "Error Backing Up Log File", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
