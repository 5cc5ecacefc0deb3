using System.ComponentModel;
using System.Windows.Forms;

namespace InstallerMaker
{
    /// <summary>
    /// Base of ListViewItemDragEventArgs: the dragged item, and Cancel from CancelEventArgs.
    /// </summary>
    class CancelListViewItemDragEventArgs : CancelEventArgs
    {
        protected CancelListViewItemDragEventArgs()
        {
        }

        public ListViewItem Item { get; protected set; }
    }
}
