using System;
using System.Windows.Forms;

namespace IsmsExplorer.UI
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            // Any exception that escapes the message loop, or the MainView constructor, ends up
            // here. It is shown in a message box and Main then returns, which ends the
            // application.
            try
            {
                System.Windows.Forms.Application.Run(new Views.MainView());
            }
            catch (Exception ex)
            {
                // Unable to proceed from an unhandle exception, just exit
                MessageBox.Show(null, ex.Message, "UNRECOVERABLE ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
