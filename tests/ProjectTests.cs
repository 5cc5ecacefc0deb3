/*
 * Saves a project with XmlClass.SaveXml from one wizard and loads it into a new one. The load
 * happens either by passing the path to Ui.NewWizard or by dropping the file on the window. The
 * tests write values straight into the first wizard's Buffer, so only saving and loading are under
 * test. They then compare the second wizard's Buffer and controls with those values. The last test
 * covers the save prompt shown on closing.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace InstallerMaker.Tests
{
    /// <summary>
    /// Saving a project and loading it back (job 7), through XmlClass and Form2's start with a
    /// project path.
    /// </summary>
    public class ProjectTests
    {
        [Fact]
        public void SavedProjectLoadsBackIntoEveryPage()
        {
            string dir = Ui.TempDir();
            string tool = Ui.NewFile(dir, "tool.exe");
            string guide = Ui.NewFile(dir, "guide.txt");
            // The project file sits in the same temp folder as the files it lists.
            string project = Path.Combine(dir, "app.dimprj");

            using (Form2 form = Ui.NewWizard())
            {
                Buffer b = Ui.BufferOf(form);
                b.SetAppName("Tool");
                b.SetAppVersion("1.2");
                b.SetAppPublisher("Acme");
                b.SetAppWebsite("https://acme.example");
                b.SetInstallerName("ToolSetup");
                b.SetInstallerLocation(dir);
                b.SetMainDirectoryText("$PROGRAMFILES\\${PRODUCT_NAME}");
                b.SetKeepNSISScript(true);
                b.SetStartMenuFolderStyle(2);
                b.AddGroupListElement("Docs");
                b.AddFileListElement(0, tool, "$INSTDIR", "Always overwrite");
                b.AddFileListElement(1, guide, "$INSTDIR\\doc", "Never overwrite");
                b.AddShortcutFile("$INSTDIR\\tool.exe", "Desktop");
                // Saved inside the using block, while the first form and its Buffer are still
                // alive.
                XmlClass.SaveXml(b, project);
            }

            // Passing the path makes the form load the project as it starts.
            using (Form2 form = Ui.NewWizard(project))
            {
                Buffer b = Ui.BufferOf(form);
                Assert.Equal("Tool", b.GetAppName());
                Assert.Equal("1.2", b.GetAppVersion());
                Assert.Equal("Acme", b.GetAppPublisher());
                Assert.Equal("https://acme.example", b.GetAppWebsite());
                Assert.Equal("ToolSetup", b.GetInstallerName());
                Assert.Equal(dir, b.GetInstallerLocation());
                Assert.Equal("$PROGRAMFILES\\${PRODUCT_NAME}", b.GetMainDirectoryText());
                Assert.True(b.GetKeepNSISScript());
                Assert.Equal(2, b.GetStartMenuFolderStyle());
                Assert.Equal(new[] { "Main Group", "Docs" }, Ui.Rows(form, "listBox2"));
                Assert.Equal("Docs", b.GetGroupListElement(1).GetGroupName());
                Assert.Equal(guide, b.GetFileListElement(1, 0));
                Assert.Equal("$INSTDIR\\doc", b.GetFileFolderElement(1, 0));
                Assert.Equal("Never overwrite", b.GetIfFileExistsElement(1, 0));
                Assert.Equal(tool, b.GetFileListElement(0, 0));
                // The shortcut rows and the name text box show that loading refreshed the pages,
                // not just the Buffer.
                Assert.Equal(new[] { "$INSTDIR\\tool.exe" }, Ui.Rows(form, "ShortcutList"));
                Assert.Equal("Desktop", b.GetShortcutDestination(0));
                Assert.Equal("Tool", Ui.Get<TextBox>(form, "ApplicationNameTextBox").Text);
            }
        }

        /// <summary>
        /// The project is dropped on the open window, which loads it.
        /// </summary>
        [Fact]
        public void LoadReselectsTheSavedGroupAndFile()
        {
            string dir = Ui.TempDir();
            string project = Path.Combine(dir, "app.dimprj");
            using (Form2 form = Ui.NewWizard())
            {
                Buffer b = Ui.BufferOf(form);
                form.AddGroup("Second");
                b.AddGroupListElement("Second");
                for (int i = 0; i < 5; i++)
                {
                    // Adds five files to group 1, f0.txt to f4.txt.
                    b.AddFileListElement(1, Ui.NewFile(dir, "f" + i + ".txt"), "$INSTDIR", "Always overwrite");
                }
                // The current group 1 and file 3 are saved with the project, so the load should
                // select them again.
                b.SetCurrentGroupIndex(1);
                b.SetCurrentFileIndex(3);
                XmlClass.SaveXml(b, project);
            }

            using (Form2 form = Ui.NewWizard())
            {
                Ui.DropProject(form, project);
                ListView files = Ui.Get<ListView>(form, "listBox1");
                // The file list shows group 1's five files, starting with f0.txt, with row 3
                // selected.
                Assert.Equal(Path.Combine(dir, "f0.txt"), files.Items[0].Text);
                Assert.Equal(5, files.Items.Count);
                Assert.Equal(3, files.SelectedItem.Index);
            }
        }

        /// <summary>
        /// Ticking an icon runs Page2Check, which puts the shown main directory back into the box;
        /// a load that changes a tick must still end with the saved main directory.
        /// </summary>
        [Fact]
        public void LoadOverAProjectWithAnotherIconTickKeepsTheSavedMainDirectory()
        {
            string project = Path.Combine(Ui.TempDir(), "app.dimprj");
            string[] saved;
            using (Form2 form = Ui.NewWizard())
            {
                Buffer b = Ui.BufferOf(form);
                // The typed directory goes into the destination list as well as becoming the main
                // directory. The saved list is kept for the final comparison.
                b.AddDestinationListElement("$PROGRAMFILES\\DemoTyped");
                b.SetMainDirectoryText("$PROGRAMFILES\\DemoTyped");
                saved = b.GetFullDestinationList().ToArray();
                XmlClass.SaveXml(b, project);
            }

            using (Form2 form = Ui.NewWizard())
            {
                // The second wizard starts with the icon box ticked and another main directory
                // shown. The load must therefore change the tick and still override what
                // Page2Check would put back.
                Ui.Get<CheckBox>(form, "customInstallIconCheckBox").Checked = true;
                Ui.Get<ComboBox>(form, "comboBoxInstalDir").Text = "$PROGRAMFILES\\${PRODUCT_NAME}";
                Ui.DropProject(form, project);
                Buffer b = Ui.BufferOf(form);
                Assert.Equal("$PROGRAMFILES\\DemoTyped", b.GetMainDirectoryText());
                Assert.Equal("$PROGRAMFILES\\DemoTyped", Ui.Get<ComboBox>(form, "comboBoxInstalDir").Text);
                // The destination list must match the saved one exactly. It may neither gain the
                // directory shown before the load nor lose the typed one.
                Assert.Equal(saved, b.GetFullDestinationList());
            }
        }

        [Fact]
        public void LoadSetsExactlyTheSavedLanguages()
        {
            string project = Path.Combine(Ui.TempDir(), "app.dimprj");
            int[] saved = { 21, 24, 46 };
            using (Form2 form = Ui.NewWizard())
            {
                Buffer b = Ui.BufferOf(form);
                // Index 16 is unticked and three others are ticked, so the saved set is exactly
                // 21, 24 and 46.
                b.SetLangListElement(16, false);
                foreach (int i in saved)
                {
                    b.SetLangListElement(i, true);
                }
                XmlClass.SaveXml(b, project);
            }

            using (Form2 form = Ui.NewWizard(project))
            {
                Buffer b = Ui.BufferOf(form);
                // Where with the method group keeps the indices whose flag is true. Both the
                // Buffer and the checked list box must match the saved set.
                Assert.Equal(saved, Enumerable.Range(0, b.GetLangListLength()).Where(b.GetLangListElement));
                Assert.Equal(saved, Ui.Get<CheckedListBox>(form, "checkedListBox1").CheckedIndices.Cast<int>());
            }
        }

        [Fact]
        public void ClosingTheWindowOffersToSave()
        {
            string project = Path.Combine(Ui.TempDir(), "app.dimprj");
            using (Form2 form = Ui.NewWizard())
            {
                // A current save path gives the close prompt a file to write to.
                Ui.BufferOf(form).SetCurrentSave(project);
                // Cancel on the prompt keeps the window open and writes nothing.
                using (Ui.Expect(Ui.Answer(DialogResult.Cancel)))
                {
                    form.Close();
                }
                Assert.True(form.Visible);
                Assert.False(File.Exists(project));

                // Yes saves the project to that path during Close.
                using (Ui.Expect(Ui.Answer(DialogResult.Yes)))
                {
                    form.Close();
                }
                Assert.True(File.Exists(project));
            }
        }
    }
}
