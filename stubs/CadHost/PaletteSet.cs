// Stand-in for the CAD host's palette window (IntelliCAD.Windows.PaletteSet). Not the real host:
// a plain WinForms window with one tab per added control.
using System.Drawing;
using System.Windows.Forms;

namespace IntelliCAD.Windows
{
    public class PaletteSet
    {
        private readonly Form form;
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };

        public PaletteSet(string name)
        {
            form = new Form { Text = name, ClientSize = new Size(320, 480), ShowInTaskbar = false };
            form.Controls.Add(tabs);
            // Closing the window only hides it, as a palette does.
            form.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; form.Hide(); } };
        }

        /// <summary>Adds the control as a new tab with the given title.</summary>
        public void Add(string name, Control control)
        {
            var page = new TabPage(name);
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            tabs.TabPages.Add(page);
        }

        public bool Visible
        {
            get => form.Visible;
            set { if (value) form.Show(); else form.Hide(); }
        }
    }
}
