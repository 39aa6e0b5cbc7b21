/*
 * Holds static flags for CW sending and the Winkey keyer, with methods that clear those flags.
 */
using System;

namespace ZalleDor
{
    public static class CW
    {
        public static bool processingCWBuffer = false;
        public static bool keyboardSending = false;
        public static bool RepeatOn = false;
        public static double RepeatDelay = 2.0;
        public static event EventHandler SendingComplete;

        public static void StopSendingNow()
        {
            processingCWBuffer = false;
            keyboardSending = false;
            RepeatOn = false;
            // The sender is null because the class is static; subscribers run synchronously on the
            // calling thread after the flags are cleared.
            SendingComplete?.Invoke(null, EventArgs.Empty);
        }
    }

    public static class Winkey
    {
        public static bool WinkeyOpen = false;
        public static int WKStatus = 0;

        public static void CloseWinkey()
        {
            WinkeyOpen = false;
        }
    }
}
