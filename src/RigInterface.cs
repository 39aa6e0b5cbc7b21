/*
 * Polls a radio over a serial line with ';'-terminated text commands. OpenPort opens the port, or
 * the device as a plain file, and starts a background thread that asks for frequency and mode
 * every half second. RigChanged fires only when the parsed pair differs from the stored Frequency
 * and Mode. ClosePort stops that loop and closes the stream the thread shares.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ZalleDor
{
    public class RigInterface
    {
        public static string RigName = "None";
        public static string PortName = "/dev/ttyUSB0";
        public static int BaudRate = 9600;
        public string Frequency = "";                   // MHz, e.g. 14.025
        public string Mode = "";
        public event EventHandler RigChanged;

        private Stream stream;
        private bool polling;

        /// <summary>
        /// Any mode not listed, including an empty one, is counted as DIG, so "RTTY" gives "DIG".
        /// </summary>
        public static string PH_CWorDig(string mode)
        {
            switch (mode)
            {
                case "CW": return "CW";
                case "SSB": case "USB": case "LSB": case "AM": case "FM": case "PH": return "PH";
                default: return "DIG";
            }
        }

        #region Port

        public bool OpenPort()
        {
            try
            {
                try
                {
                    SerialPort port = new SerialPort(PortName, BaudRate);
                    // Without this timeout a silent radio would block ReadByte in Ask; with it the
                    // read throws and that poll round is skipped.
                    port.ReadTimeout = 1000;
                    port.Open();
                    stream = port.BaseStream;
                }
                catch (IOException)
                {
                    // Mono refuses a pseudo-terminal (it has no modem lines): use the device as a file
                    stream = new FileStream(ApplicationPath.LocalPath(PortName), FileMode.Open);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one in the file fallback, ends here: no poller starts and
                // the caller gets false.
                MessageBox.Show("Unable to open " + PortName + " for the " + RigName + " radio: " + ex.Message, "Radio");
                return false;
            }
            polling = true;
            Thread poller = new Thread(PollRig);
            poller.IsBackground = true;
            poller.Start();
            return true;
        }

        public void ClosePort()
        {
            // The poller checks this flag only at the top of each loop, so it may finish one more
            // round before it stops.
            polling = false;
            if (stream != null)
            {
                stream.Close();
                stream = null;
            }
        }

        #endregion

        #region CAT Polling

        private void PollRig()
        {
            while (polling)
            {
                try
                {
                    // FA; asks for the frequency and MD; for the mode; a read or parse error in
                    // either drops the whole round and keeps the previous values.
                    string frequency = ParseFrequency(Ask("FA;"));
                    string mode = ParseMode(Ask("MD;"));
                    if (frequency != Frequency || mode != Mode)
                    {
                        Frequency = frequency;
                        Mode = mode;
                        // Raised on the background poller thread, so handlers that touch controls
                        // have to marshal to the UI thread, as FormFunctions.SafeInvoke does.
                        RigChanged?.Invoke(this, EventArgs.Empty);
                    }
                }
                catch (Exception)
                {
                }
                Thread.Sleep(500);
            }
        }

        private string Ask(string command)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(command);
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
            string answer = "";
            int b;
            // Bytes are collected up to the ';' terminator, which is left out, or up to end of
            // stream (-1); "FA00014025000;" returns "FA00014025000".
            while ((b = stream.ReadByte()) != ';' && b != -1)
            {
                answer += (char)b;
            }
            return answer;
        }

        public static string ParseFrequency(string answer)
        {
            // Characters 2 to 12 are the frequency in Hz: "FA00014025000" gives 14025000, then
            // 14.025, printed with three to six decimals and always with a '.'.
            return (long.Parse(answer.Substring(2, 11)) / 1000000.0).ToString("0.000###", CultureInfo.InvariantCulture);
        }

        public static string ParseMode(string answer)
        {
            // The digit after "MD" indexes this table, so "MD2" gives "USB"; digits with an empty
            // entry give "", and a non-digit throws.
            return new string[] { "", "LSB", "USB", "CW", "FM", "AM", "RTTY", "CW", "", "RTTY" }[int.Parse(answer.Substring(2, 1))];
        }

        public static string ContestMode(string mode)
        {
            return mode == "CW" || mode == "RTTY" ? mode : "SSB";
        }

        #endregion
    }
}
