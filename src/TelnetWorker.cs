/*
 * Connects to a DX cluster over TCP on a background thread and turns the text it sends into rows
 * of the spot list view. OpenTelnet creates the TcpClient and hands it to ReadCluster, which
 * connects, answers a login prompt with the user's call, and parses each line with ParseSpotLine.
 * Parsed rows reach the UI thread through Invoke on ResizeDXSpotting.f and go to the top of
 * ResizeDXSpotting.c, so both statics must be set before connecting.
 */
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace ZalleDor
{
    public class TelnetWorker
    {
        public static string ClusterHost = "localhost";
        public static int ClusterPort = 7300;
        public static bool ClusterEnabled = false;
        /// <summary>
        /// Set by OpenTelnet and cleared by CloseTelnet. Closing it makes the blocking read in
        /// ReadCluster fail, which ends the reader thread.
        /// </summary>
        private TcpClient client;
        /// <summary>
        /// Shared by all instances and never reset, so spot numbers keep rising across reconnects.
        /// </summary>
        private static int spotCount = 0;

        public bool TelnetEnabled()
        {
            return ClusterEnabled;
        }

        /// <summary>
        /// Creates no form. It only connects, and only when ClusterEnabled is set.
        /// </summary>
        public void StartDXSpottingFormInvisibly()
        {
            if (ClusterEnabled)
            {
                OpenTelnet();
            }
        }

        #region Open / Close

        /// <summary>
        /// A background thread does not keep the process alive. The client is passed as the thread
        /// argument, so the thread keeps using it even after the field is replaced.
        /// </summary>
        public void OpenTelnet()
        {
            client = new TcpClient();
            Thread reader = new Thread(ReadCluster);
            reader.IsBackground = true;
            reader.Start(client);
        }

        public void CloseTelnet()
        {
            if (client != null)
            {
                client.Close();
                client = null;
            }
        }

        #endregion

        #region Reading Spots

        private void ReadCluster(object tcp)
        {
            byte[] buffer = new byte[4096];
            // Text builds up across reads, so a line split between two packets is parsed only once
            // its line feed arrives.
            string text = "";
            int count;
            try
            {
                ((TcpClient)tcp).Connect(ClusterHost, ClusterPort);
                NetworkStream stream = ((TcpClient)tcp).GetStream();
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    text += Encoding.ASCII.GetString(buffer, 0, count);
                    // After the call is sent the buffer is cleared, so the same prompt is not
                    // answered twice.
                    if (text.TrimEnd().EndsWith("login:"))
                    {
                        byte[] call = Encoding.ASCII.GetBytes(Variables.userCall + "\r\n");
                        stream.Write(call, 0, call.Length);
                        text = "";
                    }
                    int end;
                    // Each complete line is taken out of the buffer whether or not it parses, and
                    // a partial line stays for the next read. A trailing \r stays in the line,
                    // which the regex tolerates because it is anchored only at the start.
                    while ((end = text.IndexOf('\n')) >= 0)
                    {
                        ListViewItem spot = ParseSpotLine(text.Substring(0, end));
                        text = text.Substring(end + 1);
                        if (spot != null)
                        {
                            // Invoke waits until the UI thread has inserted the row, so rows
                            // appear in arrival order with the newest on top.
                            ResizeDXSpotting.f.Invoke((MethodInvoker)delegate { ResizeDXSpotting.c.Items.Insert(0, spot); });
                        }
                    }
                }
            }
            catch (SocketException)
            {
                // Connect failures throw SocketException and are shown in lblDialogue. Any other
                // exception, including one caused by CloseTelnet, ends the thread silently.
                FormFunctions.SetTextToControl(ResizeDXSpotting.f, ResizeDXSpotting.f.Controls["lblDialogue"], "Unable to connect to the DX cluster at " + ClusterHost + ":" + ClusterPort + ".");
            }
            catch (Exception)
            {
                // connection closed
            }
        }

        /// <summary>
        /// Expects lines like "DX de K1ABC:  14025.0  W1AW  CQ  1234Z". Group 1 is the frequency
        /// 14025.0, group 2 the call W1AW, group 3 the comment CQ and group 4 the time 1234Z. Any
        /// other line returns null.
        /// </summary>
        public static ListViewItem ParseSpotLine(string line)
        {
            Match m = Regex.Match(line, @"^DX de [^:]*:\s+(\d+\.?\d*)\s+(\S+)\s+(.*?)\s*(\d{4}Z)");
            if (!m.Success)
            {
                return null;
            }
            string call = m.Groups[2].Value.ToUpper();
            string prefix = CountryList.WPXPrefix(call);
            string status = WatchList.SearchWatchList(call);
            // A watch list status takes priority. Otherwise the status is "Worked" if the call is
            // already logged, "NEW" if no logged QSO has its prefix, and blank if neither applies.
            if (status == "")
            {
                if (QSOList.QSOlist.Exists(q => q.fldCall == call))
                {
                    status = "Worked";
                }
                else if (!QSOList.QSOlist.Exists(q => q.fldPrefix == prefix))
                {
                    status = "NEW";
                }
            }
            string qth = "", continent = "", bearing = "", distance = "";
            CountryRecord to = CountryList.LookupCall(call);
            CountryRecord from = CountryList.FindCountry(Variables.userCountry);
            // An unknown call leaves country, continent, bearing and distance blank. Bearing and
            // distance also need the user's own country to be found.
            if (to != null)
            {
                qth = to.Name;
                continent = to.Continent;
                if (from != null)
                {
                    bearing = CountryList.Bearing(from.Latitude, from.Longitude, to.Latitude, to.Longitude).ToString("0");
                    distance = CountryList.Distance(from.Latitude, from.Longitude, to.Latitude, to.Longitude).ToString("0");
                }
            }
            spotCount++;
            // Columns in order: number, call, frequency, country, status, comment, prefix, time,
            // continent, bearing, distance.
            return new ListViewItem(new string[] { spotCount.ToString(), call, m.Groups[1].Value, qth, status, m.Groups[3].Value, prefix, m.Groups[4].Value, continent, bearing, distance });
        }

        #endregion
    }

    public static class ResizeDXSpotting
    {
        public static Form1 f;
        public static ListView c;

        /// <summary>
        /// Halves the log list and places the spot list 6 pixels to its right at the same height.
        /// Example: an 800-pixel log becomes 400 and the spot list 394. A second call halves the
        /// log again.
        /// </summary>
        public static void ResizeForDXSpotting()
        {
            Control log = f.Controls["listView1"];
            log.Width = log.Width / 2;
            c.Bounds = new Rectangle(log.Right + 6, log.Top, log.Width - 6, log.Height);
            c.Visible = true;
        }
    }

    public static class DXFiltering
    {
        public static bool JumpToNextDXSpotOnEntry = false;
    }
}
