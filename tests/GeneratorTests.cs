/*
 * Runs Generator.generateInstaller end to end on a small two-group project and checks the files it
 * leaves in the installer folder and the message it shows. Project fills the wizard's Buffer and
 * creates the source files under the same temp folder. Generate registers makensis through
 * Ui.RegisterNsis and returns the text of the closing message box. The tests then read
 * ToolSetup.exe or, when the script is kept, ToolSetup.nsi and look for particular NSIS lines. One
 * test goes through Form2's generate button instead, to check its validation.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace InstallerMaker.Tests
{
    /// <summary>
    /// Generator.generateInstaller with the real makensis behind the stand-in (job 6).
    /// </summary>
    public class GeneratorTests
    {
        /// <summary>
        /// A project as the wizard's own Buffer holds it, with a.exe in $INSTDIR and readme.txt in
        /// $INSTDIR\doc, its installer going to a fresh folder.
        /// </summary>
        public static Buffer Project(Form2 form, string dir)
        {
            // Works on the form's own Buffer, so every setting made here is also what the form
            // holds.
            Buffer b = Ui.BufferOf(form);
            b.SetAppName("Tool");
            b.SetAppVersion("1.0");
            b.SetAppPublisher("Acme");
            b.SetMainDirectoryText("$PROGRAMFILES\\${PRODUCT_NAME}");
            b.SetInstallerName("ToolSetup");
            b.SetInstallerLocation(dir);
            // Adds group 1 for readme.txt, while a.exe goes into the wizard's existing group 0.
            b.AddGroupListElement("Docs");
            b.AddFileListElement(0, Ui.NewFile(Path.Combine(dir, "src"), "a.exe"), "$INSTDIR", "Always overwrite");
            b.AddFileListElement(1, Ui.NewFile(Path.Combine(dir, "src", "doc"), "readme.txt"), "$INSTDIR\\doc", "Overwrite if newer");
            return b;
        }

        /// <summary>
        /// Generates, answering the closing message box with No, and returns what it said.
        /// </summary>
        public static string Generate(Buffer b)
        {
            Ui.RegisterNsis();
            List<string> said = new List<string>();
            using (Ui.Expect(Ui.Answer(DialogResult.No, said)))
            {
                // The answer is queued before the call because the closing message box comes up
                // during it. said[0] is that box's text.
                Generator.generateInstaller(b);
            }
            return said[0];
        }

        [Fact]
        public void GenerateMakesTheInstallerAndKeepsTheScriptOnlyWhenAsked()
        {
            string dir = Ui.TempDir();
            using (Form2 form = Ui.NewWizard())
            {
                Buffer b = Project(form, dir);

                Assert.Contains("completed successfully", Generate(b));
                // Bytes 0 and 1 must be M and Z, the Windows executable header, so a real
                // installer was written and not an empty file.
                byte[] exe = File.ReadAllBytes(Path.Combine(dir, "ToolSetup.exe"));
                Assert.Equal((byte)'M', exe[0]);
                Assert.Equal((byte)'Z', exe[1]);
                // Without SetKeepNSISScript, no script remains beside the installer.
                Assert.False(File.Exists(Path.Combine(dir, "ToolSetup.nsi")));

                b.SetKeepNSISScript(true);
                Assert.Contains("completed successfully", Generate(b));
                string script = File.ReadAllText(Path.Combine(dir, "ToolSetup.nsi"));
                Assert.Contains("SetOutPath \"$INSTDIR\\doc\"", script);
                // The script must name readme.txt by the full source path the Buffer stores, under
                // the SetOutPath for its folder.
                Assert.Contains("File \"" + b.GetFileListElement(1, 0) + "\"", script);
            }
        }

        [Fact]
        public void GenerateReportsFailureWhenMakensisFails()
        {
            string dir = Ui.TempDir();
            using (Form2 form = Ui.NewWizard())
            {
                Buffer b = Project(form, dir);
                // Deleting a listed source file makes makensis fail. This must show up as an
                // unsuccessful result, with no installer left behind.
                File.Delete(b.GetFileListElement(1, 0));

                Assert.Contains("ended unsuccessfully", Generate(b));
                Assert.False(File.Exists(Path.Combine(dir, "ToolSetup.exe")));
            }
        }

        /// <summary>
        /// Another program holds the licence open for reading only, so opening it for writing fails.
        /// </summary>
        [Fact]
        public void ALicenceOthersHoldOpenForReadingIsStillShown()
        {
            string dir = Ui.TempDir();
            string licence = Ui.NewFile(dir, "licence.txt", "Use it well.");
            using (Form2 form = Ui.NewWizard())
            using (new FileStream(licence, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Buffer b = Project(form, dir);
                b.SetLicense(true);
                // The licence path is the file held open above with FileShare.Read only.
                b.SetLicenseText(licence);
                b.SetKeepNSISScript(true);

                Assert.Contains("completed successfully", Generate(b));
                // The licence page macro shows that the licence was read despite the open handle.
                Assert.Contains("!insertmacro MUI_PAGE_LICENSE", File.ReadAllText(Path.Combine(dir, "ToolSetup.nsi")));
            }
        }

        [Fact]
        public void TheWebsiteIsWrittenOnlyWhenOneIsSet()
        {
            string dir = Ui.TempDir();
            using (Form2 form = Ui.NewWizard())
            {
                Buffer b = Project(form, dir);
                b.SetKeepNSISScript(true);

                Assert.Contains("completed successfully", Generate(b));
                // With no website set, PRODUCT_WEB_SITE appears nowhere in the script.
                Assert.DoesNotContain("PRODUCT_WEB_SITE", File.ReadAllText(Path.Combine(dir, "ToolSetup.nsi")));

                b.SetAppWebsite("https://acme.example");
                Assert.Contains("completed successfully", Generate(b));
                // Once a website is set, the URLInfoAbout registry value refers to the define.
                Assert.Contains("\"URLInfoAbout\" \"${PRODUCT_WEB_SITE}\"", File.ReadAllText(Path.Combine(dir, "ToolSetup.nsi")));
            }
        }

        [Fact]
        public void WithTheDirectoryPageTheInstallKeepsTheFolderTheUserChose()
        {
            string dir = Ui.TempDir();
            using (Form2 form = Ui.NewWizard())
            {
                Buffer b = Project(form, dir);
                b.SetKeepNSISScript(true);
                // Ticking the user directory option must add the directory page and leave out any
                // StrCpy into $INSTDIR, which would replace the folder the user picked.
                b.SetInstallDirectoryUserCheckbox(true);

                Assert.Contains("completed successfully", Generate(b));
                string script = File.ReadAllText(Path.Combine(dir, "ToolSetup.nsi"));
                Assert.Contains("!insertmacro MUI_PAGE_DIRECTORY", script);
                Assert.DoesNotContain("StrCpy $INSTDIR", script);
            }
        }

        /// <summary>
        /// A failed ReadRegStr leaves the error flag set, and ${DoUntil} ${Errors} would then skip
        /// the next search for an OPEN slot.
        /// </summary>
        [Fact]
        public void EverySearchForAnExcelAddinSlotStartsWithTheErrorFlagCleared()
        {
            string dir = Ui.TempDir();
            using (Form2 form = Ui.NewWizard())
            {
                Buffer b = Project(form, dir);
                b.SetKeepNSISScript(true);
                // Adds two more files with the add-in flag true, one in each group.
                b.AddFileListElement(0, Ui.NewFile(Path.Combine(dir, "src"), "one.xla"), "$INSTDIR", "Always overwrite", true);
                b.AddFileListElement(1, Ui.NewFile(Path.Combine(dir, "src"), "two.xla"), "$INSTDIR\\doc", "Always overwrite", true);

                Assert.Contains("completed successfully", Generate(b));
                string[] lines = File.ReadAllLines(Path.Combine(dir, "ToolSetup.nsi"));
                // Collects the index of every DoUntil line. Starting at 1 keeps lines[i - 1] in
                // range.
                int[] searches = Enumerable.Range(1, lines.Length - 1).Where(i => lines[i].Trim() == "${DoUntil} ${Errors}").ToArray();
                // This project, with its two add-ins, yields four such loops in the script.
                Assert.Equal(4, searches.Length);
                // Each loop must come directly after a ClearErrors line.
                Assert.All(searches, i => Assert.Equal("ClearErrors", lines[i - 1].Trim()));
            }
        }

        [Fact]
        public void GenerateButtonRefusesAMissingInstallerLocation()
        {
            string dir = Ui.TempDir();
            using (Form2 form = Ui.NewWizard())
            {
                Buffer b = Project(form, dir);
                // Name and version are filled in so that the location is the only thing wrong.
                Ui.Get<TextBox>(form, "ApplicationNameTextBox").Text = "Tool";
                Ui.Get<TextBox>(form, "ApplicationVersionTextBox").Text = "1.0";
                // The Buffer still points at dir, which exists, so the refusal must come from the
                // missing folder typed in the text box.
                Ui.Get<TextBox>(form, "installerLocationTextBox").Text = Path.Combine(dir, "missing");
                List<string> said = new List<string>();
                using (Ui.Expect(Ui.Answer(DialogResult.OK, said)))
                {
                    Ui.Click(form, "generateButton");
                }
                Assert.Equal(new[] { "Installer Location is not valid" }, said);
                // No script was written, so the refusal came before any generation.
                Assert.False(File.Exists(Path.Combine(dir, "ToolSetup.nsi")));
            }
        }
    }
}
