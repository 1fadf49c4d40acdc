/*
 * Builds a small, fixed, always-on-top dialog that shows a message set by the caller and closes
 * with Retry or Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PeldeNia
{
    /// <summary>Asks the user to close a program and try again: Retry or Cancel.</summary>
    public class frmRetry : Form
    {
        private readonly Label lblMessage;

        /// <summary>
        /// Passes straight through to the label's text.
        /// </summary>
        public string MESSAGE
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        public frmRetry()
        {
            Text = Vars.vvsdirektVersion;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            TopMost = true;
            ClientSize = new Size(420, 140);
            lblMessage = new Label { Location = new Point(12, 12), Size = new Size(396, 80) };
            Button retry = new Button { Text = "Försök igen", DialogResult = DialogResult.Retry, Location = new Point(220, 104), Width = 90 };
            Button cancel = new Button { Text = "Avbryt", DialogResult = DialogResult.Cancel, Location = new Point(318, 104), Width = 90 };
            Controls.AddRange(new Control[] { lblMessage, retry, cancel });
            // Enter chooses Retry and Esc chooses Cancel. Both buttons carry a DialogResult, so
            // either one closes the modal dialog with that result.
            AcceptButton = retry;
            CancelButton = cancel;
        }
    }
}
