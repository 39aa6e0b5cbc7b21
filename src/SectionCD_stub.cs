using System.Windows.Forms;

namespace ZalleDor
{
    // STUB SKELETON: to be replaced by the C/D helper.
    public class TelnetWorker
    {
        public static string ClusterHost = "localhost";
        public static int ClusterPort = 7300;
        public static bool ClusterEnabled = false;
        public bool TelnetEnabled() { return ClusterEnabled; }
        public void StartDXSpottingFormInvisibly() { }
        public void OpenTelnet() { }
        public void CloseTelnet() { }
    }
    public static class ResizeDXSpotting
    {
        public static Form1 f;
        public static ListView c;
        public static void ResizeForDXSpotting() { }
    }
    public static class DXFiltering
    {
        public static bool JumpToNextDXSpotOnEntry = false;
    }
    public class RigInterface
    {
        public static string RigName = "None";
        public static string PortName = "/dev/ttyUSB0";
        public static int BaudRate = 9600;
        public static string PH_CWorDig(string mode)
        {
            switch (mode)
            {
                case "CW": return "CW";
                case "SSB": case "USB": case "LSB": case "AM": case "FM": case "PH": return "PH";
                default: return "DIG";
            }
        }
        public bool OpenPort() { return false; }
        public void ClosePort() { }
    }
}
