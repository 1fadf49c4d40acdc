/*
 * Builds the export dialog in code: a list of the two size lists with check boxes, plus OK and
 * Avbryt (Cancel) buttons that close the dialog with their results.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DalbeLor
{
    /// <summary>
    /// Export dialog: the user checks which size lists to export.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Public so the caller can read the checked entries after the dialog closes.
        /// </summary>
        public CheckedListBox listToExport;
        private Button buttonOk;
        private Button buttonCancel;

        public Form1()
        {
            listToExport = new CheckedListBox();
            buttonOk = new Button();
            buttonCancel = new Button();

            listToExport.Name = "listToExport";
            listToExport.CheckOnClick = true;
            // These texts are what GblVal.Export matches without case ("stege 2d", "ränna 2d"), so
            // renaming an entry here stops that list from being exported.
            listToExport.Items.AddRange(new object[] { "Stege 2D", "Ränna 2D" });
            listToExport.Location = new Point(12, 12);
            listToExport.Size = new Size(200, 60);

            buttonOk.Text = "OK";
            // Setting DialogResult on the button closes a modal dialog with OK when it is clicked.
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Location = new Point(56, 82);

            buttonCancel.Text = "Avbryt";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(137, 82);

            Text = "Export - detaljlista";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(224, 117);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { listToExport, buttonOk, buttonCancel });
        }
    }
}
