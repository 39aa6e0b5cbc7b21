/*
 * Drives the main form through its private handlers by reflection to check contact entry end to
 * end: call lookup, logging, scoring, refusing duplicates and empty calls, and reloading the log
 * after the form closes. The helpers act on static state in MainWorker and QSOList, so each test
 * first points the settings at a fresh temp folder. The assembly attribute turns off parallel runs
 * so no two tests share that state at once.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalleDor.Tests
{
    [Collection("UI")]
    public class LogTheContactTests
    {
        /// <summary>
        /// Gives each test its own settings folder and log file path and empties the in-memory
        /// list, so no contacts carry over from earlier tests; the path is joined with a backslash,
        /// as on Windows.
        /// </summary>
        internal static string NewSettingsFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "cqwpx-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            MainWorker.userPathSettings = folder;
            MainWorker.userPathFile = folder + "\\CQWPX.db";
            QSOList.QSOlist.Clear();
            return folder;
        }

        /// <summary>
        /// Reads a private instance field of Form1 by name; with a wrong name GetField returns null
        /// and the call throws.
        /// </summary>
        internal static T Field<T>(Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Calls the private handler named after the text box plus "_KeyPress", passing that box as
        /// sender, as if the key had been typed into it.
        /// </summary>
        internal static void Press(Form1 form, string textBox, char key)
        {
            typeof(Form1).GetMethod(textBox + "_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { Field<TextBox>(form, textBox), new KeyPressEventArgs(key) });
        }

        private static void LookUp(Form1 form, string call)
        {
            Field<TextBox>(form, "txtEntryCall").Text = call;
            // Entering the received-report box is what runs the lookup, so setting the call text
            // alone would not fill the other fields.
            typeof(Form1).GetMethod("txtEntryRSTR_Enter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>
        /// Looks up lookedUp, or call when it is null, then puts call back before pressing Enter in
        /// the serial box, so a test can log one call with another call's looked-up data. It then
        /// pumps messages until backgroundWorker1 is idle, so the asserts see the saved contact.
        /// </summary>
        private static void Log(Form1 form, string call, string lookedUp = null)
        {
            LookUp(form, lookedUp ?? call);
            Field<TextBox>(form, "txtEntryCall").Text = call;
            Field<TextBox>(form, "txtEntrySerialNoR").Text = "001";
            Press(form, "txtEntrySerialNoR", '\r');
            while (Field<System.ComponentModel.BackgroundWorker>(form, "backgroundWorker1").IsBusy)
            {
                Application.DoEvents();
            }
        }

        [Fact]
        public void LoggedContactsAreScoredRefusedAsDupesAndComeBackFromTheLogFile()
        {
            NewSettingsFolder();
            // Closes any connection left by an earlier test so the new form opens the log file in
            // this folder.
            AccessDatabaseManager.CloseMDBConnection();
            Variables.currentBand = "20";
            Form1 form = new Form1();
            form.Show();
            ListView list = Field<ListView>(form, "listView1");

            Field<TextBox>(form, "txtEntryMode").Text = "c";
            Log(form, "W1AW");
            // The newest contact is row 0, and the checks read subitems by fixed index, so
            // reordering the list view columns changes what they compare.
            Assert.Equal(new[] { "W1AW", "W1", "United States", "1", "59" }, new[] { list.Items[0].SubItems[4].Text, list.Items[0].SubItems[45].Text, list.Items[0].SubItems[13].Text, list.Items[0].SubItems[42].Text, list.Items[0].SubItems[52].Text });
            Assert.Equal("Prefixes Worked = 1", Field<Label>(form, "lblDXList").Text);

            // The prefix column reads DL1 although JA2BBB was looked up, so the prefix comes from
            // the logged call.
            Log(form, "DL1ABC", "JA2BBB");
            Assert.Equal("DL1", list.Items[0].SubItems[45].Text);
            Assert.Equal("Score: 8", Field<Label>(form, "label12").Text);
            Assert.Equal("3", Field<Label>(form, "lblSerialNext").Text);

            Field<TextBox>(form, "txtEntryMode").Text = "c";
            // W1AW again on the same band and mode is refused with a message, as is an empty call,
            // leaving just two rows.
            Log(form, "W1AW");
            Assert.Contains("duplicate", Field<Label>(form, "lblDialogue").Text);
            Field<TextBox>(form, "txtEntryCall").Text = "";
            Press(form, "txtEntryCall", '\r');
            Assert.Contains("callsign", Field<Label>(form, "lblDialogue").Text);
            Assert.Equal(2, list.Items.Count);

            form.Close();

            // A fresh form reads the log file back and shows the same rows and score as before
            // closing.
            form = new Form1();
            form.Show();
            Assert.Equal(2, Field<ListView>(form, "listView1").Items.Count);
            Assert.Equal("Score: 8", Field<Label>(form, "label12").Text);
            form.Close();
        }

        [Fact]
        public void NewPrefixMarkShowsOnlyForUnworkedPrefixes()
        {
            NewSettingsFolder();
            Form1 form = new Form1();
            form.Show();
            // K100AW shares leading characters with K1ABC but not its prefix, so the new-prefix
            // mark still shows for K1ABC and hides only once K1ABC itself is logged.
            Log(form, "K100AW");
            LookUp(form, "K1ABC");
            Assert.True(Field<Label>(form, "lblNew").Visible);
            Log(form, "K1ABC");
            Assert.False(Field<Label>(form, "lblNew").Visible);
            form.Close();
        }
    }
}
