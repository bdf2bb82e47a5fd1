using System;
using System.Windows.Forms;

namespace SDK
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The form reads its settings and starts the recost itself once shown.
            Application.Run(new FrmSDK());
        }
    }
}
