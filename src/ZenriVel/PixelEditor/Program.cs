using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ZenriVel.PixelEditor
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                //we need to be able to check to see if the LOR software suite is installed
                Type sequence_type = Type.GetTypeFromProgID("LORSequence.Sequence");

                // GetTypeFromProgID returns null when the ProgID is not registered, so a missing
                // suite is caught without creating a COM object.
                if (sequence_type != null)
                    MainStart();
                else
                    MessageBox.Show("An error occurred while trying to start the Pixel Editor.\r\nThe LOR Software Suite must be installed on this \r\ncomputer in order for the Pixel Editor to run.\r\nIf it is missing, please install it first.", "Error");
            }
            catch (System.Runtime.InteropServices.COMException except)
            {
                // This is the same message as the null case, with the COM error text added.
                MessageBox.Show("An error occurred while trying to start the Pixel Editor.\r\nThe LOR Software Suite must be installed on this \r\ncomputer in order for the Pixel Editor to run.\r\nIf it is missing, please install it first.\r\n\r\n" + except.Message, "Error");
            }
        }

        static void MainStart()
        {
            // Both calls must come before any window is created. SetCompatibleTextRenderingDefault
            // throws once a window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
