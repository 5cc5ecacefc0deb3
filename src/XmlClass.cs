/*
 * Persists the installer settings held in a Buffer to an indented XML file and reads them back.
 * SaveXml builds a document rooted at item and writes the scalar settings as child elements, then
 * the selected languages, the groups with their files, the shortcuts and the destination entries;
 * LoadXml reads the same element names back through the Buffer setters. Both methods share the
 * langnames array, which maps language list positions to the names stored in the file, so element
 * names and that array must stay in step between the two methods. Loading is forgiving: most
 * settings are read in their own try block, and a bad entry shows a message box and leaves that
 * Buffer value as it was.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace InstallerMaker
{
    /// <summary>
    /// Holds only static members; callers pass the Buffer in, so no state lives in the class except
    /// the shared language name table.
    /// </summary>
    class XmlClass
    {
        /// <summary>
        /// Position i names the language at index i of the Buffer language list: SaveXml writes
        /// langnames[i] for each set flag, and LoadXml turns a name back into i by searching this
        /// array. Reordering or inserting entries therefore changes which languages an existing
        /// save file selects. Names must match the file text exactly, including case and
        /// parenthesised parts such as Portuguese (Brazilian).
        /// </summary>
        private static string[] langnames = {"Afrikaans", "Albanian", "Arabic", "Armenian", "Asturian", "Basque",
                    "Belarusian", "Bosnian", "Breton", "Bulgarian", "Catalan", "Corsican",
                    "Croatian", "Czech", "Danish", "Dutch", "English", "Esperanto", "Estonian",
                    "Farsi", "Finnish", "French", "Galician", "Georgian", "German", "Greek",
                    "Hebrew", "Hungarian", "Icelandic", "Indonesian", "Irish", "Italian",
                    "Japanese", "Korean", "Kurdish", "Latvian", "Lithuanian", "Luxembourgish",
                    "Macedonian", "Malay", "Mongolian", "New Norwegian (Nynorsk)", "Norwegian",
                    "Pashto", "Polish", "Portuguese", "Portuguese (Brazilian)",
                    "Romanian", "Russian", "Scots Gaelic", "Serbian", "Serbian (Latin)",
                    "Simple Chinese", "Slovak", "Slovenian", "Spanish",
                    "Spanish International", "Swedish", "Tatar", "Thai", "Traditional Chinese", "Turkish",
                    "Ukrainian", "Uzbek", "Vietnamese", "Welsh"};

        /// <summary>
        /// Builds the whole document in memory and touches the file only at the end, so an
        /// exception from any Buffer getter is thrown before the existing file at path is deleted.
        /// Nothing here catches exceptions; they reach the caller.
        /// </summary>
        public static void SaveXml(Buffer buffer,string path)
        {
            XmlDocument doc = new XmlDocument();
            // The root element is item, and LoadXml depends on it: its group, shortcut and
            // destination queries use absolute paths starting at /item. The name child is written
            // here but LoadXml never reads it back.
            doc.LoadXml("<item><name>InstallerSave</name></item>");
            XmlElement version = doc.CreateElement("version");
            XmlElement appName = doc.CreateElement("appName");
            XmlElement appVersion = doc.CreateElement("appVersion");
            XmlElement appPublisher = doc.CreateElement("appPublisher");
            XmlElement appWebsite = doc.CreateElement("appWebsite");
            XmlElement installDirectoryCheckbox = doc.CreateElement("installDirectoryCheckbox");
            XmlElement license = doc.CreateElement("license");
            XmlElement licenseText = doc.CreateElement("licenseText");
            XmlElement licenseStyle = doc.CreateElement("licenseStyle");
            XmlElement customInstall = doc.CreateElement("customInstall");
            XmlElement customDisplayIcon = doc.CreateElement("customDisplayIcon");
            XmlElement customDisplayIconText = doc.CreateElement("customDisplayIconText");
            XmlElement customInstallText = doc.CreateElement("customInstallText");
            XmlElement customUninstall = doc.CreateElement("customUninstall");
            XmlElement customUninstallText = doc.CreateElement("customUninstallText");
            XmlElement MainDirectoryText = doc.CreateElement("MainDirectoryText");
            XmlElement installerLocation = doc.CreateElement("installerLocation");
            XmlElement installerName = doc.CreateElement("installerName");
            XmlElement langList = doc.CreateElement("langList");
            XmlElement KeepNSISScript = doc.CreateElement("KeepNSISScript");
            XmlElement currentGroupIndex = doc.CreateElement("currentGroupIndex");
            XmlElement currentFileIndex = doc.CreateElement("currentFileIndex");
            XmlElement currentShortcutIndex = doc.CreateElement("currentShortcutIndex");
            XmlElement StartMenuFolderNameRadioButton = doc.CreateElement("StartMenuFolderNameRadioButton");
            XmlElement InternetStartMenuCheckBox = doc.CreateElement("InternetStartMenuCheckBox");
            XmlElement UninstallStartMenuCheckBox = doc.CreateElement("UninstallStartMenuCheckBox");
            XmlElement FinishPageCheckBox1 = doc.CreateElement("FinishPageCheckBox1");
            XmlElement FinishPageSelection1 = doc.CreateElement("FinishPageSelection1");
            XmlElement FinishPageCheckBox2 = doc.CreateElement("FinishPageCheckBox2");
            XmlElement FinishPageSelection2 = doc.CreateElement("FinishPageSelection2");
            
            // Most of these variables are given fresh elements inside the loops below; each entry
            // needs its own node, because appending an element that already has a parent moves it
            // rather than copying it.
            XmlElement groupList = doc.CreateElement("groupList");
            XmlElement group = doc.CreateElement("group");
            XmlElement groupName = doc.CreateElement("groupName");
            XmlElement groupItem = doc.CreateElement("groupItem");
            XmlElement fileSource = doc.CreateElement("fileSource");
            XmlElement fileFolder = doc.CreateElement("fileFolder");
            XmlElement fileExists = doc.CreateElement("fileExists");
            XmlElement addinRegisterFlag = doc.CreateElement("addinRegisterFlag");
            XmlElement ShortcutList = doc.CreateElement("ShortcutList");
            XmlElement ShortcutItem = doc.CreateElement("ShortcutItem");
            XmlElement shortcutListFile = doc.CreateElement("shortcutListFile");
            XmlElement shortcutDestination = doc.CreateElement("shortcutDestination");
            XmlElement DestinationList = doc.CreateElement("DestinationList");
            XmlElement DestinationListItem = doc.CreateElement("DestinationListItem");

            version.InnerText = buffer.GetTotalCurrentVersion();
            appName.InnerText = buffer.GetAppName();
            appVersion.InnerText = buffer.GetAppVersion();
            appPublisher.InnerText = buffer.GetAppPublisher();
            appWebsite.InnerText = buffer.GetAppWebsite();
            // Booleans are stored through ToString, which gives True or False; LoadXml lowercases
            // the text and compares it with true, so any other text, including an empty element,
            // loads as false.
            installDirectoryCheckbox.InnerText = (buffer.GetInstallDirectoryUserCheckbox()).ToString();
            license.InnerText = (buffer.GetLicense()).ToString();
            licenseText.InnerText = buffer.GetLicenseText();
            licenseStyle.InnerText = (buffer.GetLicenseStyle()).ToString();
            customDisplayIcon.InnerText = (buffer.GetCustomDisplayIcon()).ToString();
            customDisplayIconText.InnerText = buffer.GetCustomDisplayIconText();
            customInstall.InnerText = (buffer.GetCustomInstall()).ToString();
            customInstallText.InnerText = buffer.GetCustomInstallText();
            customUninstall.InnerText = (buffer.GetCustomUninstall()).ToString();
            customUninstallText.InnerText = buffer.GetCustomUninstallText();
            installerLocation.InnerText = buffer.GetInstallerLocation();
            installerName.InnerText = buffer.GetInstallerName();
            MainDirectoryText.InnerText = buffer.GetMainDirectoryText();
            KeepNSISScript.InnerText = (buffer.GetKeepNSISScript()).ToString();
            // The three current indexes are read back with int.Parse, so their text must be a
            // plain integer such as 2.
            currentGroupIndex.InnerText = (buffer.GetCurrentGroupIndex()).ToString();
            currentFileIndex.InnerText = (buffer.GetCurrentFileIndex()).ToString();
            currentShortcutIndex.InnerText = (buffer.GetCurrentShortcutIndex()).ToString();

            // The start menu folder style is saved through ToString and loaded with int.Parse, so
            // its value must print as an integer.
            StartMenuFolderNameRadioButton.InnerText = (buffer.GetStartMenuFolderStyle()).ToString();
            InternetStartMenuCheckBox.InnerText = (buffer.GetInternetStartMenuCheckBox()).ToString();
            UninstallStartMenuCheckBox.InnerText = (buffer.GetUninstallStartMenuCheckBox()).ToString();

            // The selection elements are always appended but are filled only when their checkbox
            // is set; with checkbox 1 cleared the file holds an empty FinishPageSelection1, and
            // LoadXml then passes an empty string to SetFinishPageSelection1.
            FinishPageCheckBox1.InnerText = (buffer.GetFinishPageCheckBox1()).ToString();
            if (buffer.GetFinishPageCheckBox1())
            {
                FinishPageSelection1.InnerText = buffer.GetFinishPageSelection1().ToString();
            }

            FinishPageCheckBox2.InnerText = (buffer.GetFinishPageCheckBox2()).ToString();
            if (buffer.GetFinishPageCheckBox2())
            {
                FinishPageSelection2.InnerText = buffer.GetFinishPageSelection2().ToString();
            }

            // Append order fixes the element order in the file; LoadXml finds each element by
            // name, so reordering these lines does not affect loading.
            doc.DocumentElement.AppendChild(version);
            doc.DocumentElement.AppendChild(appName);
            doc.DocumentElement.AppendChild(appVersion);
            doc.DocumentElement.AppendChild(appPublisher);
            doc.DocumentElement.AppendChild(appWebsite);
            doc.DocumentElement.AppendChild(installDirectoryCheckbox);
            doc.DocumentElement.AppendChild(license);
            doc.DocumentElement.AppendChild(licenseText);
            doc.DocumentElement.AppendChild(licenseStyle);
            doc.DocumentElement.AppendChild(customDisplayIcon);
            doc.DocumentElement.AppendChild(customDisplayIconText);
            doc.DocumentElement.AppendChild(customInstall);
            doc.DocumentElement.AppendChild(customInstallText);
            doc.DocumentElement.AppendChild(customUninstall);
            doc.DocumentElement.AppendChild(customUninstallText);
            doc.DocumentElement.AppendChild(installerLocation);
            doc.DocumentElement.AppendChild(installerName);
            doc.DocumentElement.AppendChild(MainDirectoryText);
            doc.DocumentElement.AppendChild(KeepNSISScript);
            doc.DocumentElement.AppendChild(currentGroupIndex);
            doc.DocumentElement.AppendChild(currentFileIndex);
            doc.DocumentElement.AppendChild(currentShortcutIndex);
            doc.DocumentElement.AppendChild(StartMenuFolderNameRadioButton);
            doc.DocumentElement.AppendChild(InternetStartMenuCheckBox);
            doc.DocumentElement.AppendChild(UninstallStartMenuCheckBox);
            doc.DocumentElement.AppendChild(FinishPageCheckBox1);
            doc.DocumentElement.AppendChild(FinishPageSelection1);
            doc.DocumentElement.AppendChild(FinishPageCheckBox2);
            doc.DocumentElement.AppendChild(FinishPageSelection2);
            

            // A fresh langList receives one Lang child per set flag, in array order. With flags
            // set only at positions 16 and 21, the file lists English and then French.
            langList = doc.CreateElement("langList");

            // Index i serves both the Buffer list and langnames, so the Buffer list must not be
            // longer than langnames; a longer list throws IndexOutOfRangeException at the first
            // set flag past the end of the array.
            for (int i = 0; i < buffer.GetLangListLength(); i++)
            {
                // An entry counts as selected when its text form contains True, which is what a
                // true bool prints.
                if ((buffer.GetLangListElement(i).ToString()).Contains("True"))
                {
                    XmlElement lang = doc.CreateElement("Lang");
                    lang.InnerText = langnames[i];
                    langList.AppendChild(lang);
                }
            }

            doc.DocumentElement.AppendChild(langList);

            // Each group becomes a group element holding its groupName followed by one groupItem
            // per file; a group with no files is still written with just its name, so LoadXml
            // recreates it empty.
            for (int i = 0; i < buffer.GetGroupListLength(); i++)
            {
                group = doc.CreateElement("group");
                groupName = doc.CreateElement("groupName");
                groupName.InnerText = buffer.GetGroupListElement(i).GetGroupName();
                group.AppendChild(groupName);

                // j runs over the files of group i; GetFileListLength takes the group index, so
                // each group has its own file count.
                for (int j = 0; j < buffer.GetFileListLength(i); j++)
                {

                    // Each groupItem carries four children that LoadXml reads back by the same
                    // names; all four must be present, since the loader reads each one's InnerText
                    // without a null check.
                    groupItem = doc.CreateElement("groupItem");
                        fileSource = doc.CreateElement("fileSource");
                        fileSource.InnerText = buffer.GetFileListElement(i, j);
                        groupItem.AppendChild(fileSource);

                        fileFolder = doc.CreateElement("fileFolder");
                        fileFolder.InnerText = buffer.GetFileFolderElement(i, j);
                        groupItem.AppendChild(fileFolder);

                        fileExists = doc.CreateElement("fileExists");
                        // fileExists is written as the text the Buffer returns and is loaded back
                        // as a string, unconverted.
                        fileExists.InnerText = buffer.GetIfFileExistsElement(i, j);
                        groupItem.AppendChild(fileExists);

                        addinRegisterFlag = doc.CreateElement("addinRegisterFlag");
                        addinRegisterFlag.InnerText = buffer.GetAddinInstallFlag(i, j).ToString();
                        groupItem.AppendChild(addinRegisterFlag);

                    group.AppendChild(groupItem);
                }

                groupList.AppendChild(group);
            }

            doc.DocumentElement.AppendChild(groupList);

            // The list element is named shortcutList and its items shortcutItem, with a lowercase
            // s, because LoadXml queries /item/shortcutList/shortcutItem and XPath names are
            // case-sensitive.
            ShortcutList = doc.CreateElement("shortcutList");

            // One shortcutItem is written per Buffer shortcut, holding its file and destination;
            // file order is Buffer order, and LoadXml re-adds them in that order.
            for (int i = 0; i < buffer.GetShortcutListLength(); i++)
            {

                ShortcutItem = doc.CreateElement("shortcutItem");
                    shortcutListFile = doc.CreateElement("shortcutListFile");
                    shortcutListFile.InnerText = buffer.GetShortcutFile(i);
                    ShortcutItem.AppendChild(shortcutListFile);

                    shortcutDestination = doc.CreateElement("shortcutDestination");
                    shortcutDestination.InnerText = buffer.GetShortcutDestination(i);
                    ShortcutItem.AppendChild(shortcutDestination);

                ShortcutList.AppendChild(ShortcutItem);

            }

            doc.DocumentElement.AppendChild(ShortcutList);

            // Destination entries are stored as plain text children through ToString and come back
            // as strings through AddDestinationListElement.
            DestinationList = doc.CreateElement("DestinationList");

            for (int i = 0; i < buffer.GetDestinationListLength(); i++)
            {

                DestinationListItem = doc.CreateElement("DestinationListItem");
                DestinationListItem.InnerText = buffer.GetDestinationListElement(i).ToString();

                DestinationList.AppendChild(DestinationListItem);

            }

            doc.DocumentElement.AppendChild(DestinationList);

            // "always try to delete the file first in case you're overwriting it"
            XmlWriterSettings xwriterSettings = new XmlWriterSettings();
            // Indentation adds whitespace text between elements, which the default XmlDocument
            // load discards.
            xwriterSettings.Indent = true;
            // File.Delete does nothing when the file is absent, so a first save to a new path
            // proceeds; it throws if the directory does not exist or the file is locked, and in
            // that case nothing is written.
            File.Delete(path);
            XmlWriter xmlWriter = XmlWriter.Create(path, xwriterSettings);
            doc.Save(xmlWriter);
            // Close flushes the writer and releases the file; until it runs, the saved file may be
            // incomplete.
            xmlWriter.Close();
        }

        /// <summary>
        /// Reads a file produced by SaveXml into buffer. Scalar settings, languages, files and
        /// destinations each sit in their own try block, so one missing or malformed element costs
        /// only that part; the outer try covers the load itself and the shortcut section.
        /// </summary>
        public static void LoadXml(Buffer buffer, string path)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities that the file may
            // reference.
            doc.XmlResolver = null;

            try
            {
                // If the file is missing or is not well-formed XML, Load throws, the outer catch
                // reports it, and nothing in buffer changes, not even the current save path.
                doc.Load(path);
                // The save path is recorded as soon as the document parses and before any setting
                // is read, so it is set even if every later setting fails.
                buffer.SetCurrentSave(path);

                try
                {
                // When an element is missing, SelectSingleNode returns null and reading InnerText
                // throws NullReferenceException; the catch shows a message and the Buffer keeps
                // its previous value. An element that is present but empty gives an empty string,
                // which passes the null check and is stored.
                XmlNode temp = doc.DocumentElement.SelectSingleNode("appName");
                if (temp.InnerText != null)
                {
                    buffer.SetAppName(temp.InnerText);
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"Application Name\": " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("appVersion");
                if (temp.InnerText != null)
                {
                    buffer.SetAppVersion(temp.InnerText);
                }
                }
                catch (Exception e)
                  {
                      MessageBox.Show("Error loading \"Application Version\": "
                          + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("appPublisher");
                    if (temp.InnerText != null)
                {
                    buffer.SetAppPublisher(temp.InnerText);
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"Application Publisher\": " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("appWebsite");
                if (temp.InnerText != null)
                {
                    buffer.SetAppWebsite(temp.InnerText);
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"Application Website\": " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("installDirectoryCheckbox");
                if (temp.InnerText != null)
                {
                    // Only the text true, in any case, sets the flag; True from SaveXml matches
                    // after ToLower, while an empty or misspelt value stores false instead of
                    // raising an error.
                    buffer.SetInstallDirectoryUserCheckbox(temp.InnerText.ToLower() == "true");
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"User Defined Installation Directory\" checkbox: " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("license");
                // The license checkbox is loaded apart from its text path below, so the flag can
                // load as true while the path is rejected by the existence check.
                if (temp.InnerText != null)
                {
                    buffer.SetLicense(temp.InnerText.ToLower() == "true");
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"custom license\" checkbox: " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("licenseText");
                // The path is applied only when the file still exists on this machine; otherwise
                // the Buffer keeps its current license text, with no message. An empty element
                // also fails File.Exists and is skipped.
                if(temp.InnerText != null && File.Exists(temp.InnerText))
                {
                    buffer.SetLicenseText(temp.InnerText);
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"license text path\": " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("licenseStyle");
                    if (temp.InnerText != null)
                {
                    // int.Parse throws FormatException on text such as an empty element or 1.5,
                    // and OverflowException beyond the int range; either is reported and the style
                    // is left unchanged.
                    buffer.SetLicenseStyle(int.Parse(temp.InnerText));
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"license stle\": " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try 
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("customDisplayIcon");
                    if (temp.InnerText != null)
                {
                    buffer.SetCustomDisplayIcon(temp.InnerText.ToLower() == "true");
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"custom product icon\" checkbox: " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try 
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("customDisplayIconText");
                    // Same existence check as the license path: a saved icon path that no longer
                    // exists is dropped without a message, and the previous icon path stays.
                    if (temp.InnerText != null && File.Exists(temp.InnerText))
                {
                    buffer.SetCustomDisplayIconText(temp.InnerText);
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"custom product icon path\": " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try 
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("customInstall");
                    if (temp.InnerText != null)
                {
                    buffer.SetCustomInstall(temp.InnerText.ToLower() == "true");
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"custom install icon\" checkbox: " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try 
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("customInstallText");
                    if (temp.InnerText != null && File.Exists(temp.InnerText))
                {
                    buffer.SetCustomInstallText(temp.InnerText);
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"custom install icon path\": " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try 
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("customUninstall");
                    if (temp.InnerText != null)
                {
                    buffer.SetCustomUninstall(temp.InnerText.ToLower() == "true");
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"custom uninstall icon\" checkbox: " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try 
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("customUninstallText");
                    if (temp.InnerText != null && File.Exists(temp.InnerText))
                {
                    buffer.SetCustomUninstallText(temp.InnerText);
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"custom uninstall icon path\": " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("installerLocation");
                    if (temp.InnerText != null)
                {
                    // The installer location and name are taken as stored, with no existence
                    // check, unlike the icon and license paths.
                    buffer.SetInstallerLocation(temp.InnerText);
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"installer location\": " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("installerName");
                    if (temp.InnerText != null)
                {
                    buffer.SetInstallerName(temp.InnerText);
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"installer name\": " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("MainDirectoryText");
                    if (temp.InnerText != null)
                {
                    buffer.SetMainDirectoryText(temp.InnerText);
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"main directory\": " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("KeepNSISScript");
                    if (temp.InnerText != null)
                {
                        buffer.SetKeepNSISScript(temp.InnerText.ToLower() == "true");
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"Keep NSIS script\" checkbox: " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("currentGroupIndex");
                    if (temp.InnerText != null)
                {
                    // The current indexes are read here, before the lists they point into are
                    // rebuilt further down.
                    buffer.SetCurrentGroupIndex(int.Parse(temp.InnerText));
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading current group index: " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("currentFileIndex");
                    if (temp.InnerText != null)
                {
                    buffer.SetCurrentFileIndex(int.Parse(temp.InnerText));
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading current file index: " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("currentShortcutIndex");
                    if (temp.InnerText != null)
                {
                    buffer.SetCurrentShortcutIndex(int.Parse(temp.InnerText));
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading current shortcut index: " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                    XmlNode temp = doc.DocumentElement.SelectSingleNode("StartMenuFolderNameRadioButton");
                    if (temp.InnerText != null)
                    {
                        // The start menu style is parsed as an integer, so a file holding True or
                        // an empty value here reports an error and keeps the previous style.
                        buffer.SetStartMenuFolderStyle(int.Parse(temp.InnerText));
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading Start Menu location radio button selection: " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("InternetStartMenuCheckBox");
                if (temp.InnerText != null)
                {
                buffer.SetInternetStartMenuCheckBox(temp.InnerText.ToLower() == "true");
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"Internet shortcut in Start Menu\" checkbox: " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("UninstallStartMenuCheckBox");
                if (temp.InnerText != null)
                {
                buffer.SetUninstallStartMenuCheckBox(temp.InnerText.ToLower() == "true");
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"Uninstall shortcut in Start Menu\" checkbox: " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("FinishPageCheckBox1");
                if (temp.InnerText != null)
                {
                    buffer.SetFinishPageCheckBox1(temp.InnerText.ToLower() == "true");
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"Launch file checkbox on finish page\" checkbox 1: " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("FinishPageSelection1");
                if (temp.InnerText != null)
                {
                    // The selection text is stored as is, so a save made with checkbox 1 cleared,
                    // whose element is empty, sets the selection to an empty string.
                    buffer.SetFinishPageSelection1(temp.InnerText);
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"Launch file checkbox on finish page\" selection 1: " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("FinishPageCheckBox2");
                if (temp.InnerText != null)
                {
                buffer.SetFinishPageCheckBox2(temp.InnerText.ToLower() == "true");
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"Launch file checkbox on finish page\" checkbox 2: " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("FinishPageSelection2");
                if (temp.InnerText != null)
                {
                    buffer.SetFinishPageSelection2(temp.InnerText);
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading \"Launch file checkbox on finish page\" selection 2: " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                try
                {
                XmlNode temp = doc.DocumentElement.SelectSingleNode("langList");
                // If langList has children, temp moves to the first one; with no children it stays
                // on langList itself, whose name is not Lang, so the loop below adds nothing and
                // every language ends up cleared. A missing langList leaves temp null,
                // HasChildNodes throws, and the flags are not touched.
                if (temp.HasChildNodes)
                {
                    temp = temp.FirstChild;
                }
                // Every flag is cleared first, so only the languages listed in the file stay set.
                for (int i = 0; i < langnames.Length; i++)
                {
                    buffer.SetLangListElement(i, false);
                }
                // The walk stops at the first sibling not named Lang. It works on indented files
                // because XmlDocument drops whitespace-only text by default; if PreserveWhitespace
                // were turned on, the whitespace node after the first Lang would end the walk.
                while ((temp != null) && (temp.Name == "Lang"))
                {
                    // Each name is compared with every langnames entry, exactly and
                    // case-sensitively; a name not in the array, for example english, is ignored
                    // without a message.
                    for (int i = 0; i < langnames.Length; i++)
                    {
                        if (temp.InnerText == langnames[i])
                        {
                            buffer.SetLangListElement(i, true);
                        }
                    }
                    temp = temp.NextSibling;
                }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading languages: " + e.Message + "\n\nCreating a new save or overwriting the current save should fix this error.", "Error");
                }

                // The group list is emptied outside the try, so even if reading the files fails
                // afterwards, the groups that were in the Buffer before loading are gone.
                buffer.CleanGroupList();

                try
                {
                    // i counts the groups added in this loop, starting at 0, and is passed as the
                    // group index for that group's files, so each file entry lands in the group
                    // just added.
                    int i = 0;

                    // The absolute path is evaluated from the document root, so it matches only
                    // groups under /item/groupList, whatever the context node.
                    foreach (XmlNode node in doc.DocumentElement.SelectNodes("/item/groupList/group"))
                    {
                        // A group without a groupName child makes the indexer return null and
                        // throws; the catch then ends the whole file section, keeping the groups
                        // already added.
                        buffer.AddGroupListElement(node["groupName"].InnerText);

                        foreach(XmlNode node1 in node.SelectNodes("groupItem"))
                        {
                            if (node1 != null)
                            {
                                string tempFile = node1["fileSource"].InnerText;
                                string tempFolder = node1["fileFolder"].InnerText;
                                string tempFileExists = node1["fileExists"].InnerText;
                                bool tempAddinFlag = false;

                                // The add-in flag becomes true only for the text true in any case;
                                // any other value, including an empty element, gives false.
                                if (node1["addinRegisterFlag"].InnerText.ToLower() == "true")
                                {
                                    tempAddinFlag = true;
                                }

                                // The file source, folder and exists text are passed through as
                                // stored; only the add-in flag is converted.
                                buffer.AddFileListElement(i, tempFile, tempFolder, tempFileExists, tempAddinFlag);
                            }
                        }
                        i++;
                    }
                }
                catch (Exception e)
                {
                    // Unlike the scalar settings, a failure here ends loading of all remaining
                    // groups and files, since one try wraps both loops.
                    MessageBox.Show("Error loading files: " + e.Message, "Error");
                }

                // The shortcut list is cleared and refilled without its own try block, so a
                // shortcutItem lacking either child throws into the outer catch, and the
                // destination list below is then not reloaded.
                buffer.CleanShortcutList();

                foreach (XmlNode node1 in doc.DocumentElement.SelectNodes("/item/shortcutList/shortcutItem"))
                {
                    if (node1 != null)
                    {
                        string tempFile = node1["shortcutListFile"].InnerText;
                        string tempDestination = node1["shortcutDestination"].InnerText;

                        buffer.AddShortcutFile(tempFile, tempDestination);
                    }
                }
                
                
                // The destination list is cleared and InitializeDestinationList runs before the
                // saved entries are appended, so the saved items follow whatever that call puts in
                // the list.
                buffer.CleanDestinationList();
                buffer.InitializeDestinationList();
                try
                {
                    foreach (XmlNode node1 in doc.DocumentElement.SelectNodes("/item/DestinationList/DestinationListItem"))
                    {
                        if (node1 != null)
                        {
                            // Each entry's text is added as stored; an empty DestinationListItem
                            // adds an empty string.
                            buffer.AddDestinationListElement(node1.InnerText);
                        }
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error loading the destination list: " + e.Message, "Error");
                }
            }
            catch(Exception e)
            {
                // Reached when the document cannot be loaded or when the shortcut section throws;
                // settings applied before the failure stay in the Buffer.
                MessageBox.Show("Error loading save: " + e.Message, "Error");
            }
        }   
    }
}
