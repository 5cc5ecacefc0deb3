/*
 * Works the wizard's second page, reached with the next button, and checks how its main directory
 * choices feed the Buffer. Changing the main directory combo updates the Buffer's main directory
 * and its destination list. The list must keep folders that are still offered or still used by a
 * file and drop those no longer needed.
 */
using System.Windows.Forms;
using Xunit;

namespace InstallerMaker.Tests
{
    /// <summary>
    /// Page 2, installer settings (job 3).
    /// </summary>
    public class SettingsPageTests
    {
        [Fact]
        public void AStandardMainDirectoryStaysOfferedAfterAnotherIsChosen()
        {
            using (Form2 form = Ui.NewWizard())
            {
                Ui.Click(form, "nextButton");
                ComboBox directories = Ui.Get<ComboBox>(form, "comboBoxInstalDir");
                // Picks one standard directory and then another. The first must stay in the
                // destination list because it is still offered.
                directories.SelectedItem = "${MYDOCUMENTS}\\${PRODUCT_NAME}";
                directories.SelectedItem = "$PROGRAMFILES\\${PRODUCT_NAME}";

                Buffer b = Ui.BufferOf(form);
                Assert.Equal("$PROGRAMFILES\\${PRODUCT_NAME}", b.GetMainDirectoryText());
                Assert.Contains("${MYDOCUMENTS}\\${PRODUCT_NAME}", b.GetFullDestinationList());
            }
        }

        [Fact]
        public void UserDefinedMainDirectoryCanBeTickedAgainAfterUnticking()
        {
            using (Form2 form = Ui.NewWizard())
            {
                Ui.Click(form, "nextButton");
                CheckBox box = Ui.Get<CheckBox>(form, "MainDirectoryUserCheckbox");
                Buffer b = Ui.BufferOf(form);
                box.Checked = true;
                // Unticking must clear the Buffer flag and leave the box enabled, so it can be
                // ticked again.
                box.Checked = false;
                Assert.False(b.GetInstallDirectoryUserCheckbox());
                Assert.True(box.Enabled);

                box.Checked = true;
                Assert.True(b.GetInstallDirectoryUserCheckbox());
            }
        }

        /// <summary>
        /// A file sits in $INSTDIR\bin\y; the main directory moves from $INSTDIR\bin\x elsewhere.
        /// </summary>
        [Fact]
        public void ChangingTheMainDirectoryKeepsAParentFolderThatAnotherSubfolderUses()
        {
            using (Form2 form = Ui.NewWizard())
            {
                Buffer b = Ui.BufferOf(form);
                b.AddDestinationListElement("$INSTDIR\\bin");
                // a.exe is only a name, not a real file; what matters is its folder
                // $INSTDIR\bin\y.
                b.AddFileListElement(0, "a.exe", "$INSTDIR\\bin\\y", "Always overwrite");
                ComboBox directories = Ui.Get<ComboBox>(form, "comboBoxInstalDir");
                // The first assignment makes $INSTDIR\bin\x the main directory and the second
                // moves away from it. That folder should be dropped, while $INSTDIR\bin, the
                // parent of the file's folder, stays.
                directories.Text = "$INSTDIR\\bin\\x";
                directories.Text = "$PROGRAMFILES\\${PRODUCT_NAME}";

                Assert.DoesNotContain("$INSTDIR\\bin\\x", b.GetFullDestinationList());
                Assert.Contains("$INSTDIR\\bin", b.GetFullDestinationList());
            }
        }

        [Fact]
        public void EveryStandardMainDirectoryIsFoundOnANewProject()
        {
            using (Form2 form = Ui.NewWizard())
            {
                Buffer b = Ui.BufferOf(form);
                // The folder is passed as the assertion message, so a failing check names it.
                Assert.All(b.GetFullDestinationList(), folder => Assert.True(b.SearchDestinationListElement(folder), folder));
            }
        }
    }
}
