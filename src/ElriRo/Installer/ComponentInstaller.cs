/*
 * Setup window that drives the shared installer: the constructor subscribes to the installer's
 * progress and completion events, showing the window starts Run, and each progress event redraws
 * either the total or the current bar-and-label pair. On completion it names the failed components
 * and enables Finish. Finish records first-time setup as done and opens the control center.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ElriRo.Core;

namespace ElriRo.Installer
{
    public partial class ComponentInstaller : Form
    {
        private readonly IxtadorComponentInstaller _componentInstaller;

        public ComponentInstaller()
        {
            // Installer is null until the application context has been constructed, and
            // subscribing below would then throw.
            _componentInstaller = IxtadorApplicationContext.Installer;

            InitializeComponent();

            _componentInstaller.TotalProgressUpdated += ComponentInstallerOnTotalProgressUpdated;
            _componentInstaller.CurrentProgressUpdated += ComponentInstallerOnCurrentProgressUpdated;
            _componentInstaller.OperationCompleted += ComponentInstallerOnOperationCompleted;
        }

        private async void ComponentInstaller_Shown(object sender, EventArgs e)
        {
            await _componentInstaller.Run();
        }

        private void ComponentInstallerOnTotalProgressUpdated(Double current, Double total, String leftText, String rightText, Boolean isIndeterminate)
        {
            ShowProgress(TotalProgressBar, TotalLeftLabel, TotalRightLabel, current, total, leftText, rightText, isIndeterminate);
        }

        private void ComponentInstallerOnCurrentProgressUpdated(Double current, Double total, String leftText, String rightText, Boolean isIndeterminate)
        {
            ShowProgress(CurrentProgressBar, CurrentLeftLabel, CurrentRightLabel, current, total, leftText, rightText, isIndeterminate);
        }

        private static void ShowProgress(ProgressBar progressBar, Label leftLabel, Label rightLabel, Double current, Double total, String leftText, String rightText, Boolean isIndeterminate)
        {
            progressBar.Style = isIndeterminate ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
            // Scales current to the bar's range and caps it at total. For example, 30 of 120 with
            // a Maximum of 100 gives 25, and a total of zero or less gives 0 instead of dividing
            // by zero.
            progressBar.Value = total > 0 ? (int)(Math.Min(current, total) * progressBar.Maximum / total) : 0;
            leftLabel.Text = leftText;
            rightLabel.Text = rightText;
        }

        private void ComponentInstallerOnOperationCompleted(Boolean success)
        {
            // InstallState maps each component to whether it succeeded; only the false entries are
            // named, and this lazy query runs only when the failure message is built.
            var failedComponents = _componentInstaller.InstallState.Where(state => !state.Value).Select(state => state.Key.ToString());

            ResultLabel.Text = success
                ? "All components were installed successfully."
                : "The following components failed to install: " + String.Join(", ", failedComponents);
            FinishButton.Enabled = true;
        }

        private void FinishButton_Click(object sender, EventArgs e)
        {
            IxtadorApplicationContext.CompleteSetup();
            IxtadorApplicationContext.LaunchControlCenter(this);
        }
    }
}
