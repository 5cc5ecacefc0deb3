using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace InstallerMaker.Tests
{
    /// <summary>
    /// The start's NSIS check (job 1) and the About box (job 8).
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void CheckInstalledNeedsTheNsisKeysDefaultValue()
        {
            // Registered first, so that the deletion below is what takes NSIS away.
            Ui.RegisterNsis();
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Wow6432Node\NSIS", false);
            Assert.False(Program.checkInstalled("Nullsoft Install System"));

            Ui.RegisterNsis();
            Assert.True(Program.checkInstalled("Nullsoft Install System"));
        }

        [Fact]
        public void AboutShowsTheProgramsVersion()
        {
            using (Form2 form = Ui.NewWizard())
            {
                string version = null;
                using (Ui.Expect(about =>
                {
                    version = Ui.Get<Label>(about, "VersionLabel").Text;
                    Ui.Press(about, "AboutOK");
                }))
                {
                    Ui.Click(form, "aboutToolStripMenuItem1");
                }
                Assert.Equal("Version 1.0.0.0", version);
            }
        }
    }
}
