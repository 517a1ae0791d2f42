/*
 * Starts the configurator only for an administrator on a supported OS, and only as one copy: a
 * second launch brings the existing window forward and exits. The main form runs inside a catch
 * that closes the splash screen, writes the error to the Windows Application event log and shows
 * it. Driver information is cleared whenever the form run ends, whether normally or by exception.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace Cognex.GigE
{
    static class Program
    {
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd); // retrieves minimized or maximized status

        /// <summary>
        /// ShowWindow command that restores a minimized window to its previous size and position.
        /// </summary>
        private const int SW_RESTORE = 9;

        /// <summary>
        /// Created just before the main form runs; in this file it is closed only on the failure
        /// path.
        /// </summary>
        internal static CogGigeSplashScreen _startUp;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (!CogGigEHelper.IsAdmin())
            {
                MessageBox.Show(
                    "Administrator rights are required to run the GigE Configurator utility.\n" + "The program will exit.",
                    "GigE Vision Configurator",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // No message is shown here when the OS check fails.
            if (!CogGigEHelper.IsSupportedOS())
            {
                return;
            }

            // Declare a local variable to retrieve the process name of the current process.
            string name = Process.GetCurrentProcess().ProcessName;
            // Get an array of processes with this name.
            Process[] p = Process.GetProcessesByName(name);

            // Copies are matched by process name, so any running process with the same executable
            // name counts.
            if (p.Length > 1)
            {
                // A process with the same name was found, so shutdown the newly started process.
                Process me = Process.GetCurrentProcess();
                int meindex = 0;
                // Chooses the other process from the first two entries. With ids [412, 388] and
                // this process 412, meindex becomes 1 and the window of process 388 is activated.
                if (p[0].Id == me.Id)
                {
                    meindex = 1;
                }

                IntPtr hWnd = p[meindex].MainWindowHandle;
                // A minimized window is restored first, because bringing it to the foreground
                // alone would leave it minimized.
                if (IsIconic(hWnd))
                {
                    ShowWindowAsync(hWnd, SW_RESTORE);
                }
                SetForegroundWindow(hWnd);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                _startUp = new CogGigeSplashScreen();
                Application.Run(new CogGigeConfigurator());
            }
            catch (Exception e)
            {
                if (_startUp != null)
                {
                    _startUp.Close();
                }
                string source = "GigEConfigurator";
                // The event source is registered under the Application log on first use, before
                // the entry is written.
                if (!System.Diagnostics.EventLog.SourceExists(source))
                {
                    System.Diagnostics.EventLog.CreateEventSource(source, "Application");
                }
                System.Diagnostics.EventLog.WriteEntry(source, e.Message + "\n\r" + e.StackTrace, System.Diagnostics.EventLogEntryType.Error);
                System.Windows.Forms.MessageBox.Show(e.Message, "Cognex GigE Vision Configuration Tool");
            }
            finally
            {
                // Runs after a normal close or a caught error, but not after the early returns
                // above, which lie outside the try.
                CogGigEModule.ClearDriverInfo();

            }
        }
    }

}
