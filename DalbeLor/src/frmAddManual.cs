/*
 * Builds the size dialog in code with four labelled inputs and three buttons, each closing it with
 * its own DialogResult. The fields are public so the palettes can change captions, fill in the
 * current values before showing it and read them afterwards; the caller then tells OK (save),
 * Retry (add as new) and Cancel apart.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IxdeRoELCsBrxMgd
{
    /// <summary>
    /// Add/modify dialog for one size: width, scale, position and description. OK saves,
    /// button1 ("Lägg till som ny") adds the values as a new size (Retry), Avbryt cancels. The
    /// palettes set the captions and fill and read the fields.
    /// </summary>
    public class frmAddManual : Form
    {
        /// <summary>
        /// Labels are public so a palette can rename the captions for its component type.
        /// </summary>
        public Label lblWidth;
        public Label lblScale;
        public Label lblJustification;
        public Label lblUserText;
        public TextBox txtLadderWidth;
        public TextBox txtLadderScale;
        public TextBox txtLadderUserText;
        public ComboBox cmbJustification;
        public Button button1;
        public Button buttonOk;
        public Button buttonCancel;

        public frmAddManual()
        {
            lblWidth = new Label() { Name = "lblWidth", Text = "Bredd", Location = new Point(12, 15), Size = new Size(110, 20) };
            lblScale = new Label() { Name = "lblScale", Text = "Skala", Location = new Point(12, 45), Size = new Size(110, 20) };
            lblJustification = new Label() { Name = "lblJustification", Text = "Position", Location = new Point(12, 75), Size = new Size(110, 20) };
            lblUserText = new Label() { Name = "lblUserText", Text = "Beskrivning", Location = new Point(12, 105), Size = new Size(110, 20) };
            txtLadderWidth = new TextBox() { Name = "txtLadderWidth", Location = new Point(128, 12), Size = new Size(160, 20) };
            txtLadderScale = new TextBox() { Name = "txtLadderScale", Location = new Point(128, 42), Size = new Size(160, 20) };
            cmbJustification = new ComboBox() { Name = "cmbJustification", Location = new Point(128, 72), Size = new Size(160, 21) };
            // The positions are fixed Swedish texts (right, left, top); the combo box is not set
            // to drop-down-only, so the user can also type other text.
            cmbJustification.Items.AddRange(new object[] { "Höger", "Vänster", "Överkant" });
            txtLadderUserText = new TextBox() { Name = "txtLadderUserText", Location = new Point(128, 102), Size = new Size(160, 20) };

            buttonOk = new Button() { Name = "buttonOk", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(12, 138), Size = new Size(80, 23) };
            // Retry is the result that marks "add as a new size" apart from OK, which saves over
            // the edited size.
            button1 = new Button() { Name = "button1", Text = "Lägg till som ny", DialogResult = DialogResult.Retry, Location = new Point(98, 138), Size = new Size(110, 23) };
            buttonCancel = new Button() { Name = "buttonCancel", Text = "Avbryt", DialogResult = DialogResult.Cancel, Location = new Point(214, 138), Size = new Size(74, 23) };

            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 173);
            // Enter acts as OK and Esc as Avbryt, so keyboard use gives the same results as the
            // buttons.
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { lblWidth, lblScale, lblJustification, lblUserText, txtLadderWidth, txtLadderScale, cmbJustification, txtLadderUserText, buttonOk, button1, buttonCancel });
        }
    }
}
