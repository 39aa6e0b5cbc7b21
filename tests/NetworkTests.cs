/*
 * Checks network logging: a record string survives a round trip, a server gives a client's add its
 * own primary key and answers a count check, and a client whose count differs from the server's
 * asks for the whole log. Incoming messages are fed to the form's private NetworkMessageReceived
 * by reflection, and outgoing ones are captured from MessageReceived events.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Xunit;

namespace ZalleDor.Tests
{
    [Collection("UI")]
    public class NetworkTests : IDisposable
    {
        /// <summary>
        /// Builds an ADD message from this host carrying a record with the given key and station
        /// "ME".
        /// </summary>
        static string Add(int key) => "<FROM>" + System.Net.Dns.GetHostName() + "</FROM><TRANSACTION>ADD</TRANSACTION><XMLDATA>" + NetworkLogging.CreateStringRecord(new VariablesQSORecord { fldPrimaryKey = key, fldStation = "ME" });

        static Form1 NewForm()
        {
            LogTheContactTests.NewSettingsFolder();
            // Resetting both counters makes the key the server assigns predictable, which is why
            // the reply is expected to carry 1 rather than the 9 sent.
            MainWorker.CCounter = MainWorker.LastLoadedPrimaryKeyNumberIncrement = 0;
            NetworkLogging.TCPNetworkLogging = true;
            return new Form1();
        }

        static void Handle(Form1 f, string m, bool c) => typeof(Form1).GetMethod("NetworkMessageReceived", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { m, c });

        /// <summary>
        /// Polls up to 300 times at 10 ms, about three seconds, and returns quietly if fewer than n
        /// messages have arrived; the asserts after it catch a timeout.
        /// </summary>
        static void Wait(List<string> h, int n) { for (int i = 0; i < 300 && h.Count < n; i++) Thread.Sleep(10); }

        /// <summary>
        /// Clears both network flags after each test so other classes run without network logging.
        /// </summary>
        public void Dispose() => NetworkLogging.TCPNetworkLogging = NetworkLogging.TCPNetworkClient = false;

        [Fact]
        public void RecordStringRoundTrip()
        {
            var r = NetworkLogging.ParseStringRecord(NetworkLogging.CreateStringRecord(new VariablesQSORecord { fldPrimaryKey = 7, fldPoints = 2.5, fldCall = "a\r\nb" }));
            Assert.Equal(7, r.fldPrimaryKey);
            Assert.Equal(2.5, r.fldPoints);
            // A line break inside a field comes back as two spaces, so field text cannot split the
            // record string.
            Assert.Equal("a  b", r.fldCall);
        }

        [Fact]
        public void ServerKeysClientAddAndAnswersCheck()
        {
            Form1 f = NewForm();
            var sent = new List<string>();
            f.NBaC.MessageReceived += (m, c) => sent.Add(m);
            Handle(f, Add(9), true);
            Assert.Equal(1, AccessDatabaseManager.CountRecords(MainWorker.userPathFile));
            // sent[0] answers the add; the answer to the check is read at index 2, so one other
            // message is sent in between.
            Assert.Contains("<fldPrimaryKey>1</", sent[0]);
            Handle(f, "<BOR><NTWK><CHECK>", true);
            Assert.Contains("<COUNT>1</", sent[2]);
        }

        [Fact]
        public void ClientAsksForLogAndKeepsServerAdd()
        {
            NetworkBandAndChat.ServerName = "localhost";
            NetworkBandAndChat.thisClientName = "ME";
            Form1 f = NewForm();
            var server = new NetworkBandAndChat();
            var heard = new List<string>();
            server.MessageReceived += (m, c) => heard.Add(m);
            server.StartService();
            NetworkLogging.TCPNetworkClient = true;
            f.NBaC.MessageReceived += (m, c) => heard.Add(m);
            f.NBaC.StartService();
            // Waits until the new connection has produced a first message before feeding replies.
            Wait(heard, 1);
            // The server reports one record while the client holds none, so the client asks for
            // everything with SENDALL; the server's add that arrives meanwhile is still kept as
            // the one local contact.
            Handle(f, "<TRANSACTION>CHECK</TRANSACTION><COUNT>1</COUNT>", false);
            Handle(f, Add(4), false);
            Assert.Single(QSOList.QSOlist);
            Assert.True(f.TCPEntryVerified);
            Wait(heard, 2);
            Assert.Equal("<BOR><NTWK><SENDALL>", heard[1]);
            server.StopService();
        }
    }
}
