using System.Drawing;
using System.Windows.Forms;

namespace DalbeLor
{
    /// <summary>
    /// A check-box list view whose check boxes do not toggle on a double-click (a double-click
    /// inserts the row's detail instead), and which, with AllowReorder, lets the user drag rows
    /// to a new place. The rows are moved before the DragDrop event is raised, so its handlers
    /// read the new order.
    /// </summary>
    public class NoDoubleClickAutoCheckListview : ListView
    {
        private bool doubleClickCheck;

        public bool AllowReorder { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            doubleClickCheck = e.Button == MouseButtons.Left && e.Clicks > 1;
            base.OnMouseDown(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            doubleClickCheck = false;
            base.OnKeyDown(e);
        }

        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            if (doubleClickCheck)
            {
                ice.NewValue = ice.CurrentValue;
                doubleClickCheck = false;
                return;
            }
            base.OnItemCheck(ice);
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (AllowReorder)
            {
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            if (AllowReorder && drgevent.Data.GetDataPresent(typeof(ListViewItem)))
            {
                drgevent.Effect = DragDropEffects.Move;
            }
            base.OnDragOver(drgevent);
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            if (AllowReorder && drgevent.Data.GetDataPresent(typeof(ListViewItem)))
            {
                drgevent.Effect = DragDropEffects.Move;
            }
            base.OnDragEnter(drgevent);
        }

        /// <summary>
        /// Moves the dragged row to the row under the drop point (to the end when dropped below
        /// the last row), keeping its Tag, then raises DragDrop.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            ListViewItem dragged = drgevent.Data.GetData(typeof(ListViewItem)) as ListViewItem;
            if (AllowReorder && dragged != null && dragged.ListView == this)
            {
                ListViewItem target = GetItemAt(5, PointToClient(new Point(drgevent.X, drgevent.Y)).Y);
                int to = (target == null) ? Items.Count - 1 : target.Index;
                if (target != dragged)
                {
                    Items.Remove(dragged);
                    Items.Insert(to, dragged);
                    dragged.Selected = true;
                }
            }
            base.OnDragDrop(drgevent);
        }
    }

    public static class ListViewItemExtensions
    {
        /// <summary>
        /// The dimension column (SubItems[1]) without the " (n)" count that marks repeated rows:
        /// "300x1 (2)" gives "300x1".
        /// </summary>
        public static string GetSubItemFirst(this ListViewItem item)
        {
            return item.SubItems[1].Text.Split(' ')[0];
        }
    }
}
