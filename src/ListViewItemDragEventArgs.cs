/*
 * Carries one list view drag and drop: the dragged item, the item under the drop, the drop point,
 * and the index and mode for inserting.
 */
using System.Windows.Forms;
using System.Xml.Serialization; 

namespace InstallerMaker
{
    class ListViewItemDragEventArgs : CancelListViewItemDragEventArgs
    {
       /// <summary>
       /// Also sets the inherited Item. The chained empty protected constructor sets nothing
       /// itself.
       /// </summary>
       public ListViewItemDragEventArgs(ListViewItem sourceItem, ListViewItem dropItem, int insertionIndex, InsertionMode insertionMode, int x, int y) : this()
        {
            Item = sourceItem;
            DropItem = dropItem;
            X = x;
            Y = y;
            InsertionIndex = insertionIndex;
            InsertionMode = insertionMode; 
        }

       protected ListViewItemDragEventArgs()
       {

       }

      public ListViewItem DropItem { get; protected set; }
      public int X { get; protected set; }
      public int Y { get; protected set; }
      public int InsertionIndex { get; protected set; }
      public InsertionMode InsertionMode { get; protected set; }
    }
}
