/*
 * Drives Form2's shortcut page through the Ui helpers: a project is built with
 * GeneratorTests.Project, the Add and Edit Shortcut dialogs are answered by queued steps, and the
 * results are checked in the ShortcutList view, in the Buffer and in the generated ToolSetup.nsi.
 * The second test sets start menu folder style 2 first and checks the publisher-nested path.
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
    /// Add Shortcut and Edit Shortcut as Form2 opens them, and the script they lead to (job 5).
    /// </summary>
    public class ShortcutTests
    {
        /// <summary>
        /// Builds one dialog step that selects a file and a destination, then presses the given OK
        /// button; Ui.Expect runs it on the modal dialog that the next click opens.
        /// </summary>
        static Action<Form> Choose(string file, string destination, string ok)
        {
            return dialog =>
            {
                Ui.Get<ComboBox>(dialog, "FileComboBox").SelectedItem = file;
                Ui.Get<ComboBox>(dialog, "DestinationComboBox").SelectedItem = destination;
                Ui.Press(dialog, ok);
            };
        }

        [Fact]
        public void ShortcutsAddedAndEditedReachListProjectAndScript()
        {
            string dir = Ui.TempDir();
            using (Form2 form = Ui.NewWizard())
            {
                Buffer b = GeneratorTests.Project(form, dir);
                b.SetKeepNSISScript(true);
                Ui.Click(form, "nextButton1");
                using (Ui.Expect(Choose("$INSTDIR\\a.exe", "Desktop", "AddShortcutOK")))
                {
                    Ui.Click(form, "AddShortcutButton");
                }
                using (Ui.Expect(Choose("$INSTDIR\\doc\\readme.txt", "Folder inside Start Menu", "AddShortcutOK")))
                {
                    Ui.Click(form, "AddShortcutButton");
                }

                ListView list = Ui.Get<ListView>(form, "ShortcutList");
                // Selecting row 0 makes Edit act on the a.exe entry, which is why a.exe keeps
                // first place with its destination changed to Start Menu.
                list.SelectedItem = list.Items[0];
                string[] shown = null;
                // The first step only reads the fields and leaves the dialog open, so on a later
                // tick the same dialog is handed to the Choose step.
                using (Ui.Expect(dialog => shown = new[] { Ui.Get<ComboBox>(dialog, "FileComboBox").Text, Ui.Get<ComboBox>(dialog, "DestinationComboBox").Text },
                    Choose("$INSTDIR\\a.exe", "Start Menu", "EditShortcutOK")))
                {
                    Ui.Click(form, "EditShortcutButton");
                }
                Assert.Equal(new[] { "$INSTDIR\\a.exe", "Desktop" }, shown);

                List<string> said = new List<string>();
                // Pressing OK with nothing chosen brings up exactly one message box, which is
                // answered and recorded; Cancel then closes the dialog, so the list keeps its two
                // entries.
                using (Ui.Expect(dialog => Ui.Press(dialog, "AddShortcutOK"), Ui.Answer(DialogResult.OK, said), dialog => Ui.Press(dialog, "AddShortcutCancel")))
                {
                    Ui.Click(form, "AddShortcutButton");
                }
                Assert.Single(said);

                string[] expected = { "$INSTDIR\\a.exe|Start Menu", "$INSTDIR\\doc\\readme.txt|Folder inside Start Menu" };
                Assert.Equal(expected, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + "|" + i.SubItems[1].Text));
                // The Buffer must hold the same shortcuts in the same order as the list view.
                Assert.Equal(expected, Enumerable.Range(0, b.GetShortcutListLength()).Select(i => b.GetShortcutFile(i) + "|" + b.GetShortcutDestination(i)));

                GeneratorTests.Generate(b);
                string script = File.ReadAllText(Path.Combine(dir, "ToolSetup.nsi"));
                // Start Menu maps to $STARTMENU, and each link is named after the target's file
                // name plus .lnk.
                Assert.Contains("CreateShortCut \"$STARTMENU\\a.exe.lnk\" \"$INSTDIR\\a.exe\"", script);
                Assert.Contains("Delete \"$STARTMENU\\a.exe.lnk\"", script);
                Assert.Contains("CreateShortCut \"$SMPROGRAMS\\${PRODUCT_NAME}\\readme.txt.lnk\" \"$INSTDIR\\doc\\readme.txt\"", script);
                Assert.Contains("Delete \"$SMPROGRAMS\\${PRODUCT_NAME}\\readme.txt.lnk\"", script);
            }
        }

        [Fact]
        public void FolderInsideStartMenuOfThePublisherStyleGoesToThePublisherFolder()
        {
            string dir = Ui.TempDir();
            using (Form2 form = Ui.NewWizard())
            {
                Buffer b = GeneratorTests.Project(form, dir);
                b.SetKeepNSISScript(true);
                // Style 2 places "Folder inside Start Menu" under
                // ${PRODUCT_PUBLISHER}\${PRODUCT_NAME}, as the assertions below expect.
                form.SetStartMenuFolderStyle(2);
                Ui.Click(form, "nextButton1");
                using (Ui.Expect(Choose("$INSTDIR\\a.exe", "Folder inside Start Menu", "AddShortcutOK")))
                {
                    Ui.Click(form, "AddShortcutButton");
                }

                Assert.Contains("completed successfully", GeneratorTests.Generate(b));
                string script = File.ReadAllText(Path.Combine(dir, "ToolSetup.nsi"));
                Assert.Contains("CreateShortCut \"$SMPROGRAMS\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}\\a.exe.lnk\"", script);
                Assert.Contains("Delete \"$SMPROGRAMS\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}\\a.exe.lnk\"", script);
            }
        }
    }
}
