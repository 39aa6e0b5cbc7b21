using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;

namespace ZalleDor
{
    // STUB SKELETON: to be replaced by the E helper.
    public class NetworkBandAndChat
    {
        public static bool NetworkFunctionsEnabled = false;
        public static string ServerName = "";
        public static string thisClientName = Dns.GetHostName();
        public static int NetworkPort = 1101;
        public void StartService() { }
        public void SendFromServerToClients(string message) { }
        public void SendFromClientToServer(string message) { }
        public void StopService() { }
    }
    public static class NetworkLogging
    {
        public static bool TCPNetworkLogging = false;
        public static bool TCPNetworkClient = false;
        public static string CreateStringRecord(VariablesQSORecord record) { return ""; }
        public static VariablesQSORecord ParseStringRecord(string text) { return new VariablesQSORecord(); }
    }
    public class frmNetworkDisplay : Form { }
    public static class N3FJPTCP
    {
        public static int APIPort = 1100;
        public static void Initialize(Form1 form, List<Control> controls, Label lblDialogue, RigInterface rig) { }
        public static void Open() { }
        public static void Close() { }
        public static void UpdateAllTextboxChanges(object sender, EventArgs e) { }
    }
    public static class N3FJPAPIClient
    {
        public static void CloseClient() { }
    }
}
