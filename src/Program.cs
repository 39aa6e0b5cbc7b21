using System;
using System.Windows.Forms;

namespace ZalleDor
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainWorker.LoadSettings();
            Application.Run(new Form1());
        }
    }
}
