/*
 * Reorders group and file rows by simulated drops on the wizard's lists and checks that the Buffer
 * follows. Drop builds a DragEventArgs that carries the dragged row and a screen point on the
 * target row. It then invokes Control.OnDragDrop by reflection, so the form's DragDrop handler
 * runs as it would for a real drop.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace InstallerMaker.Tests
{
    /// <summary>
    /// Rows reordered by dragging, through Form2's lists and its DragDrop handlers (job 2).
    /// </summary>
    public class ListViewTests
    {
        /// <summary>
        /// Drops row `from` of the list on the upper or lower half of row `on`, as the mouse does.
        /// </summary>
        static void Drop(ListView list, int from, int on, bool upperHalf)
        {
            Rectangle row = list.GetItemRect(on);
            // Five pixels in from the left and two from the top or bottom edge lands clearly
            // inside the chosen half of the row. PointToScreen is needed because DragEventArgs
            // carries screen coordinates.
            Point point = list.PointToScreen(new Point(row.Left + 5, upperHalf ? row.Top + 2 : row.Bottom - 2));
            DragEventArgs args = new DragEventArgs(new DataObject(list.Items[from]), 0, point.X, point.Y, DragDropEffects.Move, DragDropEffects.Move);
            // OnDragDrop is protected, so it is looked up with NonPublic and Instance.
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { args });
        }

        [Fact]
        public void DraggedGroupAndFileRowsReorderTheProject()
        {
            string dir = Ui.TempDir();
            using (Form2 form = Ui.NewWizard())
            {
                Buffer b = Ui.BufferOf(form);
                foreach (string name in new[] { "Docs", "Extras" })
                {
                    form.AddGroup(name);
                    b.AddGroupListElement(name);
                }
                foreach (string name in new[] { "a.exe", "b.exe", "c.exe" })
                {
                    string file = Ui.NewFile(dir, name);
                    form.AddFile(0, file, "$INSTDIR", "Always overwrite");
                    b.AddFileListElement(0, file, "$INSTDIR", "Always overwrite");
                }
                ListView groups = Ui.Get<ListView>(form, "listBox2");
                ListView files = Ui.Get<ListView>(form, "listBox1");

                // Dropping row 0 on the lower half of row 2 moves a.exe after c.exe, so a, b, c
                // becomes b, c, a.
                Drop(files, 0, 2, false);
                Assert.Equal(new[] { "b.exe", "c.exe", "a.exe" }, new[] { 0, 1, 2 }.Select(i => Path.GetFileName(b.GetFileListElement(0, i))));
                // The list row now shows the same full path the Buffer holds at index 2.
                Assert.Equal(b.GetFileListElement(0, 2), files.Items[2].Text);

                // Dropping Extras on the upper half of Main Group puts it first. The moved group
                // becomes selected, and since it has no files the file list is empty.
                Drop(groups, 2, 0, true);
                Assert.Equal(new[] { "Extras", "Main Group", "Docs" }, Ui.Rows(form, "listBox2"));
                Assert.Equal(new[] { "Extras", "Main Group", "Docs" }, new[] { 0, 1, 2 }.Select(i => b.GetGroupListElement(i).GetGroupName()));
                Assert.Equal("Extras", groups.SelectedItem.Text);
                Assert.Empty(files.Items);

                // Dropping a row on its own lower half leaves the group order unchanged.
                Drop(groups, 1, 1, false);
                Assert.Equal(new[] { "Extras", "Main Group", "Docs" }, new[] { 0, 1, 2 }.Select(i => b.GetGroupListElement(i).GetGroupName()));
            }
        }
    }
}
