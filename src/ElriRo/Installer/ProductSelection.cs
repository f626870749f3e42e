/*
 * Wheel-choice window: each of its three buttons stores a wheel code on the shared installer. The
 * window is then replaced by component selection during first-time setup, or by the control center
 * otherwise.
 */
using System;
using System.Windows.Forms;
using ElriRo.Core;

namespace ElriRo.Installer
{
    public partial class ProductSelection : Form
    {
        public ProductSelection()
        {
            InitializeComponent();
        }

        private void GxlButton_Click(object sender, EventArgs e)
        {
            SelectWheel("GXL");
        }

        private void GtmButton_Click(object sender, EventArgs e)
        {
            SelectWheel("GTM");
        }

        private void FpeButton_Click(object sender, EventArgs e)
        {
            SelectWheel("FPE");
        }

        private void SelectWheel(String wheel)
        {
            IxtadorApplicationContext.Installer.SelectedWheel = wheel;

            // The setting is only read here; CompleteSetup sets it after the installation
            // finishes.
            if (IxtadorApplicationContext.IsFirstTimeSetup())
            {
                IxtadorApplicationContext.SetMainWindow(new ComponentSelection(), this, true);
                return;
            }

            IxtadorApplicationContext.LaunchControlCenter(this);
        }
    }
}
