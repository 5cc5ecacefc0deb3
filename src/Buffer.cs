/*
 * Keeps the installer wizard's settings in memory and copies them back into the Form2 window on
 * request. The settings cover product details, license, custom scripts, file groups, shortcuts,
 * destination folders and chosen languages. The form is handed to the constructor, and only
 * BufferToCode calls into it; every other method reads or writes the fields and lists here. File
 * groups are reached by position and hand their file work to FileGroup, and shortcuts hand theirs
 * to Shortcut. The destination list is sorted after each add so the binary-search lookups work,
 * and the constructor seeds it and checks one language.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Microsoft.CSharp;
using System.Reflection;


namespace InstallerMaker
{
    /// <summary>
    /// Apart from GetFileListLength's negative case, no method checks an index; a bad group,
    /// shortcut or destination index reaches the List call and throws ArgumentOutOfRangeException,
    /// and a bad language index throws IndexOutOfRangeException.
    /// </summary>
    public class Buffer
    {
        /// <summary>
        /// Static, so all Buffer instances share it; only GetTotalCurrentVersion writes it, and it
        /// refreshes the value on every call.
        /// </summary>
        private static string totalCurrentVersion; 
        private string currentSave; 
        private string appName, appVersion, appPublisher, appWebsite; 
        private bool installDirectoryUserCheckbox; 
        private bool license; 
        private String licenseText; 
        /// <summary>
        /// Stored as given with no range check, like StartMenuFolderStyle; BufferToCode passes it
        /// to the form unchanged.
        /// </summary>
        private int licenseStyle; 
        private bool customDisplayIcon; 
        private String customDisplayIconText; 
        private bool customInstall; 
        private String customInstallText; 
        private bool customUninstall; 
        private String customUninstallText; 
        private int StartMenuFolderStyle; 
        private bool InternetStartMenuCheckBox;
        private bool UninstallStartMenuCheckBox; 
        /// <summary>
        /// The three selection indices are never checked against the lists; BufferToCode hands them
        /// to the form's list loaders exactly as stored.
        /// </summary>
        private int currentGroupIndex;
        private int currentFileIndex; 
        private int currentShortcutIndex; 
        private bool FinishPageCheckBox1; 
        private String FinishPageSelection1; 
        private bool FinishPageCheckBox2; 
        private String FinishPageSelection2; 
        private String installerName;
        private String installerLocation; 
        private bool KeepNSISScript;
        private String MainDirectoryText;
        private String folderSave; 

        /// <summary>
        /// Position matters: every group method takes an index into this list, and
        /// MoveGroupListElement reorders it.
        /// </summary>
        private List<FileGroup> groupList = new List<FileGroup>(); 
        private List<Shortcut> ShortcutList = new List<Shortcut>(); 
        private List<String> ShortcutDestinationList = new List<String>(); 
        /// <summary>
        /// Kept sorted by the default string comparer so BinarySearch is valid;
        /// AddDestinationListElement keeps duplicates out, but InitializeDestinationList does not
        /// check.
        /// </summary>
        private List<String> DestinationList = new List<String>(); 

        /// <summary>
        /// Every entry starts false except index 16, which the constructor sets; GetLangListLength
        /// reports the array length, 66.
        /// </summary>
        private bool[] langList = new bool[66]; //int is number of langs available
        
        /// <summary>
        /// The window BufferToCode writes into; only the constructor sets it.
        /// </summary>
        private Form2 Form; 
        
        public Buffer(Form2 Form)
        {
            this.Form = Form; 
            // Starts with one language checked, so LanguageSelectedCheck returns true on a new
            // buffer.
            langList[16] = true;
            // Seeds DestinationList with the built-in paths, already sorted.
            InitializeDestinationList(); 
        }

        /// <summary>
        /// Reads the FileVersion resource of the running assembly's file on each call, stores it in
        /// the static field and returns it; FileVersion is null when the file has no version
        /// resource.
        /// </summary>
        public string GetTotalCurrentVersion()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(assembly.Location);
            totalCurrentVersion = info.FileVersion;
            return totalCurrentVersion; 
        }

        public String GetCurrentSave()
        {
            return currentSave; 
        }

        public String GetAppName()
        {
            return appName; 
        }

        public String GetAppVersion()
        {
            return appVersion; 
        }

        public String GetAppPublisher()
        {
            return appPublisher; 
        }

        public String GetAppWebsite()
        {
            return appWebsite; 
        }

        public Boolean GetInstallDirectoryUserCheckbox()
        {
            return installDirectoryUserCheckbox; 
        }

        public Boolean GetLicense()
        {
            return license; 
        }

        public String GetLicenseText()
        {
            return licenseText; 
        }

        public int GetLicenseStyle()
        {
            return licenseStyle; 
        }

        public Boolean GetCustomDisplayIcon()
        {
            return customDisplayIcon; 
        }

        public String GetCustomDisplayIconText()
        {
            return customDisplayIconText; 
        }

        public Boolean GetCustomInstall()
        {
            return customInstall; 
        }

        public String GetCustomInstallText()
        {
            return customInstallText; 
        }

        public Boolean GetCustomUninstall()
        {
            return customUninstall; 
        }

        public String GetCustomUninstallText()
        {
            return customUninstallText; 
        }
        public String GetInstallerLocation()
        {
            return installerLocation;
        }
        public String GetMainDirectoryText()
        {
            return MainDirectoryText; 
        }
        public String GetInstallerName()
        {
            return installerName; 
        }
        public Boolean GetKeepNSISScript()
        {
            return KeepNSISScript; 
        }

        public String GetFolderSave()
        {
            return folderSave; 
        }

        public int GetStartMenuFolderStyle()
        {
            return StartMenuFolderStyle; 
        }

        public Boolean GetInternetStartMenuCheckBox()
        {
            return InternetStartMenuCheckBox; 
        }

        public Boolean GetUninstallStartMenuCheckBox()
        {
            return UninstallStartMenuCheckBox; 
        }

        public int GetCurrentGroupIndex()
        {
            return currentGroupIndex; 
        }

        public int GetCurrentFileIndex(){ 
            return currentFileIndex; 
        }

        public int GetCurrentShortcutIndex()
        {
            return currentShortcutIndex; 
        }

        public Boolean GetFinishPageCheckBox1()
        {
            return FinishPageCheckBox1; 
        }

        public Boolean GetFinishPageCheckBox2()
        {
            return FinishPageCheckBox2; 
        }
        public String GetFinishPageSelection1()
        {
            return FinishPageSelection1; 
        }
        public String GetFinishPageSelection2()
        {
            return FinishPageSelection2; 
        }

        public void SetCurrentSave(String save)
        {
            currentSave = save; 
        }

        public void SetAppName(String name)
        {
            appName = name; 
        }

        public void SetAppVersion(String version)
        {
            appVersion = version; 
        }
    
        public void SetAppPublisher(String publisher)
        {
            appPublisher = publisher; 
        }

        public void SetAppWebsite(String website)
        {
            appWebsite = website; 
        }

        public void SetInstallDirectoryUserCheckbox(bool installDirectoryUserCheckboxValue)
        {
            installDirectoryUserCheckbox = installDirectoryUserCheckboxValue; 
        }

        public void SetLicense(Boolean licensenew)
        {
            license = licensenew; 
        }

        public void SetLicenseText(String license)
        {
            licenseText = license; 
        }

        public void SetLicenseStyle(int style)
        {
            licenseStyle = style; 
        }

        public void SetCustomInstall(Boolean install)
        {
            customInstall = install; 
        }

        public void SetCustomDisplayIcon(Boolean displayicon)
        {
            customDisplayIcon = displayicon; 
        }

        public void SetCustomDisplayIconText(String displayicon)
        {
            customDisplayIconText = displayicon; 
        }

        public void SetCustomInstallText(String install)
        {
            customInstallText = install; 
        }

        public void SetCustomUninstall(Boolean uninstall)
        {
            customUninstall = uninstall; 
        }

        public void SetCustomUninstallText(String uninstall)
        {
            customUninstallText = uninstall; 
        }

        public void SetInstallerName(String name)
        {
            installerName = name; 
        }
        public void SetInstallerLocation(String location)
        {
            installerLocation = location;
        }
        public void SetMainDirectoryText(String text)
        {
            MainDirectoryText = text; 
        }
        public void SetFolderSave(String str)
        {
            folderSave = str; 
        }
        public void SetKeepNSISScript(Boolean val)
        {
            KeepNSISScript = val; 
        }
        /// <summary>
        /// Empties the files of the group at position i; the group itself stays in the list.
        /// </summary>
        public void ClearFileList(int i)
        {
            (groupList.ElementAt(i)).ClearFileList(); 
        }

        public void SetStartMenuFolderStyle(int newval)
        {
            StartMenuFolderStyle = newval; 
        }

        public void SetInternetStartMenuCheckBox(Boolean newval)
        {
            InternetStartMenuCheckBox = newval; 
        }

        public void SetUninstallStartMenuCheckBox(Boolean newval)
        {
            UninstallStartMenuCheckBox = newval; 
        }

        public void SetCurrentGroupIndex(int input)
        {
            currentGroupIndex = input; 
        }

        public void SetCurrentFileIndex(int input)
        {
            currentFileIndex = input; 
        }

        public void SetCurrentShortcutIndex(int input)
        {
            currentShortcutIndex = input; 
        }

        public void SetFinishPageCheckBox1(bool newval)
        {
            FinishPageCheckBox1 = newval; 
        }

        public void SetFinishPageCheckBox2(bool newval)
        {
            FinishPageCheckBox2 = newval; 
        }
        public void SetFinishPageSelection1(string newval)
        {
            FinishPageSelection1 = newval; 
        }
        public void SetFinishPageSelection2(string newval)
        {
            FinishPageSelection2 = newval; 
        }


        public FileGroup GetGroupListElement(int index)
        {
            return groupList.ElementAt(index); 
        }

        /// <summary>
        /// Replaces the group in place; unlike the Add methods it can't grow the list, so index
        /// must be below the count.
        /// </summary>
        public void SetGroupListElement(int index, FileGroup fg)
        {
            groupList[index] = fg; 
        }

        /// <summary>
        /// Removes all groups but leaves currentGroupIndex as it was.
        /// </summary>
        public void CleanGroupList()
        {
            groupList.Clear();  
        }

        public void SetGroupListElementName(string newname, int index)
        {
            groupList.ElementAt(index).SetGroupName(newname); 
        }

        public void AddGroupListElement(FileGroup element)
        {
            groupList.Add(element); 
        }
        /// <summary>
        /// Wraps the name in a new FileGroup and appends it, so a new group is always last.
        /// </summary>
        public void AddGroupListElement(String name)
        {
            FileGroup fg = new FileGroup(name); 
            groupList.Add(fg); 
        }

        public void RemoveGroupListElement(int index)
        {
            groupList.RemoveAt(index); 
        }

        /// <summary>
        /// Compares names with string ==, which is ordinal and case-sensitive, and removes only the
        /// first match. It returns that group's former position, or -1 if none matches; e.g. with
        /// groups [A, B, B] and element B it removes position 1, returns 1 and leaves [A, B].
        /// </summary>
        public int RemoveGroupFromGroupListByName(String element)
        {
            for (int i = 0; i < groupList.Count; i++) {
                if (groupList.ElementAt(i).GetGroupName() == element)
                {
                    groupList.RemoveAt(i);
                    return i; 
                } 
            }
            return -1; 
        }

        public int GetGroupListLength()
        {
            return groupList.Count; 
        }

        /// <summary>
        /// Removes first, then inserts, so newindex counts in the shortened list: with [A, B, C],
        /// moving 0 to 2 gives [B, C] and then [B, C, A]. newindex may run from 0 to the original
        /// Count minus 1.
        /// </summary>
        public void MoveGroupListElement(int oldindex, int newindex)
        {
            FileGroup temp = GetGroupListElement(oldindex); 
            groupList.RemoveAt(oldindex); 
            groupList.Insert(newindex, temp); 
        }

        /// <summary>
        /// A negative index, such as -1 when no group is selected, yields 0 instead of throwing; an
        /// index at or past the count still throws.
        /// </summary>
        public int GetFileListLength(int index)
        {
            if (index < 0) {
                return 0; 
            }
            return groupList.ElementAt(index).GetFileGroupCount(); 
        }

        public bool GetAddinInstallFlag(int groupindex, int filenumber)
        {
           return groupList.ElementAt(groupindex).GetAddinInstallFlag(filenumber); 
        }

        /// <summary>
        /// Returns the FileItem object itself, which MoveFileListElement takes out and puts back
        /// unchanged.
        /// </summary>
        public FileItem GetFileListItem(int groupindex, int filenumber)
        {
            return groupList.ElementAt(groupindex).GetFileListItem(filenumber); 
        }
        public String GetFileListElement(int groupindex, int filenumber)
        {
            return groupList.ElementAt(groupindex).GetFileListElement(filenumber);
        }  
        public String GetFileFolderElement(int groupindex, int filenumber)
        {
            return groupList.ElementAt(groupindex).GetFileFolderElement(filenumber);  
        }
        public String GetIfFileExistsElement(int groupindex, int filenumber)
        {
            return groupList.ElementAt(groupindex).GetIfFileExistsElement(filenumber);
        }

        public int RemoveFileFromGroupByName(int groupindex, String element)
        {
            return groupList.ElementAt(groupindex).RemoveItem(element);
        }
        public void RemoveFileFromGroupByIndex(int groupindex, int elementindex)
        {
            groupList.ElementAt(groupindex).RemoveItem(elementindex); 
        }
        


        /// <summary>
        /// Appends a file to the group at index; the add-in flag is false when the caller omits it.
        /// </summary>
        public void AddFileListElement(int index, String newfile, String newFileFolder, String newIfFileExists, Boolean addinRegisterCheckboxValue = false)
        {
            groupList.ElementAt(index).AddItem(newfile, newFileFolder, newIfFileExists, addinRegisterCheckboxValue); 
        }

        /// <summary>
        /// The four setters run one by one on the same fileIndex, so a throw partway leaves the
        /// earlier fields changed. Omitting the last argument resets the add-in flag to false
        /// rather than keeping it.
        /// </summary>
        public void EditFileInGroup(int groupIndex, int fileIndex, String newname, String destination, String iffileexists, Boolean addinRegisterCheckboxValue = false)
        {
            //set filename
            groupList.ElementAt(groupIndex).SetFileListElement(fileIndex, newname);
            //set file folder
            groupList.ElementAt(groupIndex).SetFileFolderElement(fileIndex, destination);
            //set if file exists
            groupList.ElementAt(groupIndex).SetIfFileExistsElement(fileIndex, iffileexists);
            //set add in register checkbox 
            groupList.ElementAt(groupIndex).SetAddInInstallCheckboxElement(fileIndex, addinRegisterCheckboxValue); 
        }

        /// <summary>
        /// Same remove-then-insert as MoveGroupListElement, inside one group: newindex counts in
        /// the group after the item at oldindex is taken out.
        /// </summary>
        public void MoveFileListElement(int groupindex, int oldindex, int newindex)
        {
            FileItem temp = groupList.ElementAt(groupindex).GetFileListItem(oldindex);
            groupList.ElementAt(groupindex).RemoveItem(oldindex);
            
            groupList.ElementAt(groupindex).AddItemAt(newindex, temp); 
        }

        public bool GetLangListElement(int index)
        {
            return langList[index]; 
        }

        public void CheckLangListElement(int index)
        {
            langList[index] = true; 
        }

        public void UnCheckLangListElement(int index)
        {
            langList[index] = false; 
        }

        public int GetLangListLength()
        {
            return langList.Length; 
        }

        /// <summary>
        /// Stops at the first checked language; returns false only when all 66 entries are false.
        /// </summary>
        public Boolean LanguageSelectedCheck()
        {
            for(int i = 0; i < langList.Length; i++) {
                if (langList[i])
                {
                    return true; 
                }
            }
            return false; 
        }

        /// <summary>
        /// This one-argument overload flips the entry; the two-argument one below sets it to the
        /// given value.
        /// </summary>
        public void SetLangListElement(int index)
        {
            langList[index] = !langList[index];   
        }

        public void SetLangListElement(int index, Boolean val)
        {
            langList[index] = val; 
        }

        /// <summary>
        /// Appends with no duplicate check, so the same file and destination pair can appear twice.
        /// </summary>
        public void AddShortcutFile(String file, String destination)
        {
            Shortcut newShortcut = new Shortcut(file, destination); 
            ShortcutList.Add(newShortcut); 
        }

        public Shortcut GetShortcutListElement(int index)
        {
            return ShortcutList.ElementAt(index);
        }

        /// <summary>
        /// Same remove-then-insert as MoveGroupListElement, so newindex counts in the shortened
        /// list.
        /// </summary>
        public void MoveShortcutListElement(int oldindex, int newindex)
        {
            Shortcut temp = GetShortcutListElement(oldindex);
             
            ShortcutList.RemoveAt(oldindex);
            ShortcutList.Insert(newindex, temp); 

        }

        public void RemoveShortcutFile(int index)
        {
            ShortcutList.RemoveAt(index);
        }
        
        /// <summary>
        /// Removes only the first shortcut whose file equals the argument under ordinal ==, and
        /// returns its former index, or -1 when none matches.
        /// </summary>
        public int RemoveShortcutFiles(String file)
        {
            for (int i = 0; i < ShortcutList.Count; i++)
            {
                if (ShortcutList.ElementAt(i).GetFileShortcut() == file)
                {
                    ShortcutList.RemoveAt(i);
                    return i; 
                }
            }
            return -1; 
        }

        public String GetShortcutFile(int index)
        {
           return ShortcutList.ElementAt(index).GetFileShortcut(); 
        }
        public String GetShortcutDestination(int index)
        {
            return ShortcutList.ElementAt(index).GetShortcutDestination(); 
        }
        public void SetShortcutFile(int index, String file)
        {
            ShortcutList.ElementAt(index).SetFileShortcut(file); 
        }
        public void SetShortcutDestination(int index, String destination)
        {
            ShortcutList.ElementAt(index).SetShortcutDestination(destination); 
        }
        public int GetShortcutListLength()
        {
            return ShortcutList.Count; 
        }
        /// <summary>
        /// Empties the shortcuts but leaves currentShortcutIndex as it was.
        /// </summary>
        public void CleanShortcutList()
        {
            ShortcutList.Clear(); 
        }
        /// <summary>
        /// Ignores a value already present; otherwise appends and re-sorts the whole list so
        /// BinarySearch stays valid. E.g. "$DESKTOP" sorts after the $APPDATA entries and before
        /// the $DOCUMENTS ones.
        /// </summary>
        public void AddDestinationListElement(String input)
        {
            if (!DestinationListDuplicateCheck(input)) {
                DestinationList.Add(input);
                DestinationList.Sort(); 
            }
        }
        /// <summary>
        /// Removes the first equal entry, if any; removal keeps the order of the rest, so the list
        /// stays sorted.
        /// </summary>
        public void RemoveDestinationListElement(String input)
        {
            DestinationList.Remove(input); 
        }

        public String GetDestinationListElement(int index)
        {
            return DestinationList.ElementAt(index); 
        }

        /// <summary>
        /// This overload differs by argument type. It returns the index when the value is found;
        /// otherwise it returns a negative number, the bitwise complement of where the value would
        /// go. The result is valid only while the list is sorted.
        /// </summary>
        public int GetDestinationListElement(String input)
        {
            return DestinationList.BinarySearch(input); 
        }

        /// <summary>
        /// True only when the binary search finds an exact match.
        /// </summary>
        public Boolean SearchDestinationListElement(String input)
        {
            return (DestinationList.BinarySearch(input) >= 0); 
        }
        
        /// <summary>
        /// Called from the constructor. It appends without a duplicate check, so calling it again
        /// without CleanDestinationList doubles every entry. It then sorts the list as
        /// AddDestinationListElement does, so the binary searches find every entry. Each doubled
        /// backslash in the literals is one backslash in the stored path.
        /// </summary>
        public void InitializeDestinationList()
        {
            DestinationList.Add("$APPDATA\\${PRODUCT_NAME}");
            DestinationList.Add("$APPDATA\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}");
            DestinationList.Add("$DOCUMENTS\\${PRODUCT_NAME}");
            DestinationList.Add("$DOCUMENTS\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}");
            DestinationList.Add("${MYDOCUMENTS}\\${PRODUCT_NAME}");
            DestinationList.Add("${MYDOCUMENTS}\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}");
            DestinationList.Add("$FAVORITES\\${PRODUCT_NAME}");
            DestinationList.Add("$FAVORITES\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}");
            DestinationList.Add("$INSTDIR");
            DestinationList.Add("$MUSIC\\${PRODUCT_NAME}");
            DestinationList.Add("$MUSIC\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}");
            DestinationList.Add("$PICTURES\\${PRODUCT_NAME}");
            DestinationList.Add("$PICTURES\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}");
            DestinationList.Add("$PROFILE\\${PRODUCT_NAME}");
            DestinationList.Add("$PROFILE\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}");
            DestinationList.Add("$PROGRAMFILES\\${PRODUCT_NAME}");
            DestinationList.Add("$PROGRAMFILES\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}");
            DestinationList.Add("$RESOURCES\\${PRODUCT_NAME}");
            DestinationList.Add("$RESOURCES\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}");
            DestinationList.Add("$RESOURCES_LOCALIZED\\${PRODUCT_NAME}");
            DestinationList.Add("$RESOURCES_LOCALIZED\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}");
            DestinationList.Add("$SYSDIR\\${PRODUCT_NAME}");
            DestinationList.Add("$SYSDIR\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}");
            DestinationList.Add("$TEMPLATES\\${PRODUCT_NAME}");
            DestinationList.Add("$TEMPLATES\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}");
            DestinationList.Add("$VIDEOS\\${PRODUCT_NAME}");
            DestinationList.Add("$VIDEOS\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}");
            DestinationList.Add("$WINDIR\\${PRODUCT_NAME}");
            DestinationList.Add("$WINDIR\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}");
            DestinationList.Sort();
   
            return; 
        }



        //linear search for about 30 elements
        public Boolean DestinationListDuplicateCheck(String questionableValue)
        {
            // Walks every entry with ordinal ==, returning true at the first exact match and false
            // for an empty list.
            for (int i = 0; i < GetDestinationListLength(); i++)
            {
                if (questionableValue == DestinationList[i])
                {
                    return true; 
                }
            }
            return false; 
        }

        public int GetDestinationListLength()
        {
            return DestinationList.Count; 
        }

        /// <summary>
        /// Returns the field itself, not a copy, so a caller that changes it changes this buffer's
        /// list and must keep it sorted for the binary searches.
        /// </summary>
        public List<String> GetFullDestinationList()
        {
            return DestinationList; 
        }

        /// <summary>
        /// Empties the list, built-in paths included; InitializeDestinationList refills them.
        /// </summary>
        public void CleanDestinationList()
        {
            DestinationList.Clear(); 
        }

        /// <summary>
        /// Pushes every stored setting into the form through its setters, then the language flags,
        /// then the lists with their stored indices. Nothing is read back from the form here.
        /// </summary>
        public void BufferToCode()
        {
            Form.SetAppName(appName);
            Form.SetAppVersion(appVersion); 
            Form.SetAppPublisher(appPublisher); 
            Form.SetAppWebsite(appWebsite); 
            Form.SetInstallDirectoryUserCheckbox(installDirectoryUserCheckbox); 
            Form.SetLicense(license); 
            Form.SetLicenseText(licenseText); 
            Form.SetLicenseStyle(licenseStyle); 
            // The main directory goes before the icon ticks: a changed tick runs Page2Check, which
            // puts the shown main directory back into the box and would store it instead.
            Form.SetMainDirectoryText(MainDirectoryText);
            Form.SetCustomDisplayIcon(customDisplayIcon); 
            Form.SetCustomDisplayIconText(customDisplayIconText); 
            Form.SetCustomInstall(customInstall); 
            Form.SetCustomInstallText(customInstallText); 
            Form.SetCustomUninstall(customUninstall); 
            Form.SetCustomUninstallText(customUninstallText);
            Form.SetInstallerName(installerName);
            Form.SetInstallerLocation(installerLocation); 
            Form.SetKeepNSISScript(KeepNSISScript);
            Form.SetStartMenuFolderStyle(StartMenuFolderStyle); 
            Form.SetInternetStartMenuCheckBox(InternetStartMenuCheckBox); 
            Form.SetUninstallStartMenuCheckBox(UninstallStartMenuCheckBox); 
            // The finish-page choices go in as their stored strings through the combo box loaders,
            // before the two ticks are set.
            Form.Combobox1Load(FinishPageSelection1);
            Form.Combobox2Load(FinishPageSelection2); 
            Form.SetFinishCheckBox1(FinishPageCheckBox1); 
            Form.SetFinishCheckBox2(FinishPageCheckBox2);
            Form.LoadLangList(langList);
            // The group list is loaded with currentGroupIndex first, then the file list with both
            // indices, then the shortcut list.
            Form.LoadListBox2(currentGroupIndex); 
            Form.LoadListBox1(currentGroupIndex, currentFileIndex); 
            Form.LoadShortcutList(currentShortcutIndex); 
        }
    }

}
