using System.Windows.Forms;
using ElriRo.Properties;

namespace ElriRo.Core {
    internal class IxtadorApplicationContext : ApplicationContext {
        private static IxtadorApplicationContext _current;

        public IxtadorApplicationContext(Form mainWindow) {
            _current  = this;
            Installer = new IxtadorComponentInstaller();
            MainForm  = mainWindow;
            mainWindow.Show();
        }

        /// <summary>
        /// The program's component installer, shared by the setup windows.
        /// </summary>
        public static IxtadorComponentInstaller Installer { get; private set; }

        public static bool IsFirstTimeSetup() {
            return !Settings.Default.CompletedFirstTimeSetup;
        }

        public static void CompleteSetup() {
            Settings.Default.CompletedFirstTimeSetup = true;
            Settings.Default.Save();
        }

        /// <summary>
        /// Makes <paramref name="next"/> the main window and shows it, then closes or hides <paramref name="current"/>.
        /// </summary>
        public static void SetMainWindow(Form next, Form current, bool closeCurrent) {
            _current.MainForm = next;
            next.Show();

            if (closeCurrent) {
                current.Close();
            }
            else {
                current.Hide();
            }
        }

        public static void LaunchControlCenter(Form current) {
            SetMainWindow(new ControlCenter(), current, true);
        }
    }
}
