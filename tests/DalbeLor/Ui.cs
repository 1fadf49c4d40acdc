/*
 * Runs the tests' WinForms work on one dedicated STA thread and drives that UI as a user would.
 * Run queues an action on that thread and blocks the caller until it ends, rethrowing any
 * exception the action threw. The control helpers touch forms owned by that thread, so they are
 * used inside such actions. Dialogs polls with a timer for modal dialogs the action opens and
 * answers them in turn, and Click builds answers that fill controls and press a button. List,
 * Rows, Select and Menu reach a palette's list view through a private field, bringing its tab to
 * the front first.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace Tests.DalbeLor
{
    /// <summary>
    /// One thread for all of DalbeLor's WinForms (the palettes live as long as the plug-in), and
    /// the user at them: menu clicks, row picks, and answers to the modal dialogs.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Queue of pending actions; the single consumer thread runs them one at a time, in the
        /// order they were added.
        /// </summary>
        static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        /// <summary>
        /// The thread is a background thread, so it never keeps the test process alive. It is STA
        /// because WinForms windows and modal dialogs need a single-threaded apartment.
        /// </summary>
        static Ui()
        {
            var thread = new Thread(() => { foreach (var a in Work.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action action)
        {
            // Calling Run from inside an action already on this thread would wait forever, because
            // the new action is queued behind the one that is running.
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                // The exception is caught on the UI thread so the loop keeps running. done is set
                // in finally, so the wait returns even when the action throws.
                Work.Add(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } });
                done.Wait();
            }
            // Capture(...).Throw rethrows on the caller's thread and keeps the original stack
            // trace.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Runs the action and answers each modal dialog it opens with the next answer; one more
        /// dialog than answers is closed. Returns each dialog's message (or title).
        /// </summary>
        public static List<string> Dialogs(Action action, params Action<Form>[] answers)
        {
            // The WinForms timer ticks through the calling thread's message loop, which a modal
            // ShowDialog keeps running. So the timer sees dialogs the action opens on this thread
            // while the action waits inside them.
            var queue = new Queue<Action<Form>>(answers);
            var seen = new HashSet<Form>();
            var texts = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 30 };
            timer.Tick += (s, e) =>
            {
                // Only visible modal forms of this thread that have not been answered yet. seen
                // stops a dialog from being answered again on later ticks before it has closed.
                var f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => !x.InvokeRequired && x.Modal && x.Visible && !seen.Contains(x));
                if (f == null) return;
                seen.Add(f);
                // Takes the private field msgbox_text when the form's type has one, else the
                // form's title.
                texts.Add(f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f) as string ?? f.Text);
                // While answers remain, the next one runs; otherwise setting DialogResult closes
                // the modal form as cancelled. Example: with two answers and three dialogs, the
                // first two are answered and the third is cancelled.
                if (queue.Count > 0) queue.Dequeue()(f); else f.DialogResult = DialogResult.Cancel;
            };
            timer.Start();
            try { action(); } finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        /// <summary>
        /// Depth-first: each control is followed by its own descendants. The parent itself is not
        /// included.
        /// </summary>
        public static IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>
        /// nameValues holds name/value pairs. For example ("count","3","file","x.dwg") sets the
        /// control named count to 3, and the first combo box with DropDown style to x.dwg.
        /// </summary>
        public static Action<Form> Click(string button, params string[] nameValues) => f =>
        {
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                var c = nameValues[i] == "file"
                    ? All(f).OfType<ComboBox>().First(x => x.DropDownStyle == ComboBoxStyle.DropDown)
                    : All(f).First(x => x.Name == nameValues[i]);
                // For a checked list box, the value names the item to check; any other control
                // gets the value as its text.
                if (c is CheckedListBox box) box.SetItemChecked(box.Items.IndexOf(nameValues[i + 1]), true);
                else c.Text = nameValues[i + 1];
            }
            // Ampersands are mnemonic markers, so "&OK" matches "OK". First throws if no button
            // matches.
            All(f).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
        };

        /// <summary>
        /// Reads a private instance field by its exact name and casts it to T.
        /// </summary>
        public static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// Calls a non-public method whose single parameter type is exactly the runtime type of e,
        /// for example OnMouseDown(MouseEventArgs).
        /// </summary>
        public static void Raise(Control c, string method, EventArgs e) =>
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });

        /// <summary>Brings the palette's tab to the front and returns its list view.</summary>
        public static ListView List(Control palette)
        {
            ((TabControl)palette.Parent.Parent).SelectedTab = (TabPage)palette.Parent;
            return Field<ListView>(palette, "listSizes");
        }

        /// <summary>
        /// Each row is the text of its sub-items after the first, joined by '|'. For example,
        /// sub-items "A","10","20" give "10|20".
        /// </summary>
        public static string[] Rows(Control palette) => List(palette).Items.Cast<ListViewItem>()
            .Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(s => s.Text))).ToArray();

        public static void Select(Control palette, int row)
        {
            var list = List(palette);
            list.SelectedItems.Clear();
            // row is 1-based: row 1 selects Items[0]. Clearing first leaves exactly one row
            // selected.
            list.Items[row - 1].Selected = true;
        }

        /// <summary>Right-clicks the list (the menu items are enabled on mouse up) and clicks the item.</summary>
        public static void Menu(Control palette, params string[] path)
        {
            var list = List(palette);
            // Both events are raised directly at point 5,5 inside the list, with no real mouse.
            Raise(list, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            Raise(list, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            ToolStripItemCollection items = list.ContextMenuStrip.Items;
            ToolStripItem item = null;
            // Each path step takes the item with that exact text from the current level, then
            // descends into its drop-down; the last item found is clicked. Example:
            // ("Edit","Copy") clicks Copy under Edit.
            foreach (var text in path)
            {
                item = items.Cast<ToolStripItem>().First(i => i.Text == text);
                items = (item as ToolStripMenuItem)?.DropDownItems;
            }
            item.PerformClick();
        }
    }
}
