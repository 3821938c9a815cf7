using System;
using System.Windows.Forms;

namespace Rebut_MK2018_v1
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
            // Constructing MainForm reads Options.cfg, so a missing or unreadable file ends the
            // program here.
            Application.Run(new MainForm());
        }
    }
}
