/*
 * Shared helpers for the xUnit tests. They start the program's application context from a reset
 * state, drive its Windows Forms controls by name, and wait on work without blocking the UI
 * message queue. Start clears component and SimHub folders, the SimHub registry key and the
 * first-time-setup setting before it builds a new context, and NewInstaller and the window tests
 * build on that reset. PumpUntil keeps calling Application.DoEvents while a test waits, so work
 * posted to the test thread's forms still runs; Run relies on it. Parallel test runs are turned
 * off for the assembly because tests share static state, files and open forms.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ElriRo.Core;
using ElriRo.Installer;
using ElriRo.Properties;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElriRo.Tests
{
    /// <summary>
    /// Drives the program's windows and its stand-ins (run.sh test sets HOME, the registry, the proxy and STANDIN_CONTENT).
    /// </summary>
    static class TestHelpers
    {
        public static readonly String Home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        public static readonly String Content = Environment.GetEnvironmentVariable("STANDIN_CONTENT");
        public static readonly String Components = Path.Combine(Home, "IXTADOR Control Center", "Components");
        public static readonly String SimHub = Path.Combine(Home, "SimHub");

        /// <summary>
        /// Starts the program as Program.Main does, on its first window, in first-time setup or after it,
        /// with no SimHub and no component downloaded before.
        /// </summary>
        public static IxtadorApplicationContext Start(bool firstTimeSetup = true)
        {
            // Disposing the previous test's forms first keeps leftover windows out of
            // Application.OpenForms, where Answer could match them by caption.
            CloseAll();
            // Where(Directory.Exists) skips missing folders, since Directory.Delete throws on a
            // missing path; true deletes their contents too.
            foreach (var directory in new[] { Components, SimHub }.Where(Directory.Exists))
            {
                Directory.Delete(directory, true);
            }

            // With throwOnMissingSubKey false, the delete does nothing when the key is absent.
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\SimHub", false);
            // The setting is the inverse of the parameter: Start() leaves setup incomplete, and
            // Start(false) marks it completed.
            Settings.Default.CompletedFirstTimeSetup = !firstTimeSetup;
            return new IxtadorApplicationContext(new ProductSelection());
        }

        /// <summary>
        /// A new installer for the components, as the program makes it.
        /// </summary>
        public static IxtadorComponentInstaller NewInstaller(IxtadorComponentType components)
        {
            // The components are set on the static installer that the freshly started context
            // exposes.
            Start();
            IxtadorApplicationContext.Installer.Components = components;
            return IxtadorApplicationContext.Installer;
        }

        public static bool Run(IxtadorComponentInstaller installer)
        {
            // This stays null until OperationCompleted fires, so completed.Value throws if a run
            // ends without raising the event.
            var completed = (bool?)null;
            installer.OperationCompleted += success => completed = success;
            var run = installer.Run();
            // Pumping first lets work the run posts to this thread execute; Wait then only
            // rethrows any failure of the run as an AggregateException.
            PumpUntil(() => run.IsCompleted);
            run.Wait();
            return completed.Value;
        }

        public static String Installed(String component)
        {
            var log = Path.Combine(Components, component, "installer-runs.log");
            return File.Exists(log) ? File.ReadAllText(log).Trim() : null;
        }

        public static T Find<T>(Form form, String name) where T : Control
        {
            // The search includes nested children; Single throws unless exactly one control has
            // the name, and the cast throws on a different type.
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void Click(Form form, String name)
        {
            Find<Button>(form, name).PerformClick();
        }

        public static void PumpUntil(Func<bool> condition)
        {
            // The two-minute deadline turns a hang into a failed test; the 10 ms sleep keeps the
            // loop from spinning hot.
            var end = DateTime.Now.AddMinutes(2);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "Timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Clicks the button of the message box with the caption once it opens, on whichever thread shows it.
        /// </summary>
        public static Task Answer(String caption, String button)
        {
            // A modal box blocks the thread that shows it, so a test calls this before the click
            // and the polling runs on the thread pool, every 50 ms for up to a minute.
            return Task.Run(() =>
            {
                var end = DateTime.Now.AddMinutes(1);
                while (DateTime.Now < end)
                {
                    Thread.Sleep(50);
                    var box = OpenForms().FirstOrDefault(form => form.Text == caption);
                    if (box != null)
                    {
                        // BeginInvoke runs the click on the box's own thread, which owns its
                        // controls.
                        box.BeginInvoke((Action)(() => box.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick()));
                        return;
                    }
                }

                // Failing inside the task faults it, so a test's Wait on the returned task
                // rethrows.
                Assert.Fail("No message box " + caption);
            });
        }

        private static Form[] OpenForms()
        {
            try
            {
                // Enumerating while another thread opens or closes a form can throw
                // InvalidOperationException; callers then get an empty array and poll again.
                return Application.OpenForms.Cast<Form>().ToArray();
            }
            catch (InvalidOperationException)
            {
                return new Form[0];
            }
        }

        private static void CloseAll()
        {
            // Forms that need Invoke belong to another thread and are skipped, because Dispose is
            // called here on the current thread.
            foreach (var form in OpenForms().Where(form => !form.InvokeRequired))
            {
                form.Dispose();
            }
        }
    }
}
