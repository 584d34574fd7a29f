/*
 * Starts the application. A 64-bit process launched without the "/STARTER" argument relaunches
 * itself through Starter.exe and exits. A run that carries "/STARTER" drops that marker before
 * going on. The run then sets up Windows Forms, applies the saved UI culture or falls back to
 * SelectLang.ShowSelection, and runs MainForm until it closes.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.IO;
using PatrolMaster3.Strings;
using PatrolMaster3.Properties;

namespace PatrolMaster3
{
    static class Program
    {
        internal static bool ApplicationStarted = false;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool isStarter = false;
            foreach (string arg in args)
            {
                if (arg == "/STARTER")
                {
                    isStarter = true;
                    break;
                }
            }
            // True whenever "/STARTER" is absent, including the empty case. A 32-bit process skips
            // the relaunch and runs directly.
            if (args.Length == 0 || (args.Length > 0 && !isStarter))
            {
                if (IntPtr.Size == 8) //64 bit
                {
                    string starterFileName = Application.StartupPath + Path.DirectorySeparatorChar + "Starter.exe";
                    string exeName = Application.ExecutablePath;
                    // Quoting keeps paths with spaces as single arguments; only args[0] is
                    // forwarded. For example, "C:\A B\p.exe" plus "x.pm" becomes "\"C:\A B\p.exe\"
                    // \"x.pm\"".
                    string param = "\"" + exeName + "\"";
                    if (args.Length > 0)
                    {
                        param += " \"" + args[0] + "\"";
                    }
                    Process.Start(starterFileName, param);
                    return;
                }
            }
            else if (isStarter)
            {
                // Only the element at index 1 survives. For example, {"/STARTER","x.pm"} becomes
                // {"x.pm"}, and {"/STARTER"} becomes empty.
                if (args.Length == 1)
                {
                    args = new string[] { };
                }
                else
                {
                    args = new string[] { args[1] };
                }
            }
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Mono leaves Application.Run on a handler's exception; Windows shows it and goes on.
                Application.ThreadException += (sender, e) => MessageBox.Show(e.Exception.Message);
                // An empty saved name means no culture has been stored, so
                // SelectLang.ShowSelection is called instead of building a CultureInfo.
                if (Settings.Default.UICultureName == string.Empty)
                {
                    SelectLang.ShowSelection();
                }
                else
                {
                    // This is set before MainForm is constructed so that its resource lookups use
                    // this culture.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(Settings.Default.UICultureName);
                }
                MainForm mainForm = new MainForm();
                Application.Run(mainForm);
            }
            catch (PatrolMaster3NoFTDIDevicesConnected)
            {
                MessageBox.Show(string.Format("{0}\n{1}", Misc.s299, Misc.s303));
                // Clears the static port selection state after showing the no-device message.
                MainForm.PatrolPortName = string.Empty;
                MainForm.SelectingPortInProgress = false;

            }
        }
    }
}
