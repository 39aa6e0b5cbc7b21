/*
 * Handles events on the main logging form: per-field key filters for the QSO entry boxes, menu
 * commands that open dialogs or change logging options, band label clicks, multiplier list
 * rebuilding, RST default filling, and timer ticks for keyer repeat and network checks. The
 * entry-box KeyPress handlers first pass the key to ThisFormTxtEntryKeypressGeneric, and some then
 * apply their own capitalizing or digit filter to the same KeyPressEventArgs. Handlers that open
 * modal dialogs turn fileTimer off before ShowDialog and back on after it returns, while windows
 * opened with Show leave it running. Options live in the static Variables class, so the menu
 * toggles here change how the RST Enter handlers behave. Multiplier state is kept in
 * OtherMultiplierLists and copied into lstCountryWorked160, lblDXList and txtPrefix.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Media;
using System.Diagnostics;
using Ini;

namespace ZalleDor
{
    public partial class Form1 : Form
    {


        /// <summary>
        /// Fields with no rule of their own just forward to the generic handler, as here; fields
        /// with extra rules call it first, so their filter sees the key after the generic handling.
        /// </summary>
        private void txtEntryARCI_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryBand_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryCheck_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryComments_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryContinent_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryCountyR_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryCQZone_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryFists_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryFrequency_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryGrid_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryIARUzone_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryIOTA_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryITUz_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryLightHouse_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryMode_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryNameR_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

            // SelectionStart is the caret position, so only a key typed at the very start of the
            // name is capitalized; later characters are left as typed.
            if (((TextBox)sender).SelectionStart == 0)
            {
                ZalleDor.StringFunctions.CapitalForce(e);
            }

        }

        private void txtEntryOther1_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryOther2_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryOther3_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryOther4_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryOther5_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryOther6_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryOther7_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryOther8_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryPoints_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryPower_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

            // Runs after the generic handler on the same event args, so the digit filter acts on
            // whatever key that handler leaves in e.
            StringFunctions.NumberForce(e, false, false);

        }

        private void txtEntryPrecedence_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryPrefix_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);
            // Unlike the name field, every character of the prefix is forced to a capital,
            // whatever the caret position.
            ZalleDor.StringFunctions.CapitalForce(e);

        }

        private void txtEntryPropMode_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryQSLConfByR_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryQSLConfByS_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryQSLR_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryQSLS_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryQTHGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntryRSTR_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

            // The received report is capitalized at every position, the same as the sent report
            // below.
            ZalleDor.StringFunctions.CapitalForce(e);

        }

        private void txtEntryRSTS_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

            ZalleDor.StringFunctions.CapitalForce(e);

        }

        private void txtEntrySatName_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntrySerialNoR_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

            // If the generic handler left KeyChar at 0 (the same blanking that txtPrefix_KeyPress
            // uses to discard a key), the digit filter is skipped for that key.
            if (e.KeyChar != 0)
            {
                StringFunctions.NumberForce(e, false, true);
            }


        }



        private void txtEntrySPC_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }

        private void txtEntrySpcNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);

            // Caret positions 0, 1 and 2 are forced to capitals; from position 3 on, the key goes
            // to InStringKeyPressLookup with this box and the unique country name and counter
            // lists. Example: with "MA" typed the caret is at 2, so a third letter is capitalized,
            // and the fourth key goes to the lookup.
            if (((TextBox)sender).SelectionStart < 3)
            {
                ZalleDor.StringFunctions.CapitalForce(e);
            }
            else
            {
                ZalleDor.StringFunctions.InStringKeyPressLookup(e, txtEntrySpcNum, CountryList.countryNameUnique, CountryList.countryCounterUnique);
            }
        }


        private void txtEntry1010_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtEntry1010_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);
        }


        private void txtEntryState_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtEntryState_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }


        private void txtEntryTimeOff_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);

        }




        private void txtEntryCategory_KeyPress(object sender, KeyPressEventArgs e)
        {

            ThisFormTxtEntryKeypressGeneric(sender, e);
        }




        private void voiceNavigationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // fileTimer is stopped before the modal dialog and restarted after ShowDialog returns,
            // so its Tick does not run while the dialog is open; other modal dialogs in this file
            // use the same pattern.
            fileTimer.Enabled = false;

            frmVoiceNavigation newForm = new frmVoiceNavigation();
            newForm.ShowDialog();

            fileTimer.Enabled = true;

        }



        private void statisticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileTimer.Enabled = false;
            frmStatistics newForm = new frmStatistics();
            newForm.ShowDialog();
            fileTimer.Enabled = true;

        }

        private void frequencyPrivilegesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opened with Show, so it is modeless: fileTimer stays running and the main form
            // remains usable while it is open.
            frmFrequencyPrivileges newForm = new frmFrequencyPrivileges();
            newForm.Show();

        }



        private void txtEntryCountryWorked_TextChanged(object sender, EventArgs e)
        {

        }



        private void countryListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmCountryList newForm = new frmCountryList();
            newForm.Show();

        }

        private void graphToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmGraph newForm = new frmGraph();
            newForm.Show();

        }

        private void mapToolStripMenuItem1_Click(object sender, EventArgs e)
        {


        }

        private void registerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileTimer.Enabled = false;

            // Counts attempts across clicks. The counter is reset to 0 below once
            // userPasswordStatus equals "9.2"; otherwise it keeps growing and triggers the
            // shutdown check.
            SoftwareRegisterIterationCounter++;

            // With any status other than "9.2" the splash form opens at once. With "9.2" the user
            // must first answer Yes to the prompt, whose default button is No.
            if (Variables.userPasswordStatus != "9.2")
            {
                frmSplash newForm = new frmSplash();
                newForm.ShowDialog();
                // The title bar is refreshed after the dialog closes, so it shows whatever status
                // the splash form left behind.
                UpdateTitleBar();
            }
            else
            {
                DialogResult regResult;
                regResult = MessageBox.Show(
                    "This software is already registered.  If you would like to update the software for a new callsign, please click Yes.  Otherwise, click No.\r\n\r\n" +
                    "Proceeding will temporarily place this program in an unregistered status until you enter your new callsign and a new, valid password for the callsign you wish to register!\r\n\r\n" +
                    "Please be sure you have already received a NEW password for the callsign you wish to register from us before continuing.  Otherwise, you will revert to the 30 contact limit.\r\n\r\n" +
                    "Only click Yes if you are sure you wish to proceed!"
                    , "Software Already Registered!", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);

                if (regResult == DialogResult.Yes)
                {
                    frmSplash newForm = new frmSplash();
                    newForm.ShowDialog();
                    UpdateTitleBar();
                }
            }

            // Trace: the first click sets the counter to 1, the second to 2 and the third to 3. If
            // the status is still not "9.2" after the third, 3 > 2 holds and the program closes
            // via CloseForm1Routine, Dispose and Application.Exit.
            if ((SoftwareRegisterIterationCounter > 2) && Variables.userPasswordStatus != "9.2")
            {
                MessageBox.Show("There were too many invalid attempts.  Please restart this program to try again.", "Please Resart to Try Again", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                CloseForm1Routine();
                this.Dispose();
                System.Windows.Forms.Application.Exit();
            }

            if (Variables.userPasswordStatus == "9.2")
            {
                SoftwareRegisterIterationCounter = 0;
            }

            fileTimer.Enabled = true;

        }


        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void txtEntryClass_Leave(object sender, EventArgs e)
        {
            // A blank class field is skipped, so tabbing through it without typing does not run
            // CheckClass.
            if (txtEntryClass.TextLength > 0)
            {
                CheckClass();
            }
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void btnOpTime_Click(object sender, EventArgs e)
        {
            // Toggles TrackOperatingTime and relabels the button to name the action the next click
            // will take.
            if (TrackOperatingTime)
            {
                TrackOperatingTime = false;

                btnOpTime.Text = "Start tracking op time";
                // Guarded by Count > 0 because the last QSO is read at index Count - 1, which
                // would be -1 on an empty log. Its date and time are appended to whatever
                // lblDialogue already holds.
                if (QSOList.QSOlist.Count > 0)
                {
                    lblDialogue.Text = lblDialogue.Text + "Last QSO Logged:\r\n" + QSOList.QSOlist[QSOList.QSOlist.Count - 1].fldDateStr + "\r\n" + QSOList.QSOlist[QSOList.QSOlist.Count - 1].fldTimeOnStr;
                }
            }
            else
            {
                TrackOperatingTime = true;

                btnOpTime.Text = "Stop tracking op time";
                // Starting clears the dialogue label, so the text appended on the next stop begins
                // from empty.
                lblDialogue.Text = "";
            }
            // Focus returns to the call field after either branch.
            txtEntryCall.Focus();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MiscellaneousFunctions.DisplayHelpAbout();
        }

        private void veiwOnlineHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult openHelpResult;
            openHelpResult = MessageBox.Show(
                "If you are just getting started with ContestSoft's CQ WPX Contest Log and you need additional help, you'll find the online help resources useful, but please don’t begin there!" +
                "\r\n\r\nFirst, please enter some test contacts, try some of the settings and see what happens." +
                "\r\n\r\nAfter using ContestSoft's CQ WPX Contest Log for just a few minutes, I hope that you will find the basic features very easy and intuitive." +
                "\r\n\r\nThe best way to learn is by experience.  Once you get the feel of the software, you'll likely find that you won't need any additional help at all!" +
                "\r\n\r\n" +
                "To enter a contact, just type the data in the appropriate fields and press enter." +
                "\r\n\r\nYou can move from one field to the next by pressing space bar or tab." +
                "\r\n\r\nTo edit or delete a contact, just click on it and then click the appropriate command button that appears." +
                "\r\n\r\nTo clear all the fields at once, press Esc." +
                "\r\n\r\n" +
                "After the contest, to submit your entry, just click File > Write Cabrillo (Contest Submittal) from the menu options, complete the form that appears and e-mail the file that is created." +
                "\r\n\r\n" +
                "After experimenting, to clear your test data and start a new contest, click File > New." +
                "\r\n\r\nIf you would like to proceed to the online help page now for lots more details, please click Yes."
                , "Proceed To Online Help?  Much of what you need to know is right here!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // Only Yes opens the online help page; No just closes the prompt.
            if (openHelpResult == DialogResult.Yes)
            {
                MiscellaneousFunctions.OpenWebAddress("http://www.contestsoft.example/help");
            }
        }



        /// <summary>
        /// Rebuilds multiplier state and total points from the whole QSOList, so it must run after
        /// that list is loaded. TotalContactPoints is zeroed and the multiplier lists are cleared
        /// first, so calling it again recounts instead of adding on top.
        /// </summary>
        private void UpdateMultiplierListsOnLoad()
        {
            MainWorker.TotalContactPoints = 0;

            OtherMultiplierLists.ClearMultiplierLists();

            for (int i = 0; i < QSOList.QSOlist.Count; i++)
            {
                // Every prefix is filed under the "160" list key, the same key that
                // UpdateMultiplierListsSingle uses and the list that CheckForNewLabelDisplay
                // searches.
                OtherMultiplierLists.AddToList("160", QSOList.QSOlist[i].fldPrefix);

                // Running total: QSOs worth 1, 3 and 3 points leave TotalContactPoints at 7.
                MainWorker.TotalContactPoints = MainWorker.TotalContactPoints + QSOList.QSOlist[i].fldPoints;
            }

            //Refresh list with current contest updates
            OtherMultiplierLists.RefreshListboxForCurrentBand(this, lstCountryWorked160, "160");

            // The label count is taken from the list box after the refresh, not from QSOList, so
            // repeated prefixes are counted once only if the list box holds them once.
            FormFunctions.SetTextToControl(this, lblDXList, "Prefixes Worked = " + lstCountryWorked160.Items.Count.ToString());

            string prefixesWorkedText = "";
            // Builds the txtPrefix text by appending each item followed by two spaces. Items K1
            // and W2 give "K1  W2  ", with a trailing double space.
            foreach (string wd in lstCountryWorked160.Items)
            {
                prefixesWorkedText = prefixesWorkedText + wd + "  ";
            }

            FormFunctions.SetTextToControl(this, txtPrefix, prefixesWorkedText);
        }


        /// <summary>
        /// Single-QSO version of UpdateMultiplierListsOnLoad, for a newly logged contact. It adds
        /// only that prefix and refreshes the label and txtPrefix, and it leaves TotalContactPoints
        /// unchanged.
        /// </summary>
        private void UpdateMultiplierListsSingle(VariablesQSORecord qso)
        {
            OtherMultiplierLists.AddSingleToList("160", qso.fldPrefix, this, lstCountryWorked160);

            FormFunctions.SetTextToControl(this, lblDXList, "Prefixes Worked = " + lstCountryWorked160.Items.Count.ToString());

            string prefixesWorkedText = "";
            foreach (string wd in lstCountryWorked160.Items)
            {
                prefixesWorkedText = prefixesWorkedText + wd + "  ";
            }

            FormFunctions.SetTextToControl(this, txtPrefix, prefixesWorkedText);

        }




        private void cWToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileTimer.Enabled = false;

            // A working copy of the current default is passed by ref to InputBox.Display. The
            // stored default changes only if the returned text is non-empty, so an emptied box
            // keeps the previous value.
            string newRSTDefaultCW = Variables.RSTDefaultCW;

            SystemSounds.Beep.Play();

            InputBox.Display("CW RST Default?", "Please enter the RST default you would like to use for CW.", ref newRSTDefaultCW);

            if (newRSTDefaultCW.Length > 0)
            {
                Variables.RSTDefaultCW = newRSTDefaultCW;
            }

            fileTimer.Enabled = true;
        }

        private void phoneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileTimer.Enabled = false;

            // Same pattern as the CW default, applied to the phone report default.
            string newRSTDefaultPH = Variables.RSTDefaultPH;

            SystemSounds.Beep.Play();

            InputBox.Display("Phone RS Default?", "Please enter the RS default you would like to use for Phone.", ref newRSTDefaultPH);

            if (newRSTDefaultPH.Length > 0)
            {
                Variables.RSTDefaultPH = newRSTDefaultPH;
            }

            fileTimer.Enabled = true;
        }

        private void digitalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileTimer.Enabled = false;

            // Same pattern again, for the digital default.
            string newRSTDefaultDIG = Variables.RSTDefaultDIG;

            SystemSounds.Beep.Play();

            InputBox.Display("Digital RST Default?", "Please enter the RST default you would like to use for Digital.", ref newRSTDefaultDIG);

            if (newRSTDefaultDIG.Length > 0)
            {
                Variables.RSTDefaultDIG = newRSTDefaultDIG;
            }

            fileTimer.Enabled = true;
        }

        private void txtEntryRSTR_Enter(object sender, EventArgs e)
        {
            // SecondFieldEntry runs first, with the call field and dialogue labels, each time
            // focus arrives here, before any of the tab-skipping below.
            MainWorker.SecondFieldEntry(this,
                txtEntryCall, lblDialogue, lblPossibleDuplicates, lblSmallDialogue
            );

            // Focus tabs past this field when RST recording is off, or when the field already has
            // text and leap-over is on. Otherwise an empty field gets the default for the mode
            // class that RigInterface.PH_CWorDig returns for Variables.currentMode.
            if ((!Variables.RecordRST) || (txtEntryRSTR.Text.Length > 0 && Variables.LeapOverRSTFields))
            {
                SendKeys.Send("{tab}");
            }
            else
            {
                if (txtEntryRSTR.Text.Length == 0)
                {
                    // The three comparisons are independent. A class other than "CW", "PH" or
                    // "DIG" leaves the field empty. Once a default is filled in, leap-over sends a
                    // tab at once.
                    if (RigInterface.PH_CWorDig(Variables.currentMode) == "CW")
                    {
                        txtEntryRSTR.Text = Variables.RSTDefaultCW;
                    }
                    if (RigInterface.PH_CWorDig(Variables.currentMode) == "PH")
                    {
                        txtEntryRSTR.Text = Variables.RSTDefaultPH;
                    }
                    if (RigInterface.PH_CWorDig(Variables.currentMode) == "DIG")
                    {
                        txtEntryRSTR.Text = Variables.RSTDefaultDIG;
                    }
                    if (Variables.LeapOverRSTFields)
                    {
                        SendKeys.Send("{tab}");
                    }
                }

                // The sent report box is prefilled here from the same mode class. When focus later
                // reaches it, its own Enter handler sees text there and, with leap-over on, tabs
                // past it.
                if (txtEntryRSTS.TextLength == 0)
                {
                    if (RigInterface.PH_CWorDig(Variables.currentMode) == "CW")
                    {
                        txtEntryRSTS.Text = Variables.RSTDefaultCW;
                    }
                    if (RigInterface.PH_CWorDig(Variables.currentMode) == "PH")
                    {
                        txtEntryRSTS.Text = Variables.RSTDefaultPH;
                    }
                    if (RigInterface.PH_CWorDig(Variables.currentMode) == "DIG")
                    {
                        txtEntryRSTS.Text = Variables.RSTDefaultDIG;
                    }
                }

            }



        }



        private void txtEntryRSTS_Enter(object sender, EventArgs e)
        {
            // Mirrors the received-field logic. If recording is off, or text is present with
            // leap-over on, focus tabs on. An empty box gets the mode default and, with leap-over
            // on, is then skipped.
            if ((!Variables.RecordRST) || (txtEntryRSTS.Text.Length > 0 && Variables.LeapOverRSTFields))
            {
                SendKeys.Send("{tab}");
            }
            else
            {
                if (txtEntryRSTS.Text.Length == 0)
                {
                    if (RigInterface.PH_CWorDig(Variables.currentMode) == "CW")
                    {
                        txtEntryRSTS.Text = Variables.RSTDefaultCW;
                    }
                    if (RigInterface.PH_CWorDig(Variables.currentMode) == "PH")
                    {
                        txtEntryRSTS.Text = Variables.RSTDefaultPH;
                    }
                    if (RigInterface.PH_CWorDig(Variables.currentMode) == "DIG")
                    {
                        txtEntryRSTS.Text = Variables.RSTDefaultDIG;
                    }
                    if (Variables.LeapOverRSTFields)
                    {
                        SendKeys.Send("{tab}");
                    }
                }
            }
        }

        private void leapOverRSTFieldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu checkmark and Variables.LeapOverRSTFields are flipped together so they stay
            // in step.
            if (Variables.LeapOverRSTFields == true)
            {
                leapOverRSTFieldToolStripMenuItem.Checked = false;
                Variables.LeapOverRSTFields = false;
            }
            else
            {
                leapOverRSTFieldToolStripMenuItem.Checked = true;
                Variables.LeapOverRSTFields = true;
            }

        }

        private void recordRSTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Turning recording off also clears and disables leap-over, because the Enter handlers
            // tab past the RST fields anyway while RecordRST is false. Turning it back on
            // re-enables the leap-over item but leaves it unchecked.
            if (Variables.RecordRST == true)
            {
                Variables.RecordRST = false;
                recordRSTToolStripMenuItem.Checked = false;
                leapOverRSTFieldToolStripMenuItem.Checked = false;
                Variables.LeapOverRSTFields = false;
                leapOverRSTFieldToolStripMenuItem.Enabled = false;
            }
            else
            {
                Variables.RecordRST = true;
                recordRSTToolStripMenuItem.Checked = true;
                leapOverRSTFieldToolStripMenuItem.Enabled = true;
            }
        }



        private void lstCountryWorked_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtEntrySpcNum_TextChanged(object sender, EventArgs e)
        {
            // Trace: "M" has length 1, so State is cleared. "MA" is two characters and not an int,
            // so it goes through CheckIfStateOrProvince and is copied to State on a positive
            // result. "12" parses as an int and clears State. A two-letter text that fails the
            // lookup leaves State as it was.
            int number = 0;
            bool isInt = int.TryParse(txtEntrySpcNum.Text, out number);

            if ((txtEntrySpcNum.TextLength == 2) && (!isInt))
            {

                if (BandSectionStateLookup.CheckIfStateOrProvince(txtEntrySpcNum.Text, false) > 0)
                {
                    txtEntryState.Text = txtEntrySpcNum.Text;
                }



            }
            else
            {
                txtEntryState.Text = "";
            }
        }




        private void CheckForNewLabelDisplay()
        {
            // Hidden by default. It is shown only when a prefix is entered that FindStringExact
            // cannot find in lstCountryWorked160 (it returns -1 when absent), so an empty field or
            // an already worked prefix keeps it hidden.
            lblNew.Visible = false;

            if (txtEntryPrefix.TextLength > 0)
            {
                if (lstCountryWorked160.FindStringExact(txtEntryPrefix.Text) > -1)
                {
                    return;
                }

                lblNew.Visible = true;
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            EscReset();

        }

        private void tmrWinkeyStatus_Tick(object sender, System.EventArgs e)
        {
            try
            {
                // The interval is forced to 50 ms on each tick. The timer disables itself when
                // CW.RepeatOn is false. When Winkey.WKStatus is 0 it disables itself and starts
                // LooptimerDelay instead, with RepeatDelay times 1000 as the interval (2.5 gives
                // 2500).
                if (tmrWinkeyStatus.Interval != 50)
                {
                    tmrWinkeyStatus.Interval = 50;
                }
                if (CW.RepeatOn == false) //Ensure we did not stop the transmit
                {
                    tmrWinkeyStatus.Enabled = false;
                    return;
                }
                if (Winkey.WKStatus == 0)//Stop timer
                {
                    tmrWinkeyStatus.Enabled = false;
                    // A RepeatDelay of 0 gives an interval of 0, which the Windows Forms Timer
                    // rejects with an exception. The empty catch below swallows it after
                    // tmrWinkeyStatus is already disabled, so LooptimerDelay is not started.
                    LooptimerDelay.Interval = Convert.ToInt32((CW.RepeatDelay * 1000));
                    LooptimerDelay.Enabled = true;
                }
            }
            catch { }
        }




        private void ColorDXLabelHeadersForCurrentBand()
        {
            // Every header is first reset to lblRecentContacts's color, which clears the previous
            // highlight. The label matching Variables.currentBand then turns Crimson. A band value
            // outside these six leaves no header highlighted.
            lbl160.BackColor = lblRecentContacts.BackColor;
            lbl80.BackColor = lblRecentContacts.BackColor;
            lbl40.BackColor = lblRecentContacts.BackColor;
            lbl20.BackColor = lblRecentContacts.BackColor;
            lbl15.BackColor = lblRecentContacts.BackColor;
            lbl10.BackColor = lblRecentContacts.BackColor;

            if (Variables.currentBand == "160")
            {
                lbl160.BackColor = Color.Crimson;
            }
            if (Variables.currentBand == "80")
            {
                lbl80.BackColor = Color.Crimson;
            }
            if (Variables.currentBand == "40")
            {
                lbl40.BackColor = Color.Crimson;
            }
            if (Variables.currentBand == "20")
            {
                lbl20.BackColor = Color.Crimson;
            }
            if (Variables.currentBand == "15")
            {
                lbl15.BackColor = Color.Crimson;
            }
            if (Variables.currentBand == "10")
            {
                lbl10.BackColor = Color.Crimson;
            }
        }


        private void lbl160_Click(object sender, EventArgs e)
        {
            // Band labels act as band buttons: set the band, run mnuBandChangeActions, check the
            // matching menu item, then return focus to the call field. The other five label
            // handlers follow the same order.
            Variables.currentBand = "160";
            mnuBandChangeActions();
            FormFunctions.SetMenuItemSafe(this, mnuBand160, true);
            txtEntryCall.Focus();
        }

        private void lbl80_Click(object sender, EventArgs e)
        {
            Variables.currentBand = "80";
            mnuBandChangeActions();
            FormFunctions.SetMenuItemSafe(this, mnuBand80, true);
            txtEntryCall.Focus();
        }

        private void lbl40_Click(object sender, EventArgs e)
        {
            Variables.currentBand = "40";
            mnuBandChangeActions();
            FormFunctions.SetMenuItemSafe(this, mnuBand40, true);
            txtEntryCall.Focus();
        }

        private void lbl20_Click(object sender, EventArgs e)
        {
            Variables.currentBand = "20";
            mnuBandChangeActions();
            FormFunctions.SetMenuItemSafe(this, mnuBand20, true);
            txtEntryCall.Focus();
        }

        private void lbl15_Click(object sender, EventArgs e)
        {
            Variables.currentBand = "15";
            mnuBandChangeActions();
            FormFunctions.SetMenuItemSafe(this, mnuBand15, true);
            txtEntryCall.Focus();
        }

        private void lbl10_Click(object sender, EventArgs e)
        {
            Variables.currentBand = "10";
            mnuBandChangeActions();
            FormFunctions.SetMenuItemSafe(this, mnuBand10, true);
            txtEntryCall.Focus();
        }


        private void ProcessLstCountryClick(object sender)
        {
            // Shared by the six per-band worked lists; sender must be a ListBox or the cast
            // throws. When the list has items, its current Text is copied to txtEntryCountryWorked
            // and the selection is cleared so no entry stays highlighted. Focus returns to the
            // call field either way.
            ListBox currentLtb = (System.Windows.Forms.ListBox)sender;
            if (currentLtb.Items.Count > 0)
            {
                txtEntryCountryWorked.Text = currentLtb.Text;
                currentLtb.ClearSelected();
            }
            txtEntryCall.Focus();


        }


        private void lstCountryWorked160_Click(object sender, EventArgs e)
        {
            ProcessLstCountryClick(sender);
        }

        private void lstCountryWorked80_Click(object sender, EventArgs e)
        {
            ProcessLstCountryClick(sender);
        }

        private void lstCountryWorked40_Click(object sender, EventArgs e)
        {
            ProcessLstCountryClick(sender);
        }

        private void lstCountryWorked20_Click(object sender, EventArgs e)
        {
            ProcessLstCountryClick(sender);
        }

        private void lstCountryWorked15_Click(object sender, EventArgs e)
        {
            ProcessLstCountryClick(sender);
        }

        private void lstCountryWorked10_Click(object sender, EventArgs e)
        {
            ProcessLstCountryClick(sender);
        }


        private void txtEntryPrefix_TextChanged(object sender, EventArgs e)
        {
            // The "new" label is re-evaluated on every edit of the prefix field.
            CheckForNewLabelDisplay();
        }



        private void txtPrefix_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typed characters are discarded by blanking KeyChar and marking the event handled,
            // and KeyDown is marked handled as well. txtPrefix's text is set from code by the
            // multiplier update methods.
            e.KeyChar = (char)0;
            e.Handled = true;
        }

        private void txtPrefix_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }

        private void tmrTCPCheckRequest_Tick(object sender, EventArgs e)
        {

            // Only a TCP network client sends the periodic check request. With network logging
            // off, or on the server side, the tick does nothing.
            if ((!NetworkLogging.TCPNetworkLogging) || (!NetworkLogging.TCPNetworkClient))
            {
                return;
            }

            NBaC.SendFromClientToServer("<BOR><NTWK><CHECK>");
        }


        private void TellTCPClientsAboutFileChange()
        {
            // Server-side counterpart of the client check: only when network logging is on and
            // this instance is not a client does it broadcast a CHECK transaction. The message
            // carries thisClientName in FROM, MainWorker.CCounter in COUNT and
            // LastLoadedPrimaryKeyNumberIncrement in LAST.
            if ((NetworkLogging.TCPNetworkLogging) && (!NetworkLogging.TCPNetworkClient))
            {
                NBaC.SendFromServerToClients("<BOR><NTWK><FROM>" + NetworkBandAndChat.thisClientName + "</FROM><TRANSACTION>CHECK</TRANSACTION><XMLDATA><COUNT>" + MainWorker.CCounter.ToString() + "</COUNT><LAST>" + MainWorker.LastLoadedPrimaryKeyNumberIncrement.ToString() + "</LAST></XMLDATA><EOR>");
            }
        }


        private void donateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SystemSounds.Beep.Play();


            DialogResult donateResult;
            donateResult = MessageBox.Show(
                "In response to the often asked question, for which my family and I are extremely grateful..." +
                "\r\n\r\n'I know your upgrades are free, but I also realize how much time and effort coding enhancements and new programs takes and that your pricing policy doesn't fully reflect that. Can I send you something to show my appreciation for your continued efforts?'" +
                "\r\n\r\nYes, thanks so much, your continued support in any amount is very welcome and deeply appreciated!" +
                "\r\n\r\nPlease click Yes to easily donate on line, or send cash, a check or money order, payable to Sample Software Inc. to:" +
                "\r\n\r\nA. Sample Author\r\n100 Example Street\r\nSampletown, ST, 00000" +
                "\r\n\r\nThanks so much for your continued support!"
                , "Thanks so much for your continued support!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // Only Yes opens the donation page; No just closes the prompt.
            if (donateResult == DialogResult.Yes)
            {
                MiscellaneousFunctions.OpenWebAddress("http://www.contestsoft.example/donations.html");
            }
        }


        private void lvDXSpot_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) is treated as a click on the spot list. It is marked handled
            // before lvDXSpot_Click is called, and the KeyPressEventArgs is passed on as the
            // click's EventArgs.
            if (e.KeyChar == 13)
            {
                e.Handled = true;
                lvDXSpot_Click(sender, e);
            }
        }


        private void webUploadContestStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The uploader dialog is modal, so fileTimer is paused until it closes.
            fileTimer.Enabled = false;

            frmWebContestUploaderOther newForm = new frmWebContestUploaderOther();
            newForm.ShowDialog();

            fileTimer.Enabled = true;
        }

        private void qSOsHrRateThisPCOnlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checked is toggled by hand here rather than by the menu item. UpdateTimeLabels runs
            // after the flip, so it redraws the labels with the new setting.
            if (!qSOsHrRateThisPCOnlyToolStripMenuItem.Checked)
            {
                qSOsHrRateThisPCOnlyToolStripMenuItem.Checked = true;
            }
            else
            {
                qSOsHrRateThisPCOnlyToolStripMenuItem.Checked = false;
            }

            UpdateTimeLabels();
        }



        private void lblFormBearing_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The code takes everything after the first 9 characters, which is the length of
                // "Bearing: ", and Length > 8 keeps that Substring in range. Example: "Bearing:
                // 45" yields "45", which parses to 45.0 and is rewritten via
                // ConvertBearingToLetters. Setting the text fires this handler again, and the
                // rewriting stops only if the new tail does not parse as a double.
                if (Variables.BearingAsCompassPoint && lblFormBearing.Text.Length > 8)
                {
                    double tempBearing = 0.0;
                    if (double.TryParse(lblFormBearing.Text.Substring(9, lblFormBearing.Text.Length - 9), out tempBearing))
                    {
                        FormFunctions.SetTextToControl(this, lblFormBearing, "Bearing: " + MiscellaneousFunctions.ConvertBearingToLetters(tempBearing));
                    }
                }
            }
            catch
            { }
        }

        private void superCheckPartialToolStripMenuItem_Click(object sender, EventArgs e)
        {


            // The settings dialog is modal. After it closes, a separate results window opens only
            // if none is currently showing, SCP is enabled and separate-form display is selected.
            // Owner = this ties that window to the main form, and focus then returns to the call
            // field.
            frmSuperCPSettings newForm = new frmSuperCPSettings();
            newForm.ShowDialog();

            if (!SuperCheckPartial.currentlyShowingForm)
            {

                if (SuperCheckPartial.SCPEnabled)
                {
                    if (SuperCheckPartial.showResultsOnSeperateForm)
                    {
                        frmSCP newForm2 = new frmSCP(txtEntryCall);
                        newForm2.Owner = this;
                        newForm2.Show();
                        txtEntryCall.Focus();
                    }
                }
            }
        }

        private void widthsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult widthResetResult;

            // The default button is No (Button2), so pressing Enter on this prompt leaves the
            // widths unchanged.
            widthResetResult = MessageBox.Show("Are you sure that you want to reset your column widths to default?", "Are You Sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (widthResetResult == DialogResult.Yes)
            {
                // On Yes, NeedToSaveColumnWidth is cleared whether or not the width file exists.
                // The restart message appears only when the file was found and deleted.
                NeedToSaveColumnWidth = false;

                if (ApplicationPath.FileExists(MainWorker.userPathSettings + @"\MainListColumnWidth.xml"))
                {
                    ApplicationPath.DeleteFile(MainWorker.userPathSettings + @"\MainListColumnWidth.xml");
                    MessageBox.Show("Please close and restart this program to complete the default reset.", "Please Close and Restart", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }







    }
}
