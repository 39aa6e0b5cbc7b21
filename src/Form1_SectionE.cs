using System;
using System.Windows.Forms;

namespace ZalleDor
{
    public partial class Form1 : Form
    {
        #region Network Band, Chat and Logging

        private void SubscribeNetworkBandAndChat(NetworkBandAndChat n)
        {
            n.MessageReceived += NetworkMessageReceived;
            formNetworkDisplay.NBaC = n;
            formNetworkDisplay.Show();      // Mono maps the window again when ShowInTaskbar changes.
            formNetworkDisplay.Hide();
            if (NetworkBandAndChat.NetworkFunctionsEnabled || NetworkLogging.TCPNetworkLogging) n.StartService();
        }

        private void NetworkMessageReceived(string message, bool fromClient)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string, bool>(NetworkMessageReceived), message, fromClient);
                return;
            }
            string transaction = NetworkLogging.ReadTag(message, "TRANSACTION");
            bool server = !NetworkLogging.TCPNetworkClient;
            if (transaction == "ADD")
            {
                VariablesQSORecord record = NetworkLogging.ParseStringRecord(NetworkLogging.ReadTag(message, "XMLDATA"));
                if (fromClient) record.fldPrimaryKey = MainWorker.LastLoadedPrimaryKeyNumberIncrement + 1;
                if (!QSOList.QSOlist.Exists(qso => qso.fldPrimaryKey == record.fldPrimaryKey))
                {
                    SetFileTimerAPI(false);
                    QSOList.QSOlist.Add(record);
                    if (server) AccessDatabaseManager.InsertRecord(MainWorker.userPathFile, record);
                    UpdateMultiplierListsSingle(record);
                    MainWorker.UpdateScoreTotals(record);
                    UpdateScoreLabels();
                    ListCallsAPI();
                    SetFileTimerAPI(true);
                }
                if (fromClient)
                {
                    SendRecordToClients(NetworkLogging.ReadTag(message, "FROM"), record);
                    TellTCPClientsAboutFileChange();
                }
                else if (NetworkLogging.ReadTag(message, "FROM") == System.Net.Dns.GetHostName() && record.fldStation == NetworkBandAndChat.thisClientName)
                {
                    TCPEntryVerified = true;
                }
            }
            else if (transaction == "CHECK")
            {
                if (!server && NetworkLogging.ReadTag(message, "COUNT") != MainWorker.CCounter.ToString())
                {
                    NBaC.SendFromClientToServer("<BOR><NTWK><SENDALL>");
                }
            }
            else if (transaction != "")   // BAND or CHAT
            {
                if (fromClient)
                {
                    NBaC.SendFromServerToClients(message);
                }
                else
                {
                    formNetworkDisplay.ShowNetworkMessage(message);
                    formNetworkDisplay.Show();
                }
            }
            else if (message.Contains("<CHECK>"))
            {
                TellTCPClientsAboutFileChange();
            }
            else if (message.Contains("<SENDALL>"))
            {
                foreach (VariablesQSORecord qso in QSOList.QSOlist) SendRecordToClients(qso.fldComputerName, qso);
            }
            else
            {
                lblDialogue.Text = NetworkLogging.ReadTag(message, "STATUS");
            }
        }

        private void SendRecordToClients(string from, VariablesQSORecord record)
        {
            NBaC.SendFromServerToClients("<BOR><NTWK><FROM>" + from + "</FROM><TRANSACTION>ADD</TRANSACTION><XMLDATA>" + NetworkLogging.CreateStringRecord(record) + "</XMLDATA><EOR>");
        }

        #endregion
    }
}
