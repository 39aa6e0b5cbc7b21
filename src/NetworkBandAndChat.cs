/*
 * Exchanges UTF-8 text lines over TCP, acting either as a server that accepts many clients or as a
 * client of ServerName, with the role chosen by NetworkLogging.TCPNetworkClient. Each connection
 * is read on its own background thread, and every line received is raised through MessageReceived.
 * Broadcast writes to every connected client, while Send wraps band or chat data in a tagged
 * envelope and routes it by role. The static fields are shared settings, and each instance holds
 * its own sockets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ZalleDor
{
    public class NetworkBandAndChat
    {
        public static bool NetworkFunctionsEnabled = false;
        public static string ServerName = "";
        public static string thisClientName = Dns.GetHostName();
        public static int NetworkPort = 1101;

        public event Action<string, bool> MessageReceived;    // The message and whether it came from a client.

        private TcpListener listener;
        private TcpClient server;
        /// <summary>
        /// Records that a failed client connection switched TCPNetworkLogging off while it was on,
        /// so StopService can turn it back on.
        /// </summary>
        private bool alone = false;
        /// <summary>
        /// Locked on each access, because accept threads add to it while Broadcast removes from it.
        /// </summary>
        private List<TcpClient> clients = new List<TcpClient>();

        public void StartService()
        {
            if (NetworkLogging.TCPNetworkClient)
            {
                // The connection is made on a background thread, so StartService returns at once.
                Start(ConnectToServer);
            }
            else if (!Listen(IPAddress.Any, NetworkPort))
            {
                // A busy port is reported through the same event as received messages.
                MessageReceived?.Invoke("<BOR><NTWK><STATUS>Network port " + NetworkPort + " is in use.", false);
            }
        }

        public void StopService()
        {
            if (alone) NetworkLogging.TCPNetworkLogging = true;
            // Stopping the listener makes AcceptTcpClient throw and end AcceptClients, while
            // closing the sockets ends their reader threads.
            listener?.Stop();
            server?.Close();
            lock (clients) clients.ForEach(client => client.Close());
        }

        internal bool Listen(IPAddress address, int port)
        {
            // Each call replaces the listener field.
            listener = new TcpListener(address, port);
            try
            {
                listener.Start();
            }
            catch (SocketException) { return false; }
            Start(AcceptClients);
            return true;
        }

        private static void Start(ThreadStart work)
        {
            Thread thread = new Thread(work);
            // Background threads do not keep the process alive when the program exits.
            thread.IsBackground = true;
            thread.Start();
        }

        private void AcceptClients()
        {
            try
            {
                while (true)
                {
                    // Blocks until a client connects, then gives that client its own reader thread
                    // and waits for the next one.
                    TcpClient client = listener.AcceptTcpClient();
                    lock (clients) clients.Add(client);
                    Start(() => ReadMessages(client, true));
                }
            }
            catch (Exception) { }
        }

        private void ConnectToServer()
        {
            try
            {
                // The constructor resolves the name and connects synchronously, throwing
                // SocketException on failure.
                server = new TcpClient(ServerName, NetworkPort);
            }
            catch (SocketException)
            {
                alone = NetworkLogging.TCPNetworkLogging;   // Log here until the program closes.
                NetworkLogging.TCPNetworkLogging = false;
                MessageReceived?.Invoke("<BOR><NTWK><STATUS>Could not connect to " + ServerName + "; working alone.", false);
                return;
            }
            MessageReceived?.Invoke("<BOR><NTWK><STATUS>Connected to " + ServerName + ".", false);
            // Reads on this same thread until the server closes the connection.
            ReadMessages(server, false);
        }

        private void ReadMessages(TcpClient client, bool fromClient)
        {
            StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8);
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null) MessageReceived?.Invoke(line, fromClient);
            }
            catch (Exception) { }
            // A closed client stays in the clients list until a later Broadcast fails to write to
            // it.
            client.Close();
        }

        private static bool Write(TcpClient client, string message)
        {
            // The CRLF ending is what ReadLine on the other side splits on.
            byte[] data = Encoding.UTF8.GetBytes(message + "\r\n");
            try
            {
                client.GetStream().Write(data, 0, data.Length);
            }
            catch (Exception) { return false; }
            return true;
        }

        internal void Broadcast(string message)
        {
            // Clients whose write fails are removed, so with three clients and one gone, two
            // receive the message and the list shrinks to two.
            lock (clients) clients.RemoveAll(client => !Write(client, message));
        }

        public void SendFromServerToClients(string message)
        {
            Broadcast(message);
            // The server also raises its own message locally, flagged as not from a client.
            MessageReceived?.Invoke(message, false);
        }

        public void SendFromClientToServer(string message)
        {
            // Does nothing before a server connection exists, and a failed write is ignored.
            if (server != null) Write(server, message);
        }

        public void SendBand()
        {
            Send("BAND", "<BAND>" + Variables.currentBand + "</BAND><MODE>" + Variables.currentMode + "</MODE>");
        }

        public void SendChat(string text)
        {
            Send("CHAT", text);
        }

        private void Send(string transaction, string data)
        {
            // For a client named OP1, SendChat("hi") gives
            // <BOR><NTWK><FROM>OP1</FROM><TRANSACTION>CHAT</TRANSACTION><XMLDATA>hi</XMLDATA><EOR>.
            string message = "<BOR><NTWK><FROM>" + thisClientName + "</FROM><TRANSACTION>" + transaction + "</TRANSACTION><XMLDATA>" + data + "</XMLDATA><EOR>";
            // A client sends only to its server, while a server sends to all its clients and
            // raises the message locally.
            if (NetworkLogging.TCPNetworkClient) SendFromClientToServer(message);
            else SendFromServerToClients(message);
        }
    }
}
