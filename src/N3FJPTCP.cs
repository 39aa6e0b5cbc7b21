/*
 * Exposes the entry form over TCP through its own NetworkBandAndChat listener on APIPort.
 * Initialize must run before Open so that received lines have a form to reach. Each received line
 * is queued onto the UI thread and handled by DoCommand, which can set named controls, log the
 * contact, or broadcast the current band, mode and frequency to every connected client.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;

namespace ZalleDor
{
    public static class N3FJPTCP
    {
        public static int APIPort = 1100;

        private static Form1 form;
        private static List<Control> controls;
        private static Label lblDialogue;
        private static RigInterface rig;
        /// <summary>
        /// A separate instance, used only through Listen and Broadcast.
        /// </summary>
        private static NetworkBandAndChat api = new NetworkBandAndChat();

        public static void Initialize(Form1 f, List<Control> controlList, Label label, RigInterface r)
        {
            form = f;
            controls = controlList;
            lblDialogue = label;
            rig = r;
            // BeginInvoke queues the command without waiting, so the reading thread goes on at
            // once; the fromClient flag is ignored.
            api.MessageReceived += (command, fromClient) => form.BeginInvoke(new Action<string>(DoCommand), command);
        }

        public static void Open()
        {
            // Listen returns false when the port cannot be opened, and the reason is shown on the
            // label.
            if (!api.Listen(IPAddress.Any, APIPort))
            {
                lblDialogue.Text = "The N3FJP TCP API could not listen on port " + APIPort + ".";
            }
        }

        public static void Close()
        {
            api.StopService();
        }

        public static void UpdateAllTextboxChanges(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            // Sends the sender control's name and current text to every connected client.
            api.Broadcast("<CMD><UPDATE><CONTROL>" + control.Name + "</CONTROL><VALUE>" + control.Text + "</VALUE></CMD>");
        }

        private static void DoCommand(string command)
        {
            string value = NetworkLogging.ReadTag(command, "VALUE");
            foreach (Control control in controls)
                if (command.Contains("<UPDATE>") && control.Name.ToUpper() == NetworkLogging.ReadTag(command, "CONTROL").ToUpper()) control.Text = value;
            if (command.Contains("<ACTION>") && value == "ENTER") form.LogTheContact();
            if (command.Contains("<READBMF>"))
            {
                // The reply is broadcast to every client, not only to the one that asked.
                api.Broadcast("<CMD><READBMFRESPONSE><BAND>" + Variables.currentBand + "</BAND><MODE>" + Variables.currentMode + "</MODE><FREQ>" + form.Controls["txtEntryFrequency"].Text + "</FREQ></CMD>");
            }
        }
    }

    public static class N3FJPAPIClient
    {
        public static void CloseClient()
        {
            // Stops the same listener that N3FJPTCP opened.
            N3FJPTCP.Close();
        }
    }
}
