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
        static Action<Form> Fill(string source, string destination, string ok)
        {
            return dialog =>
            {
                Ui.Get<TextBox>(dialog, "textBox").Text = source;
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
                using (Ui.Expect(Fill(file, "$INSTDIR\\bin", "AddFileOK")))
                {
                    Ui.Click(form, "AddFileButton");
                }
                List<string> said = new List<string>();
                using (Ui.Expect(Fill(file, "$INSTDIR\\bin", "AddFileOK"), Ui.Answer(DialogResult.OK, said), dialog => Ui.Press(dialog, "AddFileCancel")))
                {
                    Ui.Click(form, "AddFileButton");
                }
                Assert.Equal(new[] { "This file is already listed in Main Group." }, said);
                Assert.Equal(1, Ui.BufferOf(form).GetFileListLength(0));
                Assert.Single(Ui.Rows(form, "listBox1"));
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
            string full = Directory.GetDirectories(app)[0];
            string file = Ui.NewFile(full, "x.txt");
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
                Assert.Contains(folder, b.GetFullDestinationList());
                Assert.Contains("$INSTDIR\\data\\app", b.GetFullDestinationList());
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
                form.AddGroup("Second");
                b.AddGroupListElement("Second");
                b.AddFileListElement(0, Ui.NewFile(dir, "a.exe"), "$INSTDIR\\bin", "Always overwrite");
                b.AddFileListElement(1, Ui.NewFile(dir, "b.exe"), "$INSTDIR\\bin", "Always overwrite");
                b.AddFileListElement(1, Ui.NewFile(dir, "c.exe"), "$INSTDIR\\only", "Always overwrite");
                b.AddDestinationListElement("$INSTDIR\\bin");
                b.AddDestinationListElement("$INSTDIR\\only");
                ListView groups = Ui.Get<ListView>(form, "listBox2");
                groups.SelectedItem = groups.Items[1];
                Ui.Click(form, "DeleteGroupButton");

                Assert.Equal(new[] { "Main Group" }, Ui.Rows(form, "listBox2"));
                Assert.Contains("$INSTDIR\\bin", b.GetFullDestinationList());
                Assert.DoesNotContain("$INSTDIR\\only", b.GetFullDestinationList());
            }
        }
    }
}
