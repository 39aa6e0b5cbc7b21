/*
 * Loads saved settings, then runs the main form until it is closed.
 */
using System;
using System.Windows.Forms;

namespace ZalleDor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            MainWorker.LoadSettings();
            Application.Run(new Form1());
        }
    }
}
