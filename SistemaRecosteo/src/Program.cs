using System;
using System.Windows.Forms;

namespace SistemaRecosteo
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
            // The form checks the configuration and the licence itself when it loads.
            Application.Run(new frmPrincipal());
        }
    }
}
