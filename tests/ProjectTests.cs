using System.IO;
using System.Windows.Forms;
using Xunit;

namespace InstallerMaker.Tests
{
    /// <summary>
    /// Saving a project and loading it back (job 7).
    /// </summary>
    public class ProjectTests
    {
        [Fact]
        public void SavedProjectLoadsBackIntoEveryPage()
        {
            string dir = Ui.TempDir();
            string tool = Ui.NewFile(dir, "tool.exe");
            string guide = Ui.NewFile(dir, "guide.txt");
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
                XmlClass.SaveXml(b, project);
            }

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
                Assert.Equal(new[] { "$INSTDIR\\tool.exe" }, Ui.Rows(form, "ShortcutList"));
                Assert.Equal("Desktop", b.GetShortcutDestination(0));
                Assert.Equal("Tool", Ui.Get<TextBox>(form, "ApplicationNameTextBox").Text);
            }
        }
    }
}
