/*
 * Builds the delete confirmation in code; the caller reads the DialogResult, Yes or No, that the
 * two buttons close it with.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DalbeLor
{
    /// <summary>
    /// Asks before the checked sizes are deleted: Ja (Yes) deletes, Nej (No) or Esc keeps them.
    /// </summary>
    public class Systeminstallningen : Form
    {
        public Systeminstallningen()
        {
            Label label = new Label();
            Button buttonYes = new Button();
            Button buttonNo = new Button();

            label.Text = "Vill du radera valda detaljer?";
            label.Location = new Point(12, 15);
            label.Size = new Size(230, 20);

            buttonYes.Text = "Ja";
            buttonYes.DialogResult = DialogResult.Yes;
            buttonYes.Location = new Point(86, 48);

            buttonNo.Text = "Nej";
            buttonNo.DialogResult = DialogResult.No;
            buttonNo.Location = new Point(167, 48);

            Text = "Radera";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            // Without the control box there is no close button, so the dialog ends only through
            // Ja, Nej, Enter or Esc.
            ControlBox = false;
            ClientSize = new Size(254, 83);
            // Enter means Yes and deletes, and Esc maps to Nej through CancelButton.
            AcceptButton = buttonYes;
            CancelButton = buttonNo;
            Controls.AddRange(new Control[] { label, buttonYes, buttonNo });
        }
    }
}
