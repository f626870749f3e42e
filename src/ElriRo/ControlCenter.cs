using System.Windows.Forms;
using ElriRo.Core;

namespace ElriRo
{
    /// <summary>
    /// The program's main window after setup.
    /// </summary>
    public partial class ControlCenter : Form
    {
        public ControlCenter()
        {
            InitializeComponent();

            WheelLabel.Text = "Selected wheel: " + IxtadorApplicationContext.Installer.SelectedWheel;
        }
    }
}
