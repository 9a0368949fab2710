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
                Type sequence_type = GetTypeFromProgID("LORSequence.Sequence");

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

        /// <summary>
        /// Type.GetTypeFromProgID, or where COM activation is not supported (Mono), the class that
        /// carries [ProgId(progId)] in the assemblies installed beside the program; null if none.
        /// </summary>
        internal static Type GetTypeFromProgID(string progId)
        {
            try
            {
                return Type.GetTypeFromProgID(progId);
            }
            catch (NotImplementedException)
            {
                foreach (string file in System.IO.Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                {
                    try
                    {
                        foreach (Type t in System.Reflection.Assembly.LoadFrom(file).GetTypes())
                        {
                            var ids = (ProgIdAttribute[])t.GetCustomAttributes(typeof(ProgIdAttribute), false);
                            if (ids.Length > 0 && ids[0].Value == progId)
                                return t;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                return null;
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
