/*
 * Starts the Windows Forms message loop on MainForm, with the mode chosen from the first argument,
 * and shows any exception that escapes in a message box.
 */
using System;
using System.Windows.Forms;

namespace PelneLia
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);


                // The match must begin at index 1, so "-engmode" or "/EngMode" sets the mode, but
                // a bare "engmode", found at index 0, does not.
                bool engmode = (args.Length > 0 && args[0].IndexOf("engmode", 0, StringComparison.InvariantCultureIgnoreCase) == 1);
                Application.Run(new MainForm(engmode));
            }
            catch (Exception ex)
            {
                String msg = "Error: ";
                Exception innerException = ex;
                // The messages of the whole inner-exception chain are joined, each followed by "
                // -- ".
                while (innerException != null)
                {
                    msg += innerException.Message;
                    msg += " -- ";
                    innerException = innerException.InnerException;
                }
                MessageBox.Show(msg);
            }
        }
    }
}
