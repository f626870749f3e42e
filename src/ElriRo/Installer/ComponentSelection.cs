/*
 * Lets the user choose which components to install, with defaults set by the wheel already chosen
 * on the shared installer. On load, every checkbox starts checked. Unless the wheel is "GXL", the
 * form bolds them all and unchecks the items that belong to the other wheel family. Continue turns
 * the checked boxes into one IxtadorComponentType value and stores it on the installer before the
 * window changes. Skip asks for confirmation, then ends setup and opens the control center.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElriRo.Core;

namespace ElriRo.Installer
{
    public partial class ComponentSelection : Form
    {
        private readonly IxtadorComponentInstaller _componentInstaller;

        public ComponentSelection()
        {
            // The installer comes from IxtadorApplicationContext, so the selection written in
            // ContinueButton_Click is kept on that shared instance rather than on this form.
            _componentInstaller = IxtadorApplicationContext.Installer;

            InitializeComponent();
        }

        private void SkipButton_Click(object sender, EventArgs e)
        {
            var result = MessageBox.Show("Are you sure you want to skip the setup process?", "Skip Setup",
                MessageBoxButtons.YesNo);

            // Only a Yes answer goes on; No leaves the form open and setup state unchanged.
            if (result == DialogResult.No || result == DialogResult.None)
            {
                return;
            }

            IxtadorApplicationContext.CompleteSetup();
            IxtadorApplicationContext.LaunchControlCenter(this);
        }

        private void ComponentSelection_Load(object sender, EventArgs e)
        {
            // For "GXL" nothing is bolded or unchecked, so every component stays selected as the
            // designer left it.
            if (_componentInstaller.SelectedWheel == "GXL")
            {
                return;
            }

            // Bolding every box in both groups matches the note that bold components are
            // recommended.
            foreach (var checkBox in SimHubGroupBox.Controls.OfType<CheckBox>())
            {
                checkBox.Font = new Font(checkBox.Font, FontStyle.Bold);
            }

            foreach (var checkBox in DriversGroupBox.Controls.OfType<CheckBox>())
            {
                checkBox.Font = new Font(checkBox.Font, FontStyle.Bold);
            }

            // For "GTM", the FPE dash, FPE LED profile and USBD480 drivers are unchecked, while
            // the GT MAX items and DFU drivers stay checked. "FPE" is the mirror case. Any other
            // wheel value keeps everything checked.
            if (_componentInstaller.SelectedWheel == "GTM")
            {
                FpeDashCheckBox.Checked = false;
                FpeLedProfileCheckBox.Checked = false;
                Usbd480DriversCheckBox.Checked = false;
            }

            if (_componentInstaller.SelectedWheel == "FPE")
            {
                GtMaxDashCheckBox.Checked = false;
                GtMaxLedProfileCheckBox.Checked = false;
                DfuDriversCheckBox.Checked = false;
            }
        }

        private void ContinueButton_Click(object sender, EventArgs e)
        {
            // Flags are ORed from None, so if every box is unchecked the result stays None, apart
            // from IdentifierCorrection below.
            var components = IxtadorComponentType.None;

            if (ArduinoDriversCheckBox.Checked == true)
                components |= IxtadorComponentType.ArduinoDrivers;

            if (Usbd480DriversCheckBox.Checked == true)
                components |= IxtadorComponentType.Usbd480Drivers;

            if (VocoreDriversCheckBox.Checked == true)
                components |= IxtadorComponentType.VocoreDrivers;

            if (DfuDriversCheckBox.Checked == true)
                components |= IxtadorComponentType.DfuDrivers;

            if (SimHubCheckBox.Checked == true)
                components |= IxtadorComponentType.SimHub;

            if (FpeDashCheckBox.Checked == true)
                components |= IxtadorComponentType.FpeDash;

            if (FpeLedProfileCheckBox.Checked == true)
                components |= IxtadorComponentType.FpeLedProfile;
            
            if (GtMaxDashCheckBox.Checked == true)
                components |= IxtadorComponentType.GtMaxDash;

            if (GtMaxLedProfileCheckBox.Checked == true)
                components |= IxtadorComponentType.GtMaxLedsProfile;

            if (IxtadorIracingAdditionalPropertiesPluginCheckBox.Checked == true)
                components |= IxtadorComponentType.IRacingAdditionalProperties;

            // IdentifierCorrection has no checkbox. It is added whenever either old-key flag is
            // set, so the user cannot deselect it.
            if ((_componentInstaller.OldHkcuKeyFound == true ||
                 _componentInstaller.OldHklmKeyFound == true))
            {
                components |= IxtadorComponentType.IdentifierCorrection;
            }

            _componentInstaller.Components = components;

            IxtadorApplicationContext.SetMainWindow(new ComponentInstaller(), this, false);
        }
    }
}
