/*
 * A fixed-size, centred dialog with a single OK button that tells the user the licence server
 * can't be reached.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ELdirektUI
{
    /// <summary>Notice that the licence server can't be reached; IsMore adds what the user can do instead.</summary>
    public class frmIsAddress : Form
    {
        public bool IsMore { get; set; }

        public frmIsAddress()
        {
            Text = PeldeNia.Vars.vvscaption;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(420, 150);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(320, 110) };
            Controls.Add(ok);
            AcceptButton = ok;
            // The label is added on Load rather than in the constructor, so an IsMore value set
            // after construction but before ShowDialog still decides whether the offline
            // return-file advice is shown.
            Load += (s, e) => Controls.Add(new Label
            {
                Location = new Point(12, 12),
                Size = new Size(396, 90),
                Text = "Licensservern kan inte nås. Kontrollera internetanslutningen och försök igen."
                    + (IsMore ? "\n\nUtan internet: spara returfilen och skicka den till IxdeRo Support." : string.Empty)
            });
        }
    }
}
