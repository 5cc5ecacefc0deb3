using System.Drawing;
using System.Windows.Forms;

namespace InstallerMaker
{
    /// <summary>
    /// A list view whose rows can be reordered by dragging them inside the list. The row is moved in
    /// Items before DragDrop reaches the form's handlers, which then read GetDragItemIndex() for the
    /// row's old index and the dropped item's Index for its new one.
    /// </summary>
    public class ListView : System.Windows.Forms.ListView
    {
        private int dragItemIndex = -1;

        public bool AllowItemDrag { get; set; }

        /// <summary>
        /// The first selected row, or null; setting it selects that row alone.
        /// </summary>
        public ListViewItem SelectedItem
        {
            get
            {
                return SelectedItems.Count > 0 ? SelectedItems[0] : null;
            }
            set
            {
                SelectedItems.Clear();
                if (value != null)
                {
                    value.Selected = true;
                    value.Focused = true;
                }
            }
        }

        /// <summary>
        /// The index the dragged row had when the drag began, recorded when it is dropped.
        /// </summary>
        public int GetDragItemIndex()
        {
            return dragItemIndex;
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (AllowItemDrag && e.Item is ListViewItem)
            {
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            if (GetDraggedItem(drgevent) != null)
            {
                drgevent.Effect = DragDropEffects.Move;
            }
            base.OnDragEnter(drgevent);
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            if (GetDraggedItem(drgevent) != null)
            {
                drgevent.Effect = DragDropEffects.Move;
            }
            base.OnDragOver(drgevent);
        }

        /// <summary>
        /// The row is unselected before it moves, so that the handler's SelectedItem raises
        /// SelectedIndexChanged only once the project follows the new order.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            ListViewItem item = GetDraggedItem(drgevent);
            if (item != null)
            {
                // Nothing else can change the rows during a drag, so the index now is the one the
                // row had when the drag began.
                dragItemIndex = item.Index;
                ListViewItemDragEventArgs drop = GetDropPosition(item, drgevent.X, drgevent.Y);
                if (drop.InsertionIndex != item.Index)
                {
                    item.Selected = false;
                    Items.Remove(item);
                    Items.Insert(drop.InsertionIndex, item);
                }
            }
            base.OnDragDrop(drgevent);
        }

        /// <summary>
        /// A row of this list being dragged, or null for any other data.
        /// </summary>
        private ListViewItem GetDraggedItem(DragEventArgs drgevent)
        {
            ListViewItem item = drgevent.Data?.GetData(typeof(ListViewItem)) as ListViewItem;
            return AllowItemDrag && item != null && item.ListView == this ? item : null;
        }

        /// <summary>
        /// The row under the screen point (x, y) decides the place: its upper half puts the dragged
        /// row before it, its lower half after it, and below the last row is the end. The index
        /// counts after the dragged row leaves its place, as Buffer's Move methods do.
        /// </summary>
        private ListViewItemDragEventArgs GetDropPosition(ListViewItem item, int x, int y)
        {
            Point point = PointToClient(new Point(x, y));
            ListViewItem dropItem = null;
            InsertionMode mode = InsertionMode.After;
            int insertionIndex = Items.Count;
            for (int i = 0; i < Items.Count; i++)
            {
                Rectangle bounds = GetItemRect(i);
                if (point.Y < bounds.Bottom)
                {
                    dropItem = Items[i];
                    mode = point.Y < bounds.Top + bounds.Height / 2 ? InsertionMode.Before : InsertionMode.After;
                    insertionIndex = mode == InsertionMode.Before ? i : i + 1;
                    break;
                }
            }
            if (insertionIndex > item.Index)
            {
                insertionIndex--;
            }
            return new ListViewItemDragEventArgs(item, dropItem, insertionIndex, mode, x, y);
        }
    }
}
