/*
 * Drives the wizard's first page through its buttons and checks both the visible lists and the
 * project Buffer behind them. Each test makes real files under a new temp folder and opens a
 * wizard. Before each click it queues dialog handlers with Ui.Expect, which fill in and close the
 * dialogs the click opens, in the order queued. Fill builds the usual handler: it sets the source
 * path and the destination combo text, then presses the named OK button. The assertions then read
 * back file counts, destination folders and the full destination list, which gains and loses
 * folders as files arrive and leave.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace InstallerMaker.Tests
{
    /// <summary>
    /// Page 1's files and groups: Add File, Add directory and Delete Group as Form2 opens and runs
    /// them, and the destination folders they keep.
    /// </summary>
    public class FileTests
    {
        /// <summary>
        /// Returns a handler instead of acting at once. Passing the OK button's name lets the same
        /// fill be queued for the Add File, Edit File or Add directory dialog.
        /// </summary>
        static Action<Form> Fill(string source, string destination, string ok)
        {
            return dialog =>
            {
                Ui.Get<TextBox>(dialog, "textBox").Text = source;
                // Setting Text types the destination instead of picking an item from the combo's
                // list.
                Ui.Get<ComboBox>(dialog, "DestinationComboBox").Text = destination;
                Ui.Press(dialog, ok);
            };
        }

        [Fact]
        public void AddFileRefusesTheSameFileInTheSameTypedFolder()
        {
            string file = Ui.NewFile(Ui.TempDir(), "a.exe");
            using (Form2 form = Ui.NewWizard())
            {
                // The first add of a.exe to $INSTDIR\bin goes through with no message box.
                using (Ui.Expect(Fill(file, "$INSTDIR\\bin", "AddFileOK")))
                {
                    Ui.Click(form, "AddFileButton");
                }
                List<string> said = new List<string>();
                // This is the second attempt with the same file and folder. The three handlers
                // take, in turn, the Add File dialog, the refusal message box (its text is
                // recorded in said) and the dialog again. The last one cancels the dialog so the
                // click can return.
                using (Ui.Expect(Fill(file, "$INSTDIR\\bin", "AddFileOK"), Ui.Answer(DialogResult.OK, said), dialog => Ui.Press(dialog, "AddFileCancel")))
                {
                    Ui.Click(form, "AddFileButton");
                }
                Assert.Equal(new[] { "This file is already listed in Main Group." }, said);
                // Both the Buffer and the list must still hold one file, so a refusal that still
                // added the row fails here.
                Assert.Equal(1, Ui.BufferOf(form).GetFileListLength(0));
                Assert.Single(Ui.Rows(form, "listBox1"));
            }
        }

        /// <summary>
        /// Two files named a.txt from different folders; the destination of the second is typed,
        /// as Mono's edit box takes typing, so no list item is selected.
        /// </summary>
        [Fact]
        public void AddFileAndEditFileRefuseASameNamedFileInATypedFolder()
        {
            string dir = Ui.TempDir();
            string other = Ui.NewFile(Path.Combine(dir, "other"), "a.txt");
            // This local factory differs from Fill in two ways. It writes into the combo's inner
            // textbox_ctrl child, and it always offers other, the second a.txt, for $INSTDIR.
            Action<Form> typed(string ok) => dialog =>
            {
                Ui.Get<TextBox>(dialog, "textBox").Text = other;
                Ui.Get<TextBox>(Ui.Get<ComboBox>(dialog, "DestinationComboBox"), "textbox_ctrl").Text = "$INSTDIR";
                Ui.Press(dialog, ok);
            };
            using (Form2 form = Ui.NewWizard())
            {
                // Seeds two rows: a.txt under $INSTDIR at index 0 and b.txt under $INSTDIR\doc at
                // index 1.
                using (Ui.Expect(Fill(Ui.NewFile(dir, "a.txt"), "$INSTDIR", "AddFileOK"), Fill(Ui.NewFile(dir, "b.txt"), "$INSTDIR\\doc", "AddFileOK")))
                {
                    Ui.Click(form, "AddFileButton");
                    Ui.Click(form, "AddFileButton");
                }
                List<string> said = new List<string>();
                // Adding the other a.txt to $INSTDIR clashes with row 0 by file name, although its
                // full source path differs.
                using (Ui.Expect(typed("AddFileOK"), Ui.Answer(DialogResult.OK, said), dialog => Ui.Press(dialog, "AddFileCancel")))
                {
                    Ui.Click(form, "AddFileButton");
                }
                ListView files = Ui.Get<ListView>(form, "listBox1");
                // Editing row 1 (b.txt) into the other a.txt under $INSTDIR is the same clash,
                // reached through Edit File.
                files.SelectedItem = files.Items[1];
                using (Ui.Expect(typed("EditFileOK"), Ui.Answer(DialogResult.OK, said), dialog => Ui.Press(dialog, "EditFileCancel")))
                {
                    Ui.Click(form, "EditFileButton");
                }
                string refusal = "a.txt is already listed under $INSTDIR in Main Group.";
                Assert.Equal(new[] { refusal, refusal }, said);
                // Row 1 keeps its old folder and the count stays at two, so the refused edit
                // changed nothing.
                Assert.Equal("$INSTDIR\\doc", Ui.BufferOf(form).GetFileFolderElement(0, 1));
                Assert.Equal(2, Ui.BufferOf(form).GetFileListLength(0));
            }
        }

        /// <summary>
        /// Two add-ins named tool.xla, in $INSTDIR and $INSTDIR\x; the first is moved to $INSTDIR\x
        /// with its add-in box unticked.
        /// </summary>
        [Fact]
        public void EditFileRefusesAnAddinMovedOntoASameNamedFileWhenItsFlagChanges()
        {
            string dir = Ui.TempDir();
            using (Form2 form = Ui.NewWizard())
            {
                // Both files are named tool.xla but come from different source folders, and the
                // second already sits in $INSTDIR\x.
                using (Ui.Expect(Fill(Ui.NewFile(dir, "tool.xla"), "$INSTDIR", "AddFileOK"), Fill(Ui.NewFile(Path.Combine(dir, "other"), "tool.xla"), "$INSTDIR\\x", "AddFileOK")))
                {
                    Ui.Click(form, "AddFileButton");
                    Ui.Click(form, "AddFileButton");
                }
                ListView files = Ui.Get<ListView>(form, "listBox1");
                files.SelectedItem = files.Items[0];
                List<string> said = new List<string>();
                // The edit changes two things at once: it unticks the add-in box and moves the
                // file. The duplicate check must still fire although the add-in flag now differs.
                Action<Form> move = dialog =>
                {
                    Ui.Get<CheckBox>(dialog, "AddinCheckbox").Checked = false;
                    Ui.Get<ComboBox>(dialog, "DestinationComboBox").Text = "$INSTDIR\\x";
                    Ui.Press(dialog, "EditFileOK");
                };
                using (Ui.Expect(move, Ui.Answer(DialogResult.OK, said), dialog => Ui.Press(dialog, "EditFileCancel")))
                {
                    Ui.Click(form, "EditFileButton");
                }
                Assert.Equal(new[] { "tool.xla is already listed under $INSTDIR\\x in Main Group." }, said);
                // After the refusal, row 0 keeps both its folder and its add-in flag.
                Assert.Equal("$INSTDIR", Ui.BufferOf(form).GetFileFolderElement(0, 0));
                Assert.True(Ui.BufferOf(form).GetAddinInstallFlag(0, 0));
            }
        }

        /// <summary>
        /// The chosen folder "app" has no files of its own and two subfolders, the one read last
        /// being empty.
        /// </summary>
        [Fact]
        public void AddDirectoryKeepsTheTypedDestinationAndEveryFolderThatHoldsFiles()
        {
            string app = Path.Combine(Ui.TempDir(), "app");
            Directory.CreateDirectory(Path.Combine(app, "one"));
            Directory.CreateDirectory(Path.Combine(app, "two"));
            // GetDirectories gives no fixed order. The file goes into whichever subfolder comes
            // first, and the expected destination is built from that folder's name.
            string full = Directory.GetDirectories(app)[0];
            string file = Ui.NewFile(full, "x.txt");
            // The expected folder is the typed destination, then the chosen folder's name, then
            // the subfolder, for example $INSTDIR\data\app\one.
            string folder = "$INSTDIR\\data\\app\\" + Path.GetFileName(full);

            using (Form2 form = Ui.NewWizard())
            {
                using (Ui.Expect(Fill(app, "$INSTDIR\\data", "AddFolderOK")))
                {
                    Ui.Click(form, "AddDirectoryButton");
                }
                Buffer b = Ui.BufferOf(form);
                Assert.Equal(file, b.GetFileListElement(0, 0));
                Assert.Equal(folder, b.GetFileFolderElement(0, 0));
                // The subfolder holding x.txt and its parent $INSTDIR\data\app must both be in the
                // destination list. The empty subfolder's folder is not checked either way.
                Assert.Contains(folder, b.GetFullDestinationList());
                Assert.Contains("$INSTDIR\\data\\app", b.GetFullDestinationList());
            }
        }

        /// <summary>
        /// Add directory puts x.txt and y.txt in $INSTDIR\tree2\x and $INSTDIR\tree2\y and keeps
        /// $INSTDIR\tree2.
        /// </summary>
        [Fact]
        public void DeleteFileKeepsAParentFolderWhileAnotherSubfolderHoldsFiles()
        {
            string tree = Path.Combine(Ui.TempDir(), "tree2");
            Ui.NewFile(Path.Combine(tree, "x"), "x.txt");
            Ui.NewFile(Path.Combine(tree, "y"), "y.txt");
            using (Form2 form = Ui.NewWizard())
            {
                using (Ui.Expect(Fill(tree, "$INSTDIR", "AddFolderOK")))
                {
                    Ui.Click(form, "AddDirectoryButton");
                }
                Buffer b = Ui.BufferOf(form);
                ListView files = Ui.Get<ListView>(form, "listBox1");
                // Add directory's row order follows the file system, so the row in
                // $INSTDIR\tree2\x is found by its folder: index 0 if the first row's folder ends
                // with x, otherwise index 1.
                files.SelectedItem = files.Items[b.GetFileFolderElement(0, 0).EndsWith("x") ? 0 : 1];
                Ui.Click(form, "DeleteFileButton");
                // With x.txt gone, $INSTDIR\tree2\x holds no files and leaves the list.
                // $INSTDIR\tree2 stays because y.txt still sits under it.
                Assert.Contains("$INSTDIR\\tree2", b.GetFullDestinationList());
                Assert.DoesNotContain("$INSTDIR\\tree2\\x", b.GetFullDestinationList());

                // Only y.txt is left, now at index 0. Deleting it empties tree2 entirely, so its
                // folder goes too.
                files.SelectedItem = files.Items[0];
                Ui.Click(form, "DeleteFileButton");
                Assert.DoesNotContain("$INSTDIR\\tree2", b.GetFullDestinationList());
            }
        }

        /// <summary>
        /// a.exe of Main Group and b.exe of Second share $INSTDIR\bin; c.exe of Second alone uses
        /// $INSTDIR\only.
        /// </summary>
        [Fact]
        public void DeleteGroupPrunesOnlyTheFoldersThatNoRemainingFileUses()
        {
            string dir = Ui.TempDir();
            using (Form2 form = Ui.NewWizard())
            {
                Buffer b = Ui.BufferOf(form);
                // The group is added to the form and to the Buffer by hand, without the New Group
                // dialog, so the two stay in step.
                form.AddGroup("Second");
                b.AddGroupListElement("Second");
                b.AddFileListElement(0, Ui.NewFile(dir, "a.exe"), "$INSTDIR\\bin", "Always overwrite");
                b.AddFileListElement(1, Ui.NewFile(dir, "b.exe"), "$INSTDIR\\bin", "Always overwrite");
                b.AddFileListElement(1, Ui.NewFile(dir, "c.exe"), "$INSTDIR\\only", "Always overwrite");
                // Both folders are put into the destination list directly, so the test decides
                // what Delete Group has to prune.
                b.AddDestinationListElement("$INSTDIR\\bin");
                b.AddDestinationListElement("$INSTDIR\\only");
                ListView groups = Ui.Get<ListView>(form, "listBox2");
                // Selecting row 1 makes Second, with b.exe and c.exe, the group Delete Group
                // removes.
                groups.SelectedItem = groups.Items[1];
                Ui.Click(form, "DeleteGroupButton");

                Assert.Equal(new[] { "Main Group" }, Ui.Rows(form, "listBox2"));
                // $INSTDIR\bin survives because a.exe in Main Group still uses it. $INSTDIR\only
                // was used only by c.exe and is pruned.
                Assert.Contains("$INSTDIR\\bin", b.GetFullDestinationList());
                Assert.DoesNotContain("$INSTDIR\\only", b.GetFullDestinationList());
            }
        }
    }
}
