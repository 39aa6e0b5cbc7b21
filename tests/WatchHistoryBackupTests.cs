/*
 * Checks helpers that read or write files in the settings folder: the LoTW user list, the history
 * file, close-time backups, and the score uploader's HTTP post and its error message. TempFolder
 * gives each test a fresh folder first.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static ZalleDor.WebContestStatusUploader;

namespace ZalleDor.Tests
{
    [Collection("UI")]
    public class WatchHistoryBackupTests
    {
        /// <summary>
        /// Ends with a forward slash so file names can be joined by plain concatenation.
        /// </summary>
        static string TempFolder() => LogTheContactTests.NewSettingsFolder() + "/";

        [Fact]
        public void LoTWUserIsFoundInTheCsv()
        {
            File.WriteAllText(TempFolder() + "lotw-user-activity.csv", "W1AW,2024\nK1ABC,2024");
            // Clears the private cached call list so CheckIfInList reads the CSV just written, not
            // a list from an earlier test.
            typeof(LoTWUsers).GetField("lotwCalls", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Assert.True(LoTWUsers.CheckIfInList("K1ABC"));
            Assert.False(LoTWUsers.CheckIfInList("N8BJQ"));
        }

        [Fact]
        public void HistoryMergesLogAndFile()
        {
            File.WriteAllText(TempFolder() + "History.txt", "W1AW,HIRAM,CT\nN8BJQ,OLD,OH\n");
            QSOList.QSOlist.Clear();
            QSOList.QSOlist.Add(new VariablesQSORecord { fldCall = "N8BJQ", fldNameR = "DAVE", fldState = "" });
            // For N8BJQ the log's name DAVE replaces the file's, while its empty state keeps OH
            // from the file; W1AW comes only from the file, and an unknown call gives null.
            HistoryFile.CreateHistoryFile();
            HistoryFile.OpenHistoryFile();
            Assert.Equal(new[] { "HIRAM", "CT" }, HistoryFile.FindCall("W1AW"));
            Assert.Equal(new[] { "DAVE", "OH" }, HistoryFile.FindCall("N8BJQ"));
            Assert.Null(HistoryFile.FindCall("K1ABC"));
        }

        [Fact]
        public void BackupCopyHasATimeStamp()
        {
            string folder = TempFolder();
            File.WriteAllText(folder + "CQWPX.db", "log");
            Backup.BackupOnClose();
            // Exactly one copy lands in a Backup subfolder, named with eight date digits and four
            // time digits.
            Assert.Matches(@"CQWPX_\d{8}_\d{4}\.db$", Assert.Single(Directory.GetFiles(folder + "Backup")));
        }

        [Fact]
        public async Task UploaderPostsTheScores()
        {
            // Port 0 lets the system pick a free port; the probe stops at once so HttpListener can
            // bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            UploadURL = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(UploadURL);
            listener.Start();
            Variables.userCall = "W1AW";
            LabelScore1 = LabelScore3 = "2";
            LabelScore2 = "4";
            LabelScore4 = "8";
            // UploadNow runs on another task because it waits for the response; after the type and
            // body are checked, closing the response lets it finish.
            Task upload = Task.Run(UploadNow);
            HttpListenerContext post = await listener.GetContextAsync();
            Assert.Equal("application/x-www-form-urlencoded", post.Request.ContentType);
            Assert.Equal("call=W1AW&qsos=2&points=4&prefixes=2&score=8", new StreamReader(post.Request.InputStream).ReadToEnd());
            post.Response.Close();
            await upload;
            listener.Stop();
            // Resets the folder and disposes every open form so the new Form1 is the one that
            // shows the message; a malformed URL then makes UploadNow report an error ending in
            // "address" instead of throwing.
            TempFolder();
            while (Application.OpenForms.Count > 0) Application.OpenForms[0].Dispose();
            Form1 form = new Form1();
            form.Show();
            UploadURL = "http://[x";
            UploadNow();
            Assert.EndsWith("address", form.Controls["lblDialogue"].Text);
            form.Dispose();
        }
    }
}
