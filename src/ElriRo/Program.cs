/*
 * The entry point migrates user settings, installs handlers for unhandled exceptions and runs the
 * message loop under an IxtadorApplicationContext that starts on ProductSelection.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ElriRo.Core;
using ElriRo.Installer;
using ElriRo.Properties;
using ElriRo.Util;

namespace ElriRo
{
    static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // UpgradeRequired defaults to true, so on a fresh settings store Upgrade copies the
            // previous version's values once. Clearing the flag and saving keeps it from running
            // again.
            if (Settings.Default.UpgradeRequired)
            {
                Settings.Default.Upgrade();
                Settings.Default.UpgradeRequired = false;
            }
            Settings.Default.Save();
            
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
            Application.ThreadException += ApplicationOnThreadException;
            // CatchException sends UI-thread exceptions to ThreadException. It must be set before
            // any window is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new IxtadorApplicationContext(new ProductSelection()));
        }

        private static void ApplicationOnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Log.UnhandledException(e.Exception);

            var messageBox = new ExceptionReporter(e.Exception);
            messageBox.Show();
        }

        /// <summary>
        /// Exceptions on other threads only get logged here; no reporter window is shown.
        /// </summary>
        private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Log.UnhandledException((Exception)e.ExceptionObject);
        }
    }
}
