/*
 * Form that shows an exception's message in a label and its full ToString text, stack trace
 * included, in a text box until the close button closes it.
 */
using System;
using System.Windows.Forms;

namespace ElriRo
{
    /// <summary>
    /// Shows an unhandled exception to the user.
    /// </summary>
    public partial class ExceptionReporter : Form
    {
        public ExceptionReporter(Exception exception)
        {
            InitializeComponent();

            MessageLabel.Text = "An unexpected error occurred: " + exception.Message;
            DetailsTextBox.Text = exception.ToString();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
