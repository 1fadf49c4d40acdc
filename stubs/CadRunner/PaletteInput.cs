// Stand-in for the user at the CAD host's palette window (part of the runner). Not the real host.
// Runner lines that act on a control shown in a PaletteSet, found by its tab title:
//   PALETTE <tab> rows                    print the rows of the tab's list view
//   PALETTE <tab> select <row>            select a row (rows count from 1)
//   PALETTE <tab> check <row> ...         tick rows
//   PALETTE <tab> dblclick <row>          double-click a row
//   PALETTE <tab> menu "<item>" ["<sub>"] right-click the list, then click a context-menu item
//   PALETTE <tab> sort <column>           click a column header (columns count from 0)
//   PALETTE <tab> drag <row> <onto row>   drag a row and drop it onto another
// A modal dialog opened meanwhile is printed (title and texts) and answered by the next input
// line: name=value sets the control of that name (text box, combo box; a checked list box item
// or a list view row with a cell of that text is ticked, or selected where rows have no tick box), file=path sets a file dialog's file name, a bare word clicks the
// button with that text (OK, Yes, Nej, Avbryt, Save ...). After each action the rows are printed.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace CadRunner
{
    internal static class PaletteInput
    {
        public static void Run(string line)
        {
            var t = Tokens(line);
            if (t.Count < 3) throw new ArgumentException("PALETTE <tab> rows|select|check|dblclick|menu|sort|drag ...");
            var list = FindList(t[1]);
            var verb = t[2].ToLowerInvariant();
            if (verb == "rows") { PrintRows(list); return; }
            {
                switch (verb)
                {
                    case "select":
                        list.SelectedItems.Clear();
                        Row(list, t[3]).Selected = true;
                        break;
                    case "check":
                        foreach (var r in t.Skip(3)) Row(list, r).Checked = true;
                        break;
                    case "dblclick":
                        list.SelectedItems.Clear();
                        Row(list, t[3]).Selected = true;
                        Raise(list, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                        Raise(list, "OnDoubleClick", EventArgs.Empty);
                        break;
                    case "menu":
                        Raise(list, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                        Raise(list, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                        ToolStripItemCollection items = list.ContextMenuStrip.Items;
                        ToolStripItem item = null;
                        foreach (var name in t.Skip(3))
                        {
                            item = items.Cast<ToolStripItem>().FirstOrDefault(i => string.Equals(i.Text, name, StringComparison.OrdinalIgnoreCase))
                                ?? throw new ArgumentException("No menu item " + name);
                            items = (item as ToolStripMenuItem)?.DropDownItems;
                        }
                        if (!item.Enabled) Console.WriteLine("; menu item \"" + item.Text + "\" is disabled");
                        else item.PerformClick();
                        break;
                    case "sort":
                        Raise(list, "OnColumnClick", new ColumnClickEventArgs(int.Parse(t[3])));
                        break;
                    case "drag":
                        var from = Row(list, t[3]);
                        var onto = Row(list, t[4]);
                        var p = list.PointToScreen(new Point(onto.Bounds.Left + 5, onto.Bounds.Top + onto.Bounds.Height / 2));
                        Raise(list, "OnDragDrop", new DragEventArgs(new DataObject(from), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move));
                        break;
                    default:
                        throw new ArgumentException("Unknown palette action " + verb);
                }
            }
            PrintRows(list);
        }

        private static ListView FindList(string tab)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                foreach (var tabs in Descendants(form).OfType<TabControl>())
                    foreach (TabPage page in tabs.TabPages)
                        if (string.Equals(page.Text, tab, StringComparison.OrdinalIgnoreCase) && (tabs.SelectedTab = page) == page)
                            return Descendants(page).OfType<ListView>().FirstOrDefault() ?? throw new ArgumentException("No list in palette " + tab);
            throw new ArgumentException("No palette " + tab + " is shown");
        }

        private static ListViewItem Row(ListView list, string number) => list.Items[int.Parse(number) - 1];

        private static void Raise(Control control, string method, EventArgs e) =>
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });

        private static void PrintRows(ListView list)
        {
            foreach (ListViewItem item in list.Items)
                Console.WriteLine("  " + (item.Checked ? "[x] " : "[ ] ") + string.Join(" | ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)) + (item.Selected ? "  <" : ""));
        }

        /// <summary>Runs the action; each modal dialog it opens is printed and answered from the input
        /// (one line a dialog; a dialog that a click of that line opens takes the next line).</summary>
        internal static void WithDialogAnswers(Action action)
        {
            var handled = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !handled.Contains(f));
                if (dialog == null) return;
                handled.Add(dialog);
                timer.Stop(); // the answer is awaited with window messages flowing
                try { Answer(dialog); }
                catch (Exception ex) { Console.WriteLine("; error: " + ex.Message); dialog.DialogResult = DialogResult.Cancel; }
                timer.Start();
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        private static void Answer(Form dialog)
        {
            var texts = Descendants(dialog).Where(c => c is Label || c is TextBox || c is ComboBox && ((ComboBox)c).DropDownStyle != ComboBoxStyle.DropDownList)
                .Select(c => (c.Name.Length > 0 ? c.Name + "=" : "") + c.Text).Where(x => x.Length > 0);
            // A message box draws its text itself; it is kept in a field of the form.
            var message = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(dialog);
            if (message != null) texts = new[] { message.ToString() };
            Console.WriteLine("Dialog \"" + dialog.Text + "\": " + string.Join("; ", texts));
            foreach (var list in Descendants(dialog).OfType<ListView>().Where(l => l.Items.Count > 0)) PrintRows(list);
            string line;
            do line = Program.NextLine(false, dialog);
            while (line != null && line.TrimStart().StartsWith(";"));
            if (line == null && dialog.Visible && dialog.DialogResult == DialogResult.None) throw new InvalidOperationException("No answer for the dialog.");
            if (line == null) return; // closed by hand
            Console.WriteLine("Answer: " + line);
            Apply(dialog, new Queue<string>(Tokens(line)));
        }

        /// <summary>Sets controls and clicks buttons in order; a click runs after the timer's tick, so
        /// that a dialog it opens is answered too, and the rest of the line follows when it returns.</summary>
        private static void Apply(Form dialog, Queue<string> tokens)
        {
            while (tokens.Count > 0)
            {
                var token = tokens.Dequeue();
                int eq = token.IndexOf('=');
                if (eq > 0)
                {
                    var name = token.Substring(0, eq);
                    var value = token.Substring(eq + 1);
                    if (name == "file")
                    {
                        Descendants(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = value;
                        continue;
                    }
                    var control = Descendants(dialog).FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))
                        ?? throw new ArgumentException("No control " + name);
                    if (control is CheckedListBox box)
                        box.SetItemChecked(box.Items.Cast<object>().Select(box.GetItemText).ToList().IndexOf(value), true);
                    else if (control is ListView view)
                        foreach (ListViewItem row in view.Items.Cast<ListViewItem>().Where(r => r.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(c => c.Text == value)))
                            if (view.CheckBoxes) row.Checked = true; else row.Selected = true;
                    else
                        control.Text = value;
                }
                else
                {
                    var button = Descendants(dialog).OfType<Button>().FirstOrDefault(b => string.Equals(b.Text.Replace("&", ""), token, StringComparison.OrdinalIgnoreCase))
                        ?? throw new ArgumentException("No button " + token);
                    for (var c = button.Parent; c != null; c = c.Parent)
                        if (c is TabPage page) ((TabControl)page.Parent).SelectedTab = page; // the user opens the button's tab first
                    if (!button.Visible || !button.Enabled) throw new ArgumentException("The button " + token + " is hidden or disabled");
                    dialog.BeginInvoke((Action)(() =>
                    {
                        try { button.PerformClick(); Apply(dialog, tokens); }
                        catch (Exception ex) { Console.WriteLine("; error: " + ex.Message); dialog.DialogResult = DialogResult.Cancel; }
                    }));
                    return;
                }
            }
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (var d in Descendants(c)) yield return d;
            }
        }

        private static List<string> Tokens(string line)
        {
            var tokens = new List<string>();
            var sb = new StringBuilder();
            bool quoted = false, any = false;
            foreach (var ch in line)
            {
                if (ch == '"') { quoted = !quoted; any = true; continue; }
                if (char.IsWhiteSpace(ch) && !quoted)
                {
                    if (any) tokens.Add(sb.ToString());
                    sb.Clear(); any = false;
                    continue;
                }
                sb.Append(ch); any = true;
            }
            if (any) tokens.Add(sb.ToString());
            return tokens;
        }
    }
}
