/*
 * Starts the Windows Forms application and chooses its first window from a registry check: Form1
 * when the check fails, otherwise Form2.
 */
using System;
using System.Windows.Forms;

namespace InstallerMaker
{
    static class Program
    {
        /// <summary>
        /// Returns true only when the key under the Wow6432Node view of HKLM exists and its default
        /// (unnamed) value is set; a missing key or value gives false.
        /// </summary>
        public static bool checkInstalled(string c_name)
        {
            object nsisFolder;

            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\NSIS"))
            {
                if (key != null)
                {
                    nsisFolder = key.GetValue(null);
                    if (nsisFolder != null)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (!checkInstalled("Nullsoft Install System"))
            {
                Application.Run(new Form1());
                return;
            }

            // The first command-line argument, if any, goes to Form2; with no arguments it gets an
            // empty string.
            Application.Run(args.Length == 0 ? new Form2(string.Empty) : new Form2(args[0]));
        }
    }
}
