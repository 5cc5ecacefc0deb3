/*
 * Builds an NSIS installer from the settings held in a Buffer. It writes a complete .nsi script,
 * runs makensis on it and reports the result in message boxes. generateInstaller writes the script
 * in one pass, from top to bottom: defines, wizard pages, languages, the main install section,
 * shortcut and registry sections, then an Uninstall section that mirrors what was installed. Facts
 * settled while writing the install part are kept in locals and read again when the uninstall part
 * is written. These include whether a Start Menu folder is needed, whether a publisher folder was
 * created and which files are Excel add-ins, so the sections must be emitted in this order. The
 * script file is closed before GetNSISLocation supplies the compiler's folder from the registry.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace InstallerMaker
{
    /// <summary>
    /// Holds only static members; generateInstaller does the work and calls GetNSISLocation once
    /// the script file has been written and closed.
    /// </summary>
    class Generator
    {
        /// <summary>
        /// Reads the unnamed default value of HKLM SOFTWARE\Wow6432Node\NSIS and returns it as
        /// text; when the key cannot be opened or has no default value, the result is the empty
        /// string rather than null.
        /// </summary>
        private static string GetNSISLocation()
        {
            // Starts empty so callers always get a string they can append makensis.exe to.
            String NSISLocation = "";

            // OpenSubKey returns null for a missing key, which the null-conditional call below
            // tolerates; the using block disposes the key only when one was opened.
            using (RegistryKey o = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\NSIS"))
            {
                // Passing null to GetValue reads the key's default (unnamed) value.
                object NSISLoc = o?.GetValue(null);
                if (NSISLoc != null)
                {
                    NSISLocation = NSISLoc.ToString();
                }
            }
            return NSISLocation;
        }

        /// <summary>
        /// Writes the script to the installer location, compiles it and shows the outcome. One
        /// outer try turns any exception into the same failure message. Every setting is read from
        /// b on demand, so the script reflects b's state at the moment each line is written.
        /// </summary>
        public static void generateInstaller(Buffer b)
        {
            try
            {
                // The script path is the installer location, a backslash, the installer name and
                // .nsi; for example C:\Out and MyApp give C:\Out\MyApp.nsi. This path is later
                // passed to makensis, and its folder becomes the OutFile folder.
                string t = b.GetInstallerLocation();
                t = t + "\\" + b.GetInstallerName() + ".nsi";
                // A script left over from an earlier run is removed before the new one is created.
                if (File.Exists(t))
                {
                    File.Delete(t);
                }
                // licenseText keeps the original license path; it is read again if the file has to
                // be re-encoded into the temporary copy.
                String licenseText = b.GetLicenseText();
                // Temporary copy path made of the temp folder, a fresh GUID and the license file
                // name, such as ...\Temp\<guid>license.txt, so repeated runs never reuse a name.
                // It is computed even when no license is used; the cleanup after compilation
                // deletes it only if the file was actually created.
                String licenseTextPath = Path.GetTempPath() + Guid.NewGuid().ToString() + Path.GetFileName(b.GetLicenseText());
                // Encoding.Unicode writes UTF-16 with a byte order mark, and FileMode.Create
                // truncates any file at this path. The writer must be disposed before makensis
                // reads the script, which is why compilation starts only after this using block.
                using (StreamWriter sw = new StreamWriter(new FileStream(t, FileMode.Create), Encoding.Unicode))
                {
                    // The group count is read once and reused by every group loop in the install,
                    // registry and uninstall parts.
                    int groupListLength = b.GetGroupListLength();
                    sw.WriteLine(";Script generated with IxlaRex InstallerMaker");
                    sw.WriteLine("!include \"MUI.nsh\"");
                    // MUI_ABORTWARNING makes the wizard ask for confirmation when the user cancels
                    // installation.
                    sw.WriteLine("!define MUI_ABORTWARNING");
                    // Unicode true makes makensis build a Unicode installer, which fits the UTF-16
                    // script written here.
                    sw.WriteLine("Unicode true");
                    sw.WriteLine("!include \"MUI2.nsh\"");
                    // The PRODUCT_* defines are referenced later through ${...} in the Name line,
                    // registry writes and shortcut paths, so they must be written before any of
                    // those.
                    sw.WriteLine("!define PRODUCT_NAME \"" + b.GetAppName() + "\"");
                    sw.WriteLine("!define PRODUCT_VERSION \"" + b.GetAppVersion() + "\"");
                    sw.WriteLine("!define PRODUCT_PUBLISHER \"" + b.GetAppPublisher() + "\"");
                    // PRODUCT_WEB_SITE is defined only for a non-blank website, and each later use
                    // of the define is guarded by the same IsNullOrWhiteSpace test.
                    if (!string.IsNullOrWhiteSpace(b.GetAppWebsite())) { sw.WriteLine("!define PRODUCT_WEB_SITE \"" + b.GetAppWebsite() + "\""); }
                    // The uninstall registry key is named after the product under HKLM; the -Post
                    // section fills it and the Uninstall section deletes it last.
                    sw.WriteLine("!define PRODUCT_UNINST_KEY \"Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\${PRODUCT_NAME}\"");
                    sw.WriteLine("!define PRODUCT_UNINST_ROOT_KEY \"HKLM\"");
                    // Style 0 is the mode that shows the MUI start menu page. The value name
                    // defined here is where that page stores the chosen folder, which
                    // MUI_STARTMENU_GETFOLDER reads back in the uninstaller.
                    if (b.GetStartMenuFolderStyle() == 0)
                    {
                        sw.WriteLine("!define PRODUCT_STARTMENU_REGVAL \"NSIS:StartMenuDir\"");
                    }
                    // A custom installer icon is used only when it is enabled, non-blank and its
                    // last three characters contain ico in any case; for example C:\art\Setup.ICO
                    // gives ICO, lowered to ico. Otherwise the stock NSIS icon is used. The
                    // precedence is (flag & not-blank) && extension test, so Substring never runs
                    // on a blank path.
                    if (b.GetCustomInstall() & !string.IsNullOrWhiteSpace(b.GetCustomInstallText()) && b.GetCustomInstallText().Substring(b.GetCustomInstallText().Length - 3).ToLower().Contains("ico"))
                    {
                        // GetFullPath turns a relative icon path into an absolute one based on the
                        // current directory, so makensis finds the same file whatever folder it
                        // resolves paths from.
                        sw.WriteLine("!define MUI_ICON \"" + Path.GetFullPath(b.GetCustomInstallText()) + "\"");
                    }
                    else { sw.WriteLine("!define MUI_ICON \"${NSISDIR}\\Contrib\\Graphics\\Icons\\modern-install.ico\""); }
                    // MYDOCUMENTS is an alias for register $0, which .onInit fills with the
                    // Personal shell folder before any section runs.
                    sw.WriteLine("!define MYDOCUMENTS $0 ");
                    // Uses the same extension test as the installer icon, applied to the
                    // uninstaller icon path.
                    if (b.GetCustomUninstall() & !string.IsNullOrWhiteSpace(b.GetCustomUninstallText()) && b.GetCustomUninstallText().Substring(b.GetCustomUninstallText().Length - 3).ToLower().Contains("ico"))
                    {
                        sw.WriteLine("!define MUI_UNICON \"" + Path.GetFullPath(b.GetCustomUninstallText()) + "\"");
                    }
                    else { sw.WriteLine("!define MUI_UNICON \"${NSISDIR}\\Contrib\\Graphics\\Icons\\modern-uninstall.ico\""); }
                    // The publisher text replaces the default branding line shown at the bottom of
                    // the wizard.
                    sw.WriteLine("BrandingText \"" + b.GetAppPublisher() + "\"");
                    // Page macros are emitted in display order: welcome, optional start menu,
                    // optional directory, optional license, install files, then finish.
                    sw.WriteLine("!insertmacro MUI_PAGE_WELCOME");
                    if (b.GetStartMenuFolderStyle() == 0)
                    {
                        // $ICONS_GROUP receives the folder chosen on the start menu page and is
                        // used in every style-0 shortcut and deletion path.
                        sw.WriteLine("var ICONS_GROUP");
                        // NODISABLE removes the option to skip shortcut creation, so the style-0
                        // shortcut lines always have a folder to write to.
                        sw.WriteLine("!define MUI_STARTMENUPAGE_NODISABLE");
                        sw.WriteLine("!define MUI_STARTMENUPAGE_DEFAULTFOLDER \"${PRODUCT_NAME}\"");
                        sw.WriteLine("!define MUI_STARTMENUPAGE_REGISTRY_ROOT \"${PRODUCT_UNINST_ROOT_KEY}\"");
                        sw.WriteLine("!define MUI_STARTMENUPAGE_REGISTRY_KEY \"${PRODUCT_UNINST_KEY}\"");
                        sw.WriteLine("!define MUI_STARTMENUPAGE_REGISTRY_VALUENAME \"${PRODUCT_STARTMENU_REGVAL}\"");
                        sw.WriteLine("!insertmacro MUI_PAGE_STARTMENU Application $ICONS_GROUP");
                    }
                    // Without the directory page, InstallDir gives $INSTDIR its value and the main
                    // section sets it again explicitly.
                    if (b.GetInstallDirectoryUserCheckbox()) { sw.WriteLine("!insertmacro MUI_PAGE_DIRECTORY"); }
                    // publisherFolderCreated keeps the Publisher\Product CreateDirectory to one
                    // line in the shortcut loop; later it also decides whether the uninstaller
                    // removes that folder pair.
                    bool publisherFolderCreated = false;
                    // startMenuFolderNeeded is settled before the shortcut loop. It controls the
                    // CreateDirectory step, the WRITE_BEGIN/END pairing and which RMDir the
                    // uninstaller emits.
                    bool startMenuFolderNeeded = false;
                    // Collects a (group index, file index) pair for each Excel add-in file, in the
                    // order the keys are registered; the uninstaller walks the list in the same
                    // order.
                    List<KeyValuePair<int, int>> addInGroupIndexAndFileIndexToInstall = new List<KeyValuePair<int, int>>();
                    // A license page is added only when the option is on, the path is non-blank
                    // and it ends in txt or rtf. Other extensions get no page, but the file is
                    // still copied into $INSTDIR further down.
                    if (b.GetLicense() && !string.IsNullOrWhiteSpace(b.GetLicenseText()))
                    {
                        // For example C:\docs\EULA.RTF yields RTF, lowered to rtf, so it
                        // qualifies.
                        if (b.GetLicenseText().Substring(b.GetLicenseText().Length - 3).ToLower().Contains("txt") ||
                            b.GetLicenseText().Substring(b.GetLicenseText().Length - 3).ToLower().Contains("rtf"))
                        {
                            // Style 0 asks for accept/decline radio buttons and style 1 for a
                            // checkbox; any other value keeps the default accept button.
                            if (b.GetLicenseStyle() == 0)
                            {
                                sw.WriteLine("!define MUI_LICENSEPAGE_RADIOBUTTONS");
                            }
                            else if (b.GetLicenseStyle() == 1)
                            {
                                sw.WriteLine("!define MUI_LICENSEPAGE_CHECKBOX");
                            }
                            // The inner try covers reading the original and writing the temporary
                            // copy. On failure it shows a message and generation goes on, and the
                            // script has no license page because the page line is written only
                            // after the file work succeeds.
                            try
                            {
                                // Check the BOM
                                using (FileStream fs = new FileStream(b.GetLicenseText(), FileMode.Open, FileAccess.Read))
                                {
                                    // The first bytes are collected as uppercase two-digit hex;
                                    // the bytes EF BB BF become EFBBBF.
                                    int value;
                                    string str = "";
                                    int i = 0;
                                    // The byte is read before i is tested, but only three are
                                    // appended. A file shorter than three bytes gives a shorter
                                    // string, which never matches and is treated as having no
                                    // mark.
                                    while (((value = fs.ReadByte()) != -1) && (i<3)) // Read only first three bytes
                                    {
                                        str += string.Format("{0:X2}", value);
                                        ++i;
                                    }
                                    // Closing here releases the handle before ReadAllText opens
                                    // the same file again.
                                    fs.Close();
                                    // Any file that does not start with the UTF-8 mark, including
                                    // a UTF-16 file with its own mark, is rewritten into the
                                    // temporary copy as UTF-8 with a mark.
                                    if (str != "EFBBBF")
                                    {
                                        //UTF-8 omitting byte order mark
                                        Encoding utf8ValidEncoding = Encoding.UTF8;
                                        // The copy is created with only the UTF-8 preamble;
                                        // BinaryWriter.Write(byte[]) writes the raw bytes without
                                        // a length prefix.
                                        using (FileStream fileStream = new FileStream(licenseTextPath, FileMode.Create))
                                        using (BinaryWriter bw = new BinaryWriter(fileStream, utf8ValidEncoding))
                                        {
                                            bw.Write(utf8ValidEncoding.GetPreamble());
                                        }
                                        // ReadAllText decodes using any mark it finds and UTF-8
                                        // otherwise. AppendAllText then adds the text as UTF-8
                                        // without a second mark, so the copy starts with exactly
                                        // one.
                                        String text = File.ReadAllText(licenseText);
                                        File.AppendAllText(licenseTextPath, text);
                                        sw.WriteLine("");
                                        sw.WriteLine(";IxlaRex InstallerMaker has detected that your license is not saved in a UTF-8-BOM format");
                                        sw.WriteLine(";Since this can cause display issues in the installer, the file was converted into a temporary" +
                                            " UTF-8-BOM format file");
                                        sw.WriteLine(";This temporary file was removed after installer generation, so this script will fail here");
                                        sw.WriteLine(";WHAT YOU MUST DO: save your license file as a UTF-8-BOM format file," +
                                            " and put the location to that file instead of the temporary file:");
                                        // The script names the copy by its full path, and that
                                        // file exists only until the cleanup that follows
                                        // makensis.
                                        sw.WriteLine("!insertmacro MUI_PAGE_LICENSE \"" + Path.GetFullPath(licenseTextPath) + "\"");
                                        sw.WriteLine("");
                                    }
                                    else
                                    {
                                        // A file that already starts with the UTF-8 mark is
                                        // referenced at its original path and left unchanged.
                                        sw.WriteLine("!insertmacro MUI_PAGE_LICENSE \"" + b.GetLicenseText() + "\"");
                                    }
                                }
                            }
                            catch (UnauthorizedAccessException)
                            {
                                // The message appears in the middle of generation; the script is
                                // still finished and compiled, just without a license page.
                                MessageBox.Show("Unauthorized access on license text. Your license maybe improperly displayed.");
                            }
                            catch (IOException)
                            {
                                MessageBox.Show("Error while adjusting license text. Your license maybe improperly displayed.");
                            }
                        }
                    }
                    // Finish page defines below must come before MUI_PAGE_FINISH, because MUI
                    // reads them when that page macro is inserted.
                    sw.WriteLine("!insertmacro MUI_PAGE_INSTFILES");
                    if (b.GetFinishPageCheckBox1())
                    {
                        // The Run checkbox on the finish page calls Start1, which opens the first
                        // selection through the shell with ExecShell. The label shows only the
                        // file name, so C:\App\app.exe gives Launch app.exe.
                        sw.WriteLine("!define MUI_FINISHPAGE_RUN");
                        sw.WriteLine("!define MUI_FINISHPAGE_RUN_TEXT \"Launch " + Path.GetFileName(b.GetFinishPageSelection1()) + "\"");
                        sw.WriteLine("!define MUI_FINISHPAGE_RUN_FUNCTION Start1");
                        sw.WriteLine("Function Start1");
                        sw.WriteLine("  ExecShell \"\" \"" + b.GetFinishPageSelection1() + "\"");
                        sw.WriteLine("FunctionEnd");
                    }
                    if (b.GetFinishPageCheckBox2())
                    {
                        // SHOWREADME opens the second selection when its checkbox is ticked; its
                        // label also uses only the file name.
                        sw.WriteLine("!define MUI_FINISHPAGE_SHOWREADME \"" + b.GetFinishPageSelection2() + "\"");
                        sw.WriteLine("!define MUI_FINISHPAGE_SHOWREADME_TEXT \"Launch " + Path.GetFileName(b.GetFinishPageSelection2()) + "\"");
                    }
                    sw.WriteLine("!insertmacro MUI_PAGE_FINISH");
                    // The uninstaller gets one progress page and no confirmation page;
                    // confirmation comes from the MessageBox in un.onInit.
                    sw.WriteLine("!insertmacro MUI_UNPAGE_INSTFILES");
                    // Each index from 0 to 65 maps to one fixed NSIS language name, so this order
                    // must match the order of the language list kept in b. The first language
                    // inserted becomes the default, so the order of this table decides the
                    // default, not the order in which the user ticked boxes.
                    if (b.GetLangListElement(0)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Afrikaans\""); }
                    if (b.GetLangListElement(1)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Albanian\""); }
                    if (b.GetLangListElement(2)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Arabic\""); }
                    if (b.GetLangListElement(3)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Armenian\""); }
                    if (b.GetLangListElement(4)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Asturian\""); }
                    if (b.GetLangListElement(5)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Basque\""); }
                    if (b.GetLangListElement(6)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Belarusian\""); }
                    if (b.GetLangListElement(7)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Bosnian\""); }
                    if (b.GetLangListElement(8)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Breton\""); }
                    if (b.GetLangListElement(9)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Bulgarian\""); }
                    if (b.GetLangListElement(10)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Catalan\""); }
                    if (b.GetLangListElement(11)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Corsican\""); }
                    if (b.GetLangListElement(12)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Croatian\""); }
                    if (b.GetLangListElement(13)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Czech\""); }
                    if (b.GetLangListElement(14)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Danish\""); }
                    if (b.GetLangListElement(15)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Dutch\""); }
                    if (b.GetLangListElement(16)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"English\""); }
                    if (b.GetLangListElement(17)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Esperanto\""); }
                    if (b.GetLangListElement(18)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Estonian\""); }
                    if (b.GetLangListElement(19)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Farsi\""); }
                    if (b.GetLangListElement(20)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Finnish\""); }
                    if (b.GetLangListElement(21)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"French\""); }
                    if (b.GetLangListElement(22)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Galician\""); }
                    if (b.GetLangListElement(23)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Georgian\""); }
                    if (b.GetLangListElement(24)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"German\""); }
                    if (b.GetLangListElement(25)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Greek\""); }
                    if (b.GetLangListElement(26)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Hebrew\""); }
                    if (b.GetLangListElement(27)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Hungarian\""); }
                    if (b.GetLangListElement(28)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Icelandic\""); }
                    if (b.GetLangListElement(29)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Indonesian\""); }
                    if (b.GetLangListElement(30)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Irish\""); }
                    if (b.GetLangListElement(31)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Italian\""); }
                    if (b.GetLangListElement(32)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Japanese\""); }
                    if (b.GetLangListElement(33)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Korean\""); }
                    if (b.GetLangListElement(34)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Kurdish\""); }
                    if (b.GetLangListElement(35)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Latvian\""); }
                    if (b.GetLangListElement(36)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Lithuanian\""); }
                    if (b.GetLangListElement(37)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Luxembourgish\""); }
                    if (b.GetLangListElement(38)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Macedonian\""); }
                    if (b.GetLangListElement(39)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Malay\""); }
                    if (b.GetLangListElement(40)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Mongolian\""); }
                    if (b.GetLangListElement(41)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"NorwegianNynorsk\""); }
                    if (b.GetLangListElement(42)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Norwegian\""); }
                    if (b.GetLangListElement(43)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Pashto\""); }
                    if (b.GetLangListElement(44)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Polish\""); }
                    if (b.GetLangListElement(45)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Portuguese\""); }
                    if (b.GetLangListElement(46)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"PortugueseBR\""); }
                    if (b.GetLangListElement(47)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Romanian\""); }
                    if (b.GetLangListElement(48)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Russian\""); }
                    if (b.GetLangListElement(49)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"ScotsGaelic\""); }
                    if (b.GetLangListElement(50)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Serbian\""); }
                    if (b.GetLangListElement(51)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"SerbianLatin\""); }
                    if (b.GetLangListElement(52)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"SimpChinese\""); }
                    if (b.GetLangListElement(53)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Slovak\""); }
                    if (b.GetLangListElement(54)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Slovenian\""); }
                    if (b.GetLangListElement(55)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Spanish\""); }
                    if (b.GetLangListElement(56)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"SpanishInternational\""); }
                    if (b.GetLangListElement(57)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Swedish\""); }
                    if (b.GetLangListElement(58)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Tatar\""); }
                    if (b.GetLangListElement(59)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Thai\""); }
                    if (b.GetLangListElement(60)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"TradChinese\""); }
                    if (b.GetLangListElement(61)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Turkish\""); }
                    if (b.GetLangListElement(62)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Ukrainian\""); }
                    if (b.GetLangListElement(63)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Uzbek\""); }
                    if (b.GetLangListElement(64)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Vietnamese\""); }
                    // When no index is set, no MUI_LANGUAGE line is written at all.
                    if (b.GetLangListElement(65)) { sw.WriteLine("  !insertmacro MUI_LANGUAGE \"Welsh\""); }
                    // Name sets the installer title, and $(^Name), used later in dialogs and the
                    // DisplayName registry value, expands to it.
                    sw.WriteLine("Name \"${PRODUCT_NAME} ${PRODUCT_VERSION}\"");
                    // With no installer name the output is a relative Setup.exe. Otherwise it is
                    // the script's folder plus the name and .exe, for example C:\Out\MyApp.exe.
                    if (string.IsNullOrEmpty(b.GetInstallerName()))
                    {
                        sw.WriteLine("OutFile \"Setup.exe\"");
                    }
                    else
                    {
                        sw.WriteLine("OutFile " + "\"" + Path.GetDirectoryName(t) + "\\" + b.GetInstallerName() + ".exe\"");
                    }
                    sw.WriteLine(";failsafe, cannot be affected by SetShellVarContext in this scope");
                    // InstallDir sets the default $INSTDIR, which the directory page shows
                    // prefilled when it is enabled.
                    sw.WriteLine("InstallDir \"" + b.GetMainDirectoryText() + "\"");
                    sw.WriteLine("ShowInstDetails show");
                    sw.WriteLine("ShowUnInstDetails show");
                    // .onInit shows the language selection dialog first, then loads the Personal
                    // shell folder into $0 so MYDOCUMENTS resolves when the install runs.
                    sw.WriteLine("Function .onInit");
                    sw.WriteLine("  !insertmacro MUI_LANGDLL_DISPLAY");
                    sw.WriteLine("  ReadRegStr $0 HKCU \"SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders\" Personal");
                    sw.WriteLine("FunctionEnd");
                    // When installation fails, the uninstaller written at the start of the main
                    // section runs silently to remove what was copied, and the installer then
                    // aborts.
                    sw.WriteLine("Function .onInstFailed");
                    sw.WriteLine("\t\tExecWait \"$INSTDIR\\uninst.exe /S /SD\"");
                    sw.WriteLine("\t\tAbort");
                    sw.WriteLine("FunctionEnd");
                    // un.onInit restores the language chosen at install time, then asks for
                    // confirmation. Yes, or the silent default, jumps two instructions ahead past
                    // Abort; No reaches Abort and cancels the uninstall.
                    sw.WriteLine("Function un.onInit");
                    sw.WriteLine(" !insertmacro MUI_UNGETLANGUAGE");
                    sw.WriteLine("  MessageBox MB_ICONQUESTION|MB_YESNO|MB_DEFBUTTON2 \"Are you sure you want to completely remove $(^Name) and all of its components ? \" /SD IDYES IDYES +2");
                    sw.WriteLine("  Abort");
                    sw.WriteLine("FunctionEnd");
                    // SEC01 is the only visible section; it holds all file copying, folder
                    // creation and user shortcuts.
                    sw.WriteLine("Section \"MainSection\" SEC01");
                    // SetShellVarContext all makes $SMPROGRAMS, $DESKTOP and similar variables
                    // point at all-users locations; the Uninstall section sets the same context so
                    // it deletes from the same places.
                    sw.WriteLine("SetShellVarContext all");
                    // on is the starting overwrite mode. NSIS keeps the last SetOverwrite in force
                    // for all later File commands until another one changes it.
                    sw.WriteLine("SetOverwrite on");
                    // With the directory page shown, $INSTDIR already holds the user's choice.
                    if (!b.GetInstallDirectoryUserCheckbox()) { sw.WriteLine("StrCpy $INSTDIR \"" + b.GetMainDirectoryText() + "\""); }
                    // SetOutPath creates $INSTDIR; the check that follows aborts with a message if
                    // the folder still cannot be found.
                    sw.WriteLine("SetOutPath \"$INSTDIR\"");
                    sw.WriteLine("${IfNot} ${FileExists} `$INSTDIR\\*.*`");
                    sw.WriteLine("    Abort \"Failed to create Installation Directory. Aborting\"");
                    sw.WriteLine("${EndIf}");
                    // Writing uninst.exe before any file is copied gives .onInstFailed an
                    // uninstaller to run even if copying fails partway.
                    sw.WriteLine("WriteUninstaller \"$INSTDIR\\uninst.exe\"");
                    // Files are emitted group by group in list order, each with its overwrite
                    // mode, destination folder and File command.
                    for (int i = 0; i < groupListLength; ++i)
                    {
                        int tempFileListLength = b.GetFileListLength(i);
                        for (int y = 0; y < tempFileListLength; ++y)
                        {
                            // The mode is chosen by a substring of the per-file setting text. Text
                            // matching none of the five phrases emits nothing, so the previous
                            // file's mode, or on, stays in effect.
                            if (b.GetIfFileExistsElement(i, y).Contains("Always overwrite"))
                            {
                                sw.WriteLine(" SetOverwrite on");
                            }
                            else if (b.GetIfFileExistsElement(i, y).Contains("Never overwrite"))
                            {
                                sw.WriteLine(" SetOverwrite off");
                            }
                            else if (b.GetIfFileExistsElement(i, y).Contains("Overwrite if newer"))
                            {
                                sw.WriteLine(" SetOverwrite ifnewer");
                            }
                            else if (b.GetIfFileExistsElement(i, y).Contains("Try to overwrite"))
                            {
                                sw.WriteLine(" SetOverwrite try");
                            }
                            else if (b.GetIfFileExistsElement(i, y).Contains("Overwrite if different"))
                            {
                                sw.WriteLine(" SetOverwrite ifdiff");
                            }
                            // SetOutPath creates the destination folder and sets where the next
                            // File command places its file; File embeds the source path's contents
                            // when makensis compiles.
                            sw.WriteLine(" SetOutPath \"" + b.GetFileFolderElement(i, y) + "\"");
                            sw.WriteLine("  File " + "\"" + b.GetFileListElement(i, y) + "\"");
                        }
                    }
                    // The custom display icon is copied into $INSTDIR so the DisplayIcon value in
                    // -Post can point at it by file name.
                    if (b.GetCustomDisplayIcon())
                    {
                        sw.WriteLine(" SetOutPath \"$INSTDIR\"");
                        sw.WriteLine("  File " + "\"" + b.GetCustomDisplayIconText() + "\"");
                    }
                    // The license file is copied whenever the license option is on, whether or not
                    // a license page was generated; the uninstaller deletes it by file name.
                    if (b.GetLicense()) { sw.WriteLine(" SetOutPath \"$INSTDIR\""); sw.WriteLine("  File " + "\"" + b.GetLicenseText() + "\""); }
                    // Add the menu folder only if needed.
                    if (b.GetInternetStartMenuCheckBox() || b.GetUninstallStartMenuCheckBox())
                    {
                        // Website and uninstall start menu links live in the product's start menu
                        // folder, so either option alone requires that folder.
                        startMenuFolderNeeded = true;
                    }
                    // If neither option set the flag, any shortcut aimed at a start menu folder
                    // destination also requires it; the first match ends the scan.
                    if (!startMenuFolderNeeded)
                    {
                        for (int i = 0; i < b.GetShortcutListLength(); ++i)
                        {
                            if (b.GetShortcutDestination(i).Contains("Folder inside Start Menu") && b.GetStartMenuFolderStyle() == 0)
                            {
                                startMenuFolderNeeded = true; break;
                            }
                            else if (b.GetShortcutDestination(i).Contains("Folder inside Start Menu"))
                            {
                                startMenuFolderNeeded = true; break;
                            }
                            else if (b.GetShortcutDestination(i).Contains("Publisher\\Product Name Folder in Start Menu"))
                            {
                                startMenuFolderNeeded = true; break;
                            }
                        }
                    }
                    // Folder creation follows the style: 0 opens the MUI start menu block and uses
                    // $ICONS_GROUP, 2 uses Publisher\Product, and any other value uses the product
                    // name. The WRITE_BEGIN opened here is closed after the shortcut loop under
                    // the same condition.
                    if (b.GetStartMenuFolderStyle() == 0 & startMenuFolderNeeded)
                    {
                        sw.WriteLine("  !insertmacro MUI_STARTMENU_WRITE_BEGIN Application");
                        sw.WriteLine("CreateDirectory " + "\"$SMPROGRAMS\\$ICONS_GROUP\"");
                    }
                    else if (b.GetStartMenuFolderStyle() == 2 & startMenuFolderNeeded)
                    {
                        sw.WriteLine("  CreateDirectory \"$SMPROGRAMS\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}\"");
                    }
                    else if (startMenuFolderNeeded)
                    {
                        sw.WriteLine("  CreateDirectory \"$SMPROGRAMS\\${PRODUCT_NAME}\"");
                    }
                    // Destinations are tested from the most specific phrase down. Both folder
                    // phrases also contain Start Menu, so the plain Start Menu test must stay
                    // after them. A link is named after the target's file name plus .lnk, so
                    // C:\App\tool.exe gives tool.exe.lnk.
                    for (int i = 0; i < b.GetShortcutListLength(); ++i)
                    {
                        if (b.GetShortcutDestination(i).Contains("Folder inside Start Menu") && b.GetStartMenuFolderStyle() == 0)
                        {
                            sw.WriteLine("  CreateShortCut \"$SMPROGRAMS\\$ICONS_GROUP\\" + Path.GetFileName(b.GetShortcutFile(i)) + ".lnk\" \"" + b.GetShortcutFile(i) + "\"");
                            startMenuFolderNeeded = true;
                        }
                        else if (b.GetShortcutDestination(i).Contains("Folder inside Start Menu"))
                        {
                            // For styles other than 0, the folder is Publisher\Product for style 2
                            // and the product name otherwise, matching the CreateDirectory emitted
                            // above.
                            sw.WriteLine("  CreateShortCut \"$SMPROGRAMS\\" + (b.GetStartMenuFolderStyle() == 2 ? "${PRODUCT_PUBLISHER}\\" : "") + "${PRODUCT_NAME}\\" + Path.GetFileName(b.GetShortcutFile(i)) + ".lnk\" \"" + b.GetShortcutFile(i) + "\"");
                            startMenuFolderNeeded = true;
                        }
                        else if (b.GetShortcutDestination(i).Contains("Publisher\\Product Name Folder in Start Menu"))
                        {
                            // The flag limits this CreateDirectory to a single line, however many
                            // shortcuts use this destination.
                            if (!publisherFolderCreated)
                            {
                                // create folder, if not already done
                                sw.WriteLine("CreateDirectory " + "\"$SMPROGRAMS\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}\"");
                                publisherFolderCreated = true;
                            }
                            sw.WriteLine("  CreateShortCut \"$SMPROGRAMS\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}\\" + Path.GetFileName(b.GetShortcutFile(i)) + ".lnk\" \"" + b.GetShortcutFile(i) + "\"");
                        }
                        else if (b.GetShortcutDestination(i).Contains("Desktop"))
                        {
                            sw.WriteLine("  CreateShortCut \"$DESKTOP\\" + Path.GetFileName(b.GetShortcutFile(i)) + ".lnk\" \"" + b.GetShortcutFile(i) + "\"");
                        }
                        else if (b.GetShortcutDestination(i).Contains("Start Menu"))
                        {
                            sw.WriteLine("  CreateShortCut \"$STARTMENU\\" + Path.GetFileName(b.GetShortcutFile(i)) + ".lnk\" \"" + b.GetShortcutFile(i) + "\"");
                        }
                        else if (b.GetShortcutDestination(i).Contains("Quick Launch"))
                        {
                            sw.WriteLine("  CreateShortCut \"$QUICKLAUNCH\\" + Path.GetFileName(b.GetShortcutFile(i)) + ".lnk\" \"" + b.GetShortcutFile(i) + "\"");
                        }
                    }
                    // Closes the block opened before the shortcut loop; the condition must match
                    // exactly, or the begin and end macros are unbalanced.
                    if (b.GetStartMenuFolderStyle() == 0 & startMenuFolderNeeded)
                    {
                        sw.WriteLine("  !insertmacro MUI_STARTMENU_WRITE_END");
                    }
                    sw.WriteLine("SectionEnd");
                    // The leading dash hides this section from the components list. For style 0 it
                    // opens its own start menu block around the website and uninstall links.
                    sw.WriteLine("Section -AdditionalIcons");
                    if (b.GetStartMenuFolderStyle() == 0)
                    {
                        sw.WriteLine("  !insertmacro MUI_STARTMENU_WRITE_BEGIN Application");
                    }
                    if (!string.IsNullOrWhiteSpace(b.GetAppWebsite()))
                    {
                        // WriteIniStr writes an Internet shortcut .url file into $INSTDIR, and
                        // each Website link below points at that file.
                        sw.WriteLine("  WriteIniStr \"$INSTDIR\\${PRODUCT_NAME}.url\" \"InternetShortcut\" \"URL\" \"${PRODUCT_WEB_SITE}\"");
                        if (b.GetInternetStartMenuCheckBox() && b.GetStartMenuFolderStyle() == 0)
                        {
                            sw.WriteLine("  CreateShortCut \"$SMPROGRAMS\\$ICONS_GROUP\\Website.lnk\" \"$INSTDIR\\${PRODUCT_NAME}.url\"");
                        }
                        else if (b.GetInternetStartMenuCheckBox() && b.GetStartMenuFolderStyle() == 1)
                        {
                            // Styles 1 and 2 build the folder from b's name and publisher values
                            // rather than the ${...} defines. Both come from the same getters, so
                            // the text is the same.
                            sw.WriteLine("  CreateShortCut \"$SMPROGRAMS\\" + b.GetAppName() + "\\Website.lnk\" \"$INSTDIR\\${PRODUCT_NAME}.url\"");
                        }
                        else if (b.GetInternetStartMenuCheckBox() && b.GetStartMenuFolderStyle() == 2)
                        {
                            sw.WriteLine("  CreateShortCut \"$SMPROGRAMS\\" + b.GetAppPublisher() + "\\" + b.GetAppName() + "\\Website.lnk\"" + " \"$INSTDIR\\${PRODUCT_NAME}.url\"");
                        }
                    }
                    // The uninstall link targets the uninst.exe written by the main section and
                    // goes in the folder that matches the style.
                    if (b.GetUninstallStartMenuCheckBox())
                    {
                        if (b.GetStartMenuFolderStyle() == 0)
                        {
                            sw.WriteLine("  CreateShortCut \"$SMPROGRAMS\\$ICONS_GROUP\\Uninstall.lnk\" \"$INSTDIR\\uninst.exe\"");
                        }
                        else if (b.GetStartMenuFolderStyle() == 1)
                        {
                            sw.WriteLine("  CreateShortCut \"$SMPROGRAMS\\" + b.GetAppName() + "\\Uninstall.lnk\" \"$INSTDIR\\uninst.exe\"");
                        }
                        else if (b.GetStartMenuFolderStyle() == 2)
                        {
                            sw.WriteLine("  CreateShortCut \"$SMPROGRAMS\\" + b.GetAppPublisher() + "\\" + b.GetAppName() + "\\Uninstall.lnk\" \"$INSTDIR\\uninst.exe\"");
                        }
                    }
                    if (b.GetStartMenuFolderStyle() == 0)
                    {
                        sw.WriteLine("  !insertmacro MUI_STARTMENU_WRITE_END");
                    }
                    sw.WriteLine("SectionEnd");
                    // -Post writes the uninstaller again and fills the uninstall key, so the
                    // product appears in the system's list of installed programs with its name,
                    // version and publisher.
                    sw.WriteLine("Section -Post");
                    sw.WriteLine("  WriteUninstaller \"$INSTDIR\\uninst.exe\"");
                    sw.WriteLine("  WriteRegStr ${PRODUCT_UNINST_ROOT_KEY} \"${PRODUCT_UNINST_KEY}\" \"DisplayName\" \"$(^Name)\"");
                    sw.WriteLine("  WriteRegStr ${PRODUCT_UNINST_ROOT_KEY} \"${PRODUCT_UNINST_KEY}\" \"UninstallString\" \"$INSTDIR\\uninst.exe\"");
                    // DisplayIcon points at the icon's copy in $INSTDIR; for example
                    // C:\art\app.ico becomes $INSTDIR\app.ico.
                    if (b.GetCustomDisplayIcon()) { sw.WriteLine("  WriteRegStr ${PRODUCT_UNINST_ROOT_KEY} \"${PRODUCT_UNINST_KEY}\" \"DisplayIcon\" \"$INSTDIR\\" + Path.GetFileName(b.GetCustomDisplayIconText()) + "\""); }
                    sw.WriteLine("  WriteRegStr ${PRODUCT_UNINST_ROOT_KEY} \"${PRODUCT_UNINST_KEY}\" \"DisplayVersion\" \"${PRODUCT_VERSION}\"");
                    if (!string.IsNullOrWhiteSpace(b.GetAppWebsite())) { sw.WriteLine("  WriteRegStr ${PRODUCT_UNINST_ROOT_KEY} \"${PRODUCT_UNINST_KEY}\" \"URLInfoAbout\" \"${PRODUCT_WEB_SITE}\""); }
                    sw.WriteLine("  WriteRegStr ${PRODUCT_UNINST_ROOT_KEY} \"${PRODUCT_UNINST_KEY}\" \"Publisher\" \"${PRODUCT_PUBLISHER}\"");
                    // AddInFound ends both file loops after the first flagged file, whose block
                    // handles every later add-in itself. It also tells the uninstall part to emit
                    // the matching removal code.
                    bool AddInFound = false;
                    for (int i = 0; i < groupListLength; ++i)
                    {
                        int tempGroupLength = b.GetFileListLength(i);

                        for (int y = 0; y < tempGroupLength; ++y)
                        {
                            // Only the first flagged file reaches this block, so the version
                            // check, location entries and first-free-key search are written once.
                            if (b.GetAddinInstallFlag(i, y))
                            {
                                addInGroupIndexAndFileIndexToInstall.Add(new KeyValuePair<int, int>(i, y));
                                //version checks
                                sw.WriteLine("\t;Check Installed Excel Version");
                                // The CurVer value is mapped to a version string held in $2, which
                                // forms the Options and Add-in Manager key paths; any value not
                                // listed aborts the install.
                                sw.WriteLine("\tReadRegStr $1 HKCR \"Excel.Application\\CurVer\" \"\"");
                                sw.WriteLine("\t${If} $1 == 'Excel.Application.11'; Excel 2003");
                                sw.WriteLine("\tStrCpy $2 \"11.0\"");
                                sw.WriteLine("\t${ElseIf} $1 == 'Excel.Application.12'; Excel 2007");
                                sw.WriteLine("\tStrCpy $2 \"12.0\"");
                                sw.WriteLine("\t${ElseIf} $1 == 'Excel.Application.14'; Excel 2010");
                                sw.WriteLine("\tStrCpy $2 \"14.0\"");
                                sw.WriteLine("\t${ElseIf} $1 == 'Excel.Application.15'; Excel 2013");
                                sw.WriteLine("\tStrCpy $2 \"15.0\"");
                                sw.WriteLine("\t${ElseIf} $1 == 'Excel.Application.16'; Excel 2016");
                                sw.WriteLine("\tStrCpy $2 \"16.0\"");
                                sw.WriteLine("\t${Else}");
                                sw.WriteLine("\tAbort \"An appropriate version of Excel is not installed.\"");
                                sw.WriteLine("\t${EndIf}");
                                //excel install location path entry
                                sw.WriteLine("  ;Excel Install Location path entry");
                                // A !define is safe inside this block because the block is emitted
                                // at most once per script.
                                sw.WriteLine("  !define EXCEL_INST_LOCATION_PATH \"Software\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}\"");
                                sw.WriteLine("  WriteRegStr ${PRODUCT_UNINST_ROOT_KEY} \"${EXCEL_INST_LOCATION_PATH}\" \"InstallLocation\" \"$INSTDIR\"");
                                sw.WriteLine("  WriteRegStr \"HKCU\" \"${EXCEL_INST_LOCATION_PATH}\" \"InstallLocation\" \"$INSTDIR\"");

                                //don't check if key exists and add - always search for free first and always add to that, because of uninstall/install updates etc leaving gaps
                                sw.WriteLine("  ;Find first free \"OPEN\" key");
                                // The search starts at OPEN, with $3 empty, and counts up. If OPEN
                                // and OPEN1 are taken, $3 becomes 1 and then 2, OPEN2 reads empty,
                                // and OPEN2 is used. ReadRegStr sets the error flag for a missing
                                // value, which also ends the loop.
                                sw.WriteLine("  StrCpy $3 \"\"");
                                sw.WriteLine("  ClearErrors");
                                sw.WriteLine("  ${DoUntil} ${Errors}");
                                sw.WriteLine("  ReadRegStr $4 \"HKCU\" \"Software\\Microsoft\\Office\\$2\\Excel\\Options\" \"OPEN$3\"");
                                sw.WriteLine("  ${If} $4 != \"\"");
                                sw.WriteLine("  IntOp $3 $3 + 1");
                                sw.WriteLine("  ${EndIf}");
                                sw.WriteLine("  ${LoopUntil} $4 == \"\"");
                                sw.WriteLine("  ;register");
                                // The OPEN value is the installed path wrapped in literal quotes,
                                // written with the NSIS escape $\". It joins the file's
                                // destination folder and the source file name, giving for example
                                // "$INSTDIR\AddIns\calc.xlam".
                                sw.WriteLine("  WriteRegStr \"HKCU\" \"Software\\Microsoft\\Office\\$2\\Excel\\Options\"\t\"OPEN$3\" \"" + "$\\\"" + b.GetFileFolderElement(i, y) + "\\" + Path.GetFileName(b.GetFileListElement(i, y)) + "$\\\"\"");
                                // The same quoted path is written as a value name with empty data
                                // under Add-in Manager.
                                sw.WriteLine("  WriteRegStr \"HKCU\" \"Software\\Microsoft\\Office\\$2\\Excel\\Add-in Manager\" \"$\\\"" + b.GetFileFolderElement(i, y) + "\\" + Path.GetFileName(b.GetFileListElement(i, y)) + "$\\\"\" \"\"");
                                //loop through remaining, add to those that require installation, starting with next
                                bool firstGroupScanned = false;
                                int lowerGroupListTempLength;
                                // The scan continues from the current group. In that group it
                                // starts after file y, and in later groups from file 0, so each
                                // later flagged file is visited once and in list order.
                                for (int a = i; a < groupListLength; ++a)
                                {
                                    lowerGroupListTempLength = b.GetFileListLength(a);
                                    int firstFileIndex = 0;
                                    if (!firstGroupScanned) { firstFileIndex = y + 1; }
                                    for (int z = firstFileIndex; z < lowerGroupListTempLength; ++z)
                                    {
                                        if (b.GetAddinInstallFlag(a, z))
                                        {
                                            // The order of this list is the order in which the
                                            // uninstaller later searches the OPEN keys.
                                            addInGroupIndexAndFileIndexToInstall.Add(new KeyValuePair<int, int>(a, z));
                                            sw.WriteLine("  ;Look for next free \"OPEN\" key");
                                            sw.WriteLine("  ClearErrors");
                                            sw.WriteLine("  ${DoUntil} ${Errors}");
                                            // Unlike the first search, $3 is increased before
                                            // reading, so the search begins just past the key
                                            // taken by the previous add-in.
                                            sw.WriteLine("  IntOp $3 $3 + 1");
                                            sw.WriteLine("  ReadRegStr $4 \"HKCU\" \"Software\\Microsoft\\Office\\$2\\Excel\\Options\" \"OPEN$3\"");
                                            sw.WriteLine("  ${LoopUntil} $4 == \"\"");
                                            sw.WriteLine("  ;register");
                                            sw.WriteLine("  WriteRegStr \"HKCU\" \"Software\\Microsoft\\Office\\$2\\Excel\\Options\"\t\"OPEN$3\" \"" + "$\\\"" + b.GetFileFolderElement(a, z) + "\\" + Path.GetFileName(b.GetFileListElement(a, z)) + "$\\\"\"");
                                            sw.WriteLine("  WriteRegStr \"HKCU\" \"Software\\Microsoft\\Office\\$2\\Excel\\Add-in Manager\" \"$\\\"" + b.GetFileFolderElement(a, z) + "\\" + Path.GetFileName(b.GetFileListElement(a, z)) + "$\\\"\" \"\"");
                                            sw.WriteLine("  ");
                                        }
                                    }
                                    firstGroupScanned = true;
                                }
                                // The break leaves the file loop; the check after it leaves the
                                // group loop as well.
                                AddInFound = true;
                                break;
                            }
                        }
                        if (AddInFound)
                        {
                            break;
                        }
                    }
                    sw.WriteLine("SectionEnd");
                    // un.onUninstSuccess hides the progress window and then confirms the removal;
                    // /SD IDOK lets silent uninstalls finish without a click.
                    sw.WriteLine("Function un.onUninstSuccess");
                    sw.WriteLine("  HideWindow");
                    sw.WriteLine("  MessageBox MB_ICONINFORMATION|MB_OK \"$(^Name) was successfully removed from your computer.\" /SD IDOK");
                    sw.WriteLine("FunctionEnd");
                    sw.WriteLine("Section Uninstall");
                    // Uses the same all-users context as the install section, so shortcut
                    // variables resolve to the folders the links were created in.
                    sw.WriteLine("SetShellVarContext all");
                    // For style 0, the folder saved under the uninstall key is read back into
                    // $ICONS_GROUP before any style-0 path is used.
                    if (b.GetStartMenuFolderStyle() == 0)
                    {
                        sw.WriteLine("!insertmacro MUI_STARTMENU_GETFOLDER \"Application\" $ICONS_GROUP");
                    }
                    if (b.GetUninstallStartMenuCheckBox())
                    {
                        if (b.GetStartMenuFolderStyle() == 0)
                        {
                            sw.WriteLine("  Delete \"$SMPROGRAMS\\$ICONS_GROUP\\Uninstall.lnk\"");
                        }
                        else if (b.GetStartMenuFolderStyle() == 1)
                        {
                            sw.WriteLine("  Delete \"$SMPROGRAMS\\" + b.GetAppName() + "\\Uninstall.lnk\"");
                        }
                        else if (b.GetStartMenuFolderStyle() == 2)
                        {
                            sw.WriteLine("  Delete \"$SMPROGRAMS\\" + b.GetAppPublisher() + "\\" + b.GetAppName() + "\\Uninstall.lnk\"");
                        }
                    }
                    if (b.GetInternetStartMenuCheckBox())
                    {
                        if (b.GetStartMenuFolderStyle() == 0)
                        {
                            sw.WriteLine("  Delete \"$SMPROGRAMS\\$ICONS_GROUP\\Website.lnk\"");
                        }
                        else if (b.GetStartMenuFolderStyle() == 1)
                        {
                            sw.WriteLine("  Delete \"$SMPROGRAMS\\" + b.GetAppName() + "\\Website.lnk\"");
                        }
                        else if (b.GetStartMenuFolderStyle() == 2)
                        {
                            sw.WriteLine("  Delete \"$SMPROGRAMS\\" + b.GetAppPublisher() + "\\" + b.GetAppName() + "\\Website.lnk\"");
                        }
                    }
                    // The .url file is deleted even when no website was set; Delete on a missing
                    // file only sets the error flag.
                    sw.WriteLine("  Delete \"$INSTDIR\\${PRODUCT_NAME}.url\"");
                    sw.WriteLine("  Delete \"$INSTDIR\\uninst.exe\"");
                    if (b.GetCustomDisplayIcon()) { sw.WriteLine("  Delete \"$INSTDIR\\" + Path.GetFileName(b.GetCustomDisplayIconText()) + "\""); }
                    if (b.GetLicense()) { sw.WriteLine("  Delete \"$INSTDIR\\" + Path.GetFileName(b.GetLicenseText()) + "\""); }
                    // Each installed file is deleted at its destination folder plus its source
                    // file name, the same path its File command produced.
                    for (int i = 0; i < groupListLength; ++i)
                    {
                        int tempFileListLength = b.GetFileListLength(i);
                        for (int y = 0; y < tempFileListLength; ++y)
                        {
                            sw.WriteLine("  Delete \"" + b.GetFileFolderElement(i, y) + "\\" + Path.GetFileName(b.GetFileListElement(i, y)) + "\"");
                        }
                    }
                    // Folders are removed from the bottom up: for $INSTDIR\bin\x the lines remove
                    // $INSTDIR\bin\x and then $INSTDIR\bin. The last part, which has no backslash,
                    // is not emitted. RMDir without /r removes only empty folders, so parents
                    // shared with other files survive.
                    for (int i = 0; i < groupListLength; ++i)
                    {
                        int tempFileListLength = b.GetFileListLength(i);
                        for (int y = 0; y < tempFileListLength; ++y)
                        {
                            String tempString = b.GetFileFolderElement(i, y);
                            sw.WriteLine("  RMDir \"" + tempString + "\"");
                            while (tempString.Contains("\\"))
                            {
                                tempString = tempString.Remove(tempString.LastIndexOf("\\"));
                                if (tempString.Contains("\\"))
                                {
                                    sw.WriteLine("  RMDir \"" + tempString + "\"");
                                }
                            }
                        }
                    }
                    if (b.GetStartMenuFolderStyle() == 0)
                    {
                        sw.WriteLine("!insertmacro MUI_STARTMENU_GETFOLDER \"Application\" $ICONS_GROUP");
                    }
                    // Shortcut removal mirrors the install loop branch by branch, in the same test
                    // order, so each link is deleted from the folder it was created in.
                    for (int i = 0; i < b.GetShortcutListLength(); ++i)
                    {
                        string tempSDest = b.GetShortcutDestination(i);

                        if (tempSDest.Contains("Folder inside Start Menu") && b.GetStartMenuFolderStyle() == 0)
                        {
                            sw.WriteLine("  Delete \"$SMPROGRAMS\\$ICONS_GROUP\\" + Path.GetFileName(b.GetShortcutFile(i)) + ".lnk\"");
                        }
                        else if (tempSDest.Contains("Folder inside Start Menu"))
                        {
                            sw.WriteLine("  Delete \"$SMPROGRAMS\\" + (b.GetStartMenuFolderStyle() == 2 ? "${PRODUCT_PUBLISHER}\\" : "") + "${PRODUCT_NAME}\\" + Path.GetFileName(b.GetShortcutFile(i)) + ".lnk\"");
                        }
                        else if (tempSDest.Contains("Publisher\\Product Name Folder in Start Menu"))
                        {
                            sw.WriteLine("  Delete \"$SMPROGRAMS\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}\\" + Path.GetFileName(b.GetShortcutFile(i)) + ".lnk\"");
                        }
                        else if (tempSDest.Contains("Desktop"))
                        {
                            sw.WriteLine("  Delete \"$DESKTOP\\" + Path.GetFileName(b.GetShortcutFile(i)) + ".lnk\"");
                        }
                        else if (tempSDest.Contains("Start Menu"))
                        {
                            sw.WriteLine("  Delete \"$STARTMENU\\" + Path.GetFileName(b.GetShortcutFile(i)) + ".lnk\"");
                        }
                        else if (tempSDest.Contains("Quick Launch"))
                        {
                            sw.WriteLine("  Delete \"$QUICKLAUNCH\\" + Path.GetFileName(b.GetShortcutFile(i)) + ".lnk\"");
                        }
                    }
                    // These fixed paths under the product-name folder and on the desktop are
                    // deleted whatever shortcuts were configured; missing files are skipped.
                    sw.WriteLine("  Delete \"$SMPROGRAMS\\" + b.GetAppName() + "\\Uninstall.lnk\"");
                    sw.WriteLine("  Delete \"$SMPROGRAMS\\" + b.GetAppName() + "\\Website.lnk\"");
                    sw.WriteLine("  Delete \"$DESKTOP\\" + b.GetAppName() + ".lnk\"");
                    sw.WriteLine("  Delete \"$SMPROGRAMS\\" + b.GetAppName() + "\\" + b.GetAppName() + ".lnk\"");
                    sw.WriteLine("  Delete \"$INSTDIR\\*.* \"");
                    // Start menu folder removal reuses startMenuFolderNeeded from the install
                    // part; RMDir leaves the folder in place if anything is still inside it.
                    if (b.GetStartMenuFolderStyle() == 0 & startMenuFolderNeeded)
                    {
                        sw.WriteLine("  RMDir \"$SMPROGRAMS\\$ICONS_GROUP\"");
                    }
                    else if (b.GetStartMenuFolderStyle() == 1 & startMenuFolderNeeded)
                    {
                        sw.WriteLine("  RMDir \"$SMPROGRAMS\\" + b.GetAppName() + "\"");
                    }
                    // The Publisher\Product pair is removed for style 2 or whenever a
                    // publisher-folder shortcut created it. The inner folder goes first so the
                    // outer one can be empty.
                    if (b.GetStartMenuFolderStyle() == 2 | publisherFolderCreated)
                    {
                        sw.WriteLine("  RMDir \"$SMPROGRAMS\\" + b.GetAppPublisher() + "\\" + b.GetAppName() + "\"");
                        sw.WriteLine("  RMDir \"$SMPROGRAMS\\" + b.GetAppPublisher() + "\"");
                        sw.WriteLine("  Delete \"$SMPROGRAMS\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}\"");
                        sw.WriteLine("  Delete \"$SMPROGRAMS\\${PRODUCT_PUBLISHER}\"");
                    }
                    // $INSTDIR itself is removed only if the deletions above have left it empty.
                    sw.WriteLine("  RMDir \"$INSTDIR\\*.* \"");
                    sw.WriteLine("  RMDir \"$INSTDIR\"");
                    // Walks up the configured main directory while a backslash remains after
                    // position 0. For C:\Program Files\App it emits RMDir for C:\Program Files\App
                    // and for C:\Program Files, then stops at C:. Levels that are not empty stay.
                    string mainDirectoryLevel = b.GetMainDirectoryText(); int tempRMLocation = mainDirectoryLevel.LastIndexOf("\\");
                    while (tempRMLocation > 0)
                    {
                        sw.WriteLine("  RMDir \"" + mainDirectoryLevel + "\"");
                        mainDirectoryLevel = mainDirectoryLevel.Substring(0, tempRMLocation);
                        tempRMLocation = mainDirectoryLevel.LastIndexOf("\\");
                    }

                    // Runs only when the install part registered add-ins. The version check is
                    // repeated because the uninstaller starts with no value in $2.
                    if (AddInFound)
                    {
                        //excel version check
                        sw.WriteLine("\t;Check Installed Excel Version");
                        sw.WriteLine("\tReadRegStr $1 HKCR \"Excel.Application\\CurVer\" \"\"");
                        sw.WriteLine("\t${If} $1 == 'Excel.Application.11'; Excel 2003");
                        sw.WriteLine("\tStrCpy $2 \"11.0\"");
                        sw.WriteLine("\t${ElseIf} $1 == 'Excel.Application.12'; Excel 2007");
                        sw.WriteLine("\tStrCpy $2 \"12.0\"");
                        sw.WriteLine("\t${ElseIf} $1 == 'Excel.Application.14'; Excel 2010");
                        sw.WriteLine("\tStrCpy $2 \"14.0\"");
                        sw.WriteLine("\t${ElseIf} $1 == 'Excel.Application.15'; Excel 2013");
                        sw.WriteLine("\tStrCpy $2 \"15.0\"");
                        sw.WriteLine("\t${ElseIf} $1 == 'Excel.Application.16'; Excel 2016");
                        sw.WriteLine("\tStrCpy $2 \"16.0\"");
                        sw.WriteLine("\t${Else}");
                        sw.WriteLine("\tAbort \"An appropriate version of Excel is not installed.\"");
                        sw.WriteLine("\t${EndIf}");
                        sw.WriteLine("\t;init $3");
                        sw.WriteLine("\tStrCpy $3 \"\"");
                        // $3 carries over from one pair to the next, so each search starts after
                        // the key removed for the previous add-in, relying on the order used at
                        // install. For each pair the loop reads OPEN$3, moves past values that do
                        // not match and stops on the value equal to the quoted path. It then
                        // deletes that value and the Add-in Manager entry.
                        foreach (KeyValuePair<int, int> pair in addInGroupIndexAndFileIndexToInstall)
                        {
                            //while we get keys
                            sw.WriteLine("   ClearErrors");
                            sw.WriteLine("   ${DoUntil} ${Errors}");
                            sw.WriteLine("   ReadRegStr $4 \"HKCU\" \"Software\\Microsoft\\Office\\$2\\Excel\\Options\" \"OPEN$3\"");
                            //check next favourite file is the one we need to remove
                            sw.WriteLine("   ${If} $4 != \"$\\\"" + b.GetFileFolderElement(pair.Key, pair.Value) + "\\" + Path.GetFileName(b.GetFileListElement(pair.Key, pair.Value)) + "$\\\"\"");
                            //if it isnt (ie matche failed for this $3 key), we need this entry for later use, increment, try next key
                            sw.WriteLine("   IntOp $3 $3 + 1");
                            sw.WriteLine("   ${EndIf}");
                            //until we find matching key
                            sw.WriteLine("   ${LoopUntil} $4 == \"$\\\"" + b.GetFileFolderElement(pair.Key, pair.Value) + "\\" + Path.GetFileName(b.GetFileListElement(pair.Key, pair.Value)) + "$\\\"\"");
                            //then delete that val
                            sw.WriteLine("   ;delete val");
                            sw.WriteLine("   DeleteRegValue \"HKCU\" \"Software\\Microsoft\\Office\\$2\\Excel\\Options\" \"OPEN$3\"");
                            sw.WriteLine("   DeleteRegValue \"HKCU\" \"Software\\Microsoft\\Office\\$2\\Excel\\Add-in Manager\" \"$\\\"" + b.GetFileFolderElement(pair.Key, pair.Value) + "\\" + Path.GetFileName(b.GetFileListElement(pair.Key, pair.Value)) + "$\\\"\"");
                            sw.WriteLine("   IntOp $3 $3 + 1");
                        }
                    }
                    // The uninstall key is removed last, after everything it describes is gone.
                    sw.WriteLine("  DeleteRegKey ${PRODUCT_UNINST_ROOT_KEY} \"${PRODUCT_UNINST_KEY}\"");
                    // SetAutoClose true closes the uninstaller window as soon as the section
                    // finishes.
                    sw.WriteLine("  SetAutoClose true");
                    sw.WriteLine("SectionEnd");
                }

                //Generate the installer.
                string NSISLocationPath = GetNSISLocation(); //ask registry, look it up
                // With an empty registry result, the path is just the backslash and file name.
                NSISLocationPath = NSISLocationPath + "\\" + "makensis.exe"; //append the launched program

                // makensis gets the script path in quotes so spaces in the installer location stay
                // intact. WaitForExit blocks the calling thread until compilation ends.
                Process p = new Process();
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.WindowStyle = ProcessWindowStyle.Hidden; //supress the default output
                psi.FileName = NSISLocationPath;
                psi.Arguments = "\"" + t + "\"";
                p.StartInfo = psi;
                p.Start();
                p.WaitForExit();
                // makensis exits with 0 on success. Any other code shows the failure message, and
                // the script stays on disk for inspection.
                if (p.ExitCode == 0)
                {
                    // The script is deleted only after a successful build, and only when b does
                    // not ask to keep it.
                    if (!b.GetKeepNSISScript())
                    {
                        File.Delete(t);
                    }
                    DialogResult dialogOpenFolder = MessageBox.Show("Installer generation process has been completed successfully!" +
                        " Do you wish to open the folder that contains your installer?", "Done", MessageBoxButtons.YesNo);
                    if (dialogOpenFolder == DialogResult.Yes)
                    {
                        // The installer folder path is passed to Process.Start to open it for the
                        // user.
                        Process.Start(b.GetInstallerLocation());
                    }
                    if (dialogOpenFolder == DialogResult.No)
                    {
                        //nothing
                    }
                }
                else
                {
                    MessageBox.Show("Installer generation process has ended unsuccessfully.", "Done", MessageBoxButtons.OK);
                }
                // The temporary license copy is deleted only now, after makensis has finished
                // reading it; File.Exists covers runs where no copy was made.
                if (File.Exists(licenseTextPath))
                {
                    File.Delete(licenseTextPath);
                }
            }
            catch (Exception e)
            {
                // The full exception text goes to the console, while the user sees only the
                // generic failure message.
                Console.WriteLine(e.ToString());
                MessageBox.Show("Installer generation process has ended unsuccessfully.", "Done", MessageBoxButtons.OK);
            }
        }
    }
}
