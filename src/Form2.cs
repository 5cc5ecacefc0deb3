/*
 * Runs a four-page wizard whose panels are stacked and shown one at a time. It collects
 * application details and file groups, then the install directory, output and icon paths, then
 * languages and license, and finally shortcuts and finish-page launch items for an installer.
 * Every edit is copied into one shared Buffer, which saving, loading and
 * Generator.generateInstaller read. The page checks enable each Next button and attach TextChanged
 * handlers only to fields that can still decide the result. Removing files, groups or the main
 * directory prunes unused destination folders from the buffer, walking up through parent folders
 * and stopping at NoDeleteList entries or at folders still in use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace InstallerMaker
{
    public class Form2 : Form
    {
        /// <summary>
        /// Destination strings that the pruning loops in OldDestinationDeletion,
        /// DeleteFileButton_Click and DeleteGroupButton_Click keep in the buffer's destination
        /// list. When the walk up the folder tree reaches one of these, it stops without removing
        /// it. Matching is exact, case-sensitive string equality, so "$INSTDIR\" with a trailing
        /// backslash or "$instdir" is not protected. Each root appears in a product-name form and a
        /// publisher\product-name form, and $INSTDIR itself is listed too.
        /// </summary>
        private string[] NoDeleteList = new string[]
        {
            "$APPDATA\\${PRODUCT_NAME}" ,
            "$APPDATA\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}" ,
            "$DOCUMENTS\\${PRODUCT_NAME}" ,
            "$DOCUMENTS\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}" ,
            "${MYDOCUMENTS}\\${PRODUCT_NAME}" ,
            "${MYDOCUMENTS}\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}" ,
            "$FAVORITES\\${PRODUCT_NAME}" ,
            "$FAVORITES\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}" ,
            "$INSTDIR" ,
            "$MUSIC\\${PRODUCT_NAME}" ,
            "$MUSIC\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}" ,
            "$PICTURES\\${PRODUCT_NAME}" ,
            "$PICTURES\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}" ,
            "$PROFILE\\${PRODUCT_NAME}" ,
            "$PROFILE\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}" ,
            "$PROGRAMFILES\\${PRODUCT_NAME}" ,
            "$PROGRAMFILES\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}" ,
            "$RESOURCES\\${PRODUCT_NAME}" ,
            "$RESOURCES\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}" ,
            "$RESOURCES_LOCALIZED\\${PRODUCT_NAME}" ,
            "$RESOURCES_LOCALIZED\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}" ,
            "$SYSDIR\\${PRODUCT_NAME}" ,
            "$SYSDIR\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}" ,
            "$TEMPLATES\\${PRODUCT_NAME}" ,
            "$TEMPLATES\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}" ,
            "$VIDEOS\\${PRODUCT_NAME}" ,
            "$VIDEOS\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}" ,
            "$WINDIR\\${PRODUCT_NAME}" ,
            "$WINDIR\\${PRODUCT_PUBLISHER}\\${PRODUCT_NAME}"
        };
        
        /// <summary>
        /// The one Buffer this form writes every setting into. The constructor creates it and
        /// passes this form in, and it is null until then, so no handler that touches it may run
        /// earlier. The rows of listBox2, listBox1 and ShortcutList follow the order of the
        /// buffer's group, file and shortcut lists, because the handlers turn a selected row into a
        /// buffer index with Items.IndexOf.
        /// </summary>
        Buffer buffer;
        /// <summary>
        /// Set to true only while DeleteGroupButton_Click removes a group row and its buffer entry.
        /// listBox2SelectedIndexChanged_Event checks it and skips rebuilding listBox1 from the
        /// buffer, because the row and the buffer group are removed in two separate steps.
        /// </summary>
        private bool listbox2eventignore;
        /// <summary>
        /// The last chosen launch entry for the first finish-page combo, kept as text so
        /// Combobox1Load can reselect it after clearing and rebuilding the items. An empty string
        /// means nothing is chosen. It uses the folder, backslash and file-name form that
        /// Combobox1Load builds, which lets file and group deletion compare against it.
        /// </summary>
        private string finishitem1;
        /// <summary>
        /// Plays the same role as finishitem1, for FinishPageComboBox2 and Combobox2Load.
        /// </summary>
        private string finishitem2;

        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox ApplicationNameTextBox;
        private TextBox ApplicationVersionTextBox;
        private TextBox ApplicationPublisherTextBox;
        private TextBox ApplicationWebsiteTextBox;
        private Button customUninstallIconBrowseButton;
        private TextBox customUninstallIconTextField;
        private CheckBox customUninstallIconCheckBox;
        private Button customInstallIconBrowseButton;
        private TextBox customInstallIconTextField;
        private CheckBox customInstallIconCheckBox;
        private CheckBox LicenseCheckBox;
        private TextBox LicenseTextField;
        private Button LicenseTextBrowseButton;
        private RadioButton radioButtonLicense;
        private RadioButton checkButtonLicense;
        private Label label5;
        private RadioButton plainButtonLicense;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem loadToolStripMenuItem;
        private Label installerLocationLabel;
        private TextBox installerLocationTextBox;
        private Button InstallerLocationBrowseButton;
        private Panel panel1;
        private Button nextButton;
        private Button cancelButton1;
        private Panel panel2;
        private Label label7;
        private Label label8;
        private ComboBox comboBoxInstalDir;
        private TextBox installerNameTextBox;
        private Label label9;
        private Panel panel3;
        private CheckedListBox checkedListBox1;
        private Label label10;
        private Button deselectButton;
        private Button selectAllButton;
        private Label divider1;
        private Button backButton;
        private Button cancelButton2;
        private Button nextButton2;
        private Label label11;
        private Button backButton2;
        private Button cancelButton3;
        private Button nextButton1;
        private CheckBox deleteScriptCheckBox;
        private ListView listBox2;
        private ListView listBox1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ToolStrip toolStrip1;
        private ToolStripButton AddFileButton;
        private ToolStripButton AddDirectoryButton;
        private ToolStripButton EditFileButton;
        private ToolStrip toolStrip2;
        private ToolStripButton NewGroupButton;
        private ToolStripButton EditGroupButton;
        private ToolStripButton DeleteGroupButton;
        private ToolStripButton DeleteFileButton;
        private Panel panel4;
        private Button AddShortcutButton;
        private ListView ShortcutList;
        private ColumnHeader ShortcutHeader;
        private ColumnHeader OriginalFileHeader;
        private Button RemoveShortcutButton;
        private Button EditShortcutButton;
        private Button backButton3;
        private Button cancelButton4;
        private Button generateButton;
        private CheckBox UninstallStartMenuCheckBox;
        private CheckBox InternetStartMenuCheckBox;
        private RadioButton radioButtonStartMenuCustom;
        private ColumnHeader columnHeader3;
        private Label label6;
        private ColumnHeader columnHeader4;
        private GroupBox groupBox4;
        private Button CustomDisplayIconBrowseButton;
        private CheckBox CustomDisplayIconCheckBox;
        private TextBox CustomDisplayIconTextBox;
        private GroupBox groupBox6;
        private GroupBox groupBox5;
        private ComboBox FinishPageComboBox1;
        private CheckBox FinishLaunchCheckBox1;
        private ComboBox FinishPageComboBox2;
        private CheckBox FinishLaunchCheckBox2;
        private RadioButton radioButtonStartMenuDefaultPublisher;
        private RadioButton radioButtonStartMenuDefaultName;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem1;
        private GroupBox groupBox7;
        private CheckBox MainDirectoryUserCheckbox;

        private void Form2_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// path is the project file to open, or an empty string. The order matters:
        /// InitializeComponent builds the controls, then the default group row and its matching
        /// buffer group are created so that row 0 and buffer group 0 stay paired. The buffer
        /// defaults are written directly, and only then are the handlers attached, so none of them
        /// runs against a null buffer or reports designer defaults. A project is loaded last, once
        /// every handler can react to the values it sets.
        /// </summary>
        public Form2(string path)
        {
            InitializeComponent();
            FormBorderStyle = FormBorderStyle.FixedSingle;
            AllowDrop = true;
            DragEnter += FormDragEnter;
            DragDrop += FormDragDrop;

            // Builds the window title from the company and product names in the entry assembly's
            // file version resource; for example, company A and product B give "A B".
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);
            this.Text = fvi.CompanyName + " " + fvi.ProductName;

            CenterToScreen();
            FormClosing += Form2_FormClosing;

            // Index 16 of the language list built in InitializeComponent is "English", so English
            // starts checked. This runs before the buffer exists and before the ItemCheck handler
            // is attached, so the buffer's own language list is not updated by this call.
            checkedListBox1.SetItemChecked(16, true);

            finishitem1 = "";
            finishitem2 = "";

           

            listBox1.BeginUpdate();
            listBox1.FullRowSelect = true;
            listBox1.View = View.Details;
            listBox1.EndUpdate();
            // Every project starts with one group named "Main Group". This visible row and the
            // FileGroup added to the buffer a few steps later must stay at the same index, because
            // the handlers look up buffer groups by row position.
            string[] str = { "Main Group"};
            ListViewItem ivi = new ListViewItem(str);
            listBox2.Items.Add(ivi);

            // listBox2's SelectedIndexChanged handler is not attached until further down, so this
            // first selection does not reach the buffer, which is still null here.
            listBox2.Items[0].Selected = true;            
            listBox2.Select();

            buffer = new Buffer(this);
            FileGroup group = new FileGroup("Main Group");
            buffer.AddGroupListElement(group);

            // Fills the main-directory drop-down from the buffer's destination list, skipping
            // "$INSTDIR", and makes it editable. The SelectedIndex of -1 that follows leaves no
            // entry picked, so the main directory starts blank and Page2Check keeps nextButton2
            // disabled until a directory is typed or chosen.
            InitializeMainDirectoryCombobox();

            comboBoxInstalDir.SelectedIndex = -1;

            // Start-menu style 1 and the uninstall shortcut flag match the radio button and
            // checkbox the designer checks. The designer set those values before attaching their
            // CheckedChanged handlers, so the buffer has to be told here.
            buffer.SetStartMenuFolderStyle(1);
            buffer.SetUninstallStartMenuCheckBox(true);


            // Only two of the three license radios are subscribed. Picking plainButtonLicense
            // unchecks whichever of these two was checked, and that radio's CheckedChanged then
            // finds plainButtonLicense checked and stores style 2, so all three choices reach the
            // buffer.
            radioButtonLicense.CheckedChanged += new EventHandler(radioButtons_CheckedChanged);
            checkButtonLicense.CheckedChanged += new EventHandler(radioButtons_CheckedChanged);
            // This handler is attached after English was checked by default, so that default is
            // not mirrored into the buffer through it.
            checkedListBox1.ItemCheck += new ItemCheckEventHandler(checkedListBox1_ItemCheck);

            saveToolStripMenuItem.Click += saveToolStripMenuItem_Click;
            loadToolStripMenuItem.Click += loadToolStripMenuItem_Click;

            // Leave stores the field in the buffer and reruns the page check. The LostFocus
            // handlers attached below store the same field again without validating, so either
            // event keeps the buffer current.
            ApplicationNameTextBox.Leave += ApplicationNameTextBox_Leave;
            ApplicationVersionTextBox.Leave += ApplicationVersionTextBox_Leave;
            ApplicationPublisherTextBox.Leave += ApplicationPublisherTextBox_Leave;
            ApplicationWebsiteTextBox.Leave += ApplicationWebsiteTextBox_Leave;

            // Page1Check attaches and detaches the TextChanged handlers of the name, version and
            // publisher boxes, but the website box stays subscribed for the form's lifetime. Its
            // handler therefore checks every page-1 condition itself.
            ApplicationWebsiteTextBox.TextChanged += ApplicationWebsiteTextBox_TextChanged;

            LicenseTextField.Leave += LicenseTextField_Leave;
            customInstallIconTextField.Leave += customInstallIconTextField_Leave;
            customUninstallIconTextField.Leave += customUninstallIconTextField_Leave;
            
            // SelectedIndexChanged, TextChanged, LostFocus and DropDown on the main-directory box
            // each reconcile the buffer's main directory and destination list with the current
            // text, so the same text may be processed by several of them in turn.
            comboBoxInstalDir.SelectedIndexChanged += comboBoxInstalDir_SelectedIndexChanged;
            comboBoxInstalDir.TextChanged += comboBoxInstalDir_TextChanged;

            installerLocationTextBox.Leave += installerLocationTextBox_Leave;
            installerNameTextBox.Leave += installerNameTextBox_Leave;
            CustomDisplayIconTextBox.Leave += CustomDisplayIconTextBox_Leave;

            listBox1.SelectedIndexChanged += listBox1SelectedIndexChanged_Event;
            listBox2.SelectedIndexChanged += listBox2SelectedIndexChanged_Event;
            ShortcutList.SelectedIndexChanged += ShortcutListSelectedIndexChanged_Event;

            listBox1.MouseDoubleClick += listBox1_MouseDoubleClick;
            listBox2.MouseDoubleClick += listBox2_MouseDoubleClick;
            ShortcutList.MouseDoubleClick += ShortcutList_MouseDoubleClick;

            // The drop handlers on the three lists pass the dragged row's old index and the drop
            // index to the buffer so its order follows the rows. RevealMoreListViewItems scrolls a
            // list while something is dragged over it.
            listBox2.DragDrop += GroupItemRelocated;
            listBox1.DragDrop += FileItemRelocated;
            ShortcutList.DragDrop += ShortcutItemRelocated;

            listBox2.DragOver += RevealMoreListViewItems;
            ShortcutList.DragOver += RevealMoreListViewItems;
            listBox1.DragOver += RevealMoreListViewItems;

            // GotFocus and Leave switch the selected row between the control's own selection
            // drawing and explicit highlight colors, so the selection stays visible while another
            // control has focus.
            listBox1.Leave += listBox1_Leave;
            listBox1.GotFocus += listBox1_GotFocus;
            listBox2.GotFocus += listBox2_GotFocus;
            listBox2.Leave += listBox2_Leave;
            ShortcutList.GotFocus += ShortcutList_GotFocus;
            ShortcutList.Leave += ShortcutList_Leave;

            ApplicationNameTextBox.LostFocus += ApplicationNameTextBox_LostFocus;
            ApplicationVersionTextBox.LostFocus += ApplicationVersionTextBox_LostFocus;
            ApplicationPublisherTextBox.LostFocus += ApplicationPublisherTextBox_LostFocus;
            ApplicationWebsiteTextBox.LostFocus += ApplicationWebsiteTextBox_LostFocus;
            LicenseTextField.LostFocus += LicenseTextField_LostFocus;
            customInstallIconTextField.LostFocus += customInstallIconTextField_LostFocus;
            customUninstallIconTextField.LostFocus += customUninstallIconTextField_LostFocus;
            installerLocationTextBox.LostFocus += installerLocationTextBox_LostFocus;
            installerNameTextBox.LostFocus += installerNameTextBox_LostFocus;
            CustomDisplayIconTextBox.LostFocus += CustomDisplayIconTextBox_LostFocus;
            comboBoxInstalDir.LostFocus += comboBoxInstalDir_LostFocus;

            // Opening the drop-down first commits the typed main directory to the buffer, then
            // rebuilds the item list so it contains that text.
            comboBoxInstalDir.DropDown += comboBoxInstalDir_DropDown;


            // Loads only when a path was passed and its extension is ".dimprj" in any letter case.
            // The steps match FormDragDrop: read the XML into the buffer, push it into the
            // controls, rebuild both finish-page combos with whatever finishitem1 and finishitem2
            // now hold (SetFinishComboBox1 and SetFinishComboBox2 set them), then rerun the button
            // checks.
            if (path != string.Empty && Path.GetExtension(path).ToLower() == ".dimprj")
            {
                XmlClass.LoadXml(buffer, path);
                buffer.BufferToCode();
                Combobox1Load(finishitem1);
                Combobox2Load(finishitem2);
                GroupBoxCheck();
                Page1Check();
                Page2Check();
                ShortcutListCheck();
            }
        }

        

        /// <summary>
        /// Reads the visible file list, which shows only the selected group's files, not the
        /// buffer. It returns the ToString() of the row's ListViewItem, and index must be below
        /// GetFileListCount().
        /// </summary>
        public string GetFileListElement(int index)
        {
            return listBox1.Items[index].ToString();
        }
        
        public int GetFileListCount()
        {
            return listBox1.Items.Count;
        }
        /// <summary>
        /// The Set methods below write to controls only. The text setters do not reach the buffer
        /// on their own, because text boxes update it on Leave or LostFocus. The checkbox setters
        /// do reach it, because changing Checked raises CheckedChanged, whose handlers store the
        /// flag and enable or disable the related fields.
        /// </summary>
        public void SetAppName(string name)
        {
            ApplicationNameTextBox.Text = name;
        }
        public void SetAppVersion(string version)
        {
            ApplicationVersionTextBox.Text = version;
        }
        public void SetAppPublisher(string publisher)
        {
            ApplicationPublisherTextBox.Text = publisher;
        }
        public void SetAppWebsite(string website)
        {
            ApplicationWebsiteTextBox.Text = website;
        }

        public void SetInstallDirectoryUserCheckbox(bool userdefinedvalue)
        {
            this.MainDirectoryUserCheckbox.Checked = userdefinedvalue;
        }

        public void SetLicense(bool license)
        {
            LicenseCheckBox.Checked = license;
        }
        public void SetLicenseText(string license)
        {
            LicenseTextField.Text = license;
        }

        /// <summary>
        /// Maps 0 to the radio-button style, 1 to the check-button style, and any other value,
        /// negative or large, to plain. Checking a radio raises radioButtons_CheckedChanged, which
        /// writes the same number back to the buffer.
        /// </summary>
        public void SetLicenseStyle(int style)
        {
            if (style == 0)
                radioButtonLicense.Checked = true;
            else if (style == 1)
                checkButtonLicense.Checked = true;
            else
                plainButtonLicense.Checked = true;
        }

        public void SetCustomDisplayIcon(bool icon)
        {
            CustomDisplayIconCheckBox.Checked = icon;
        }
        public void SetCustomDisplayIconText(string icon)
        {
            CustomDisplayIconTextBox.Text = icon;
        }
        public void SetCustomInstall(bool install)
        {
            customInstallIconCheckBox.Checked = install;
        }
        public void SetCustomInstallText(string install)
        {
            customInstallIconTextField.Text = install;
        }
        public void SetCustomUninstall(bool uninstall)
        {
            customUninstallIconCheckBox.Checked = uninstall;
        }
        public void SetCustomUninstallText(string uninstall)
        {
            customUninstallIconTextField.Text = uninstall;
        }
        public void SetInstallerLocation(string location)
        {
            installerLocationTextBox.Text = location;
        }
        public void SetInstallerName(string Name)
        {
            installerNameTextBox.Text = Name;
        }
        public void SetMainDirectoryText(string text)
        {
            comboBoxInstalDir.Text = text;
        }

        public void SetKeepNSISScript(bool val)
        {
            deleteScriptCheckBox.Checked = val;
        }
        
        /// <summary>
        /// 0, 1 and 2 select the custom, product-name and publisher-name folder styles. Unlike
        /// SetLicenseStyle, any other value leaves the current radio untouched.
        /// </summary>
        public void SetStartMenuFolderStyle(int val)
        {
            if (val == 0)
                radioButtonStartMenuCustom.Checked = true;
            else if (val == 1)
                radioButtonStartMenuDefaultName.Checked = true;
            else if (val == 2)
                radioButtonStartMenuDefaultPublisher.Checked = true;
        }
        public void SetInternetStartMenuCheckBox(bool val)
        {
            InternetStartMenuCheckBox.Checked = val;
        }
        public void SetUninstallStartMenuCheckBox(bool val)
        {
            UninstallStartMenuCheckBox.Checked = val;
        }
        /// <summary>
        /// Needs a selected group row. The row's position is read before renaming, so the buffer
        /// group at that same index gets the new name.
        /// </summary>
        public void SetCurrentGroupName(string newname)
        {
            int index = listBox2.Items.IndexOf(listBox2.SelectedItems[0]);
            listBox2.SelectedItems[0].SubItems[0].Text = newname;
            buffer.SetGroupListElementName(newname, index);
        }

        /// <summary>
        /// FinishPageComboBox1 is a DropDownList, so assigning Text only selects an entry that
        /// already exists with that text. finishitem1 is stored either way, so a later
        /// Combobox1Load, which rebuilds the items from the file list, can select it once it
        /// exists.
        /// </summary>
        public void SetFinishComboBox1(string item)
        {
            FinishPageComboBox1.Text = item;
            finishitem1 = item;

        }
        public void SetFinishCheckBox1(bool val)
        {
            FinishLaunchCheckBox1.Checked = val;
        }

        /// <summary>
        /// Works like SetFinishComboBox1, for the second combo and finishitem2.
        /// </summary>
        public void SetFinishComboBox2(string item)
        {
            FinishPageComboBox2.Text = item;
            finishitem2 = item;

        }
        public void SetFinishCheckBox2(bool val)
        {
            FinishLaunchCheckBox2.Checked = val;
        }

        /// <summary>
        /// Needs a selected shortcut row. Its index is used both for the row's two columns and for
        /// the buffer entry, which relies on the list and the buffer's shortcut list sharing order.
        /// </summary>
        public void EditCurrentShortcut(string name, string destination)
        {
            int i = ShortcutList.Items.IndexOf(ShortcutList.SelectedItems[0]);
            ShortcutList.SelectedItems[0].SubItems[0].Text = name;
            ShortcutList.SelectedItems[0].SubItems[1].Text = destination;
            buffer.SetShortcutFile(i, name);
            buffer.SetShortcutDestination(i, destination);
        }
        /// <summary>
        /// Needs a selected group and a selected file. The three visible columns (name,
        /// destination, if-file-exists choice) are rewritten, then the two row positions are passed
        /// to the buffer as the group and file indexes.
        /// </summary>
        public void EditCurrentFile(string newname, string destination, string iffileexists)
        {
            int indexG = listBox2.Items.IndexOf(listBox2.SelectedItems[0]);
            int indexL = listBox1.Items.IndexOf(listBox1.SelectedItems[0]);
            listBox1.SelectedItems[0].SubItems[0].Text = newname;
            listBox1.SelectedItems[0].SubItems[1].Text = destination;
            listBox1.SelectedItems[0].SubItems[2].Text = iffileexists;
            buffer.EditFileInGroup(indexG, indexL, newname, destination, iffileexists, false);
        }

        /// <summary>
        /// Rebuilds the visible file list from buffer group currentGroupIndex, but only when that
        /// group exists and has more files than currentFileIndex. With -1, an empty group still
        /// passes (0 &gt; -1) and the list is simply cleared; with index 2 in a group of two files,
        /// nothing is rebuilt. A valid non-negative index is focused, selected and painted in
        /// highlight colors, since the list may not have focus.
        /// </summary>
        public void LoadListBox1(int currentGroupIndex, int currentFileIndex)
        {
            if (buffer.GetGroupListLength() > currentGroupIndex && buffer.GetFileListLength(currentGroupIndex) > currentFileIndex)
            {
                listBox1.BeginUpdate();
                listBox1.Items.Clear();
                for (int i = 0; i < buffer.GetFileListLength(currentGroupIndex); i++)
                {
                    string[] str = { buffer.GetFileListElement(currentGroupIndex, i), buffer.GetFileFolderElement(currentGroupIndex, i), buffer.GetIfFileExistsElement(currentGroupIndex, i) };
                    ListViewItem ivi = new ListViewItem(str);
                    listBox1.Items.Add(ivi);
                }
                listBox1.EndUpdate();

                if ((currentFileIndex >= 0) && (listBox1.Items.Count > currentFileIndex))
                {
                    listBox1.Items[currentFileIndex].Focused = true;
                    listBox1.Items[currentFileIndex].Selected = true;
                    
                    listBox1.Items[currentFileIndex].BackColor = SystemColors.Highlight;
                    listBox1.Items[currentFileIndex].ForeColor = SystemColors.HighlightText;
                }
                ListBox1Check();
            }
        }

        /// <summary>
        /// Rebuilds the group rows from the buffer and selects currentGroupIndex, which must be a
        /// valid row once any group exists. Selecting a row raises
        /// listBox2SelectedIndexChanged_Event, which resets the buffer's current file index to -1
        /// and refills the file list, so the file index is read beforehand and put back afterwards.
        /// </summary>
        public void LoadListBox2(int currentGroupIndex)
        {
            listBox2.BeginUpdate();
            listBox2.Items.Clear();
            for (int i = 0; i < buffer.GetGroupListLength(); i++)
            {
                listBox2.Items.Add(buffer.GetGroupListElement(i).GetGroupName());
            }

            if (listBox2.Items.Count > 0)
            {
                int cfileindex = buffer.GetCurrentFileIndex();
                listBox2.Items[currentGroupIndex].Focused = true;
                listBox2.Items[currentGroupIndex].Selected = true;
                listBox2.Select();
                buffer.SetCurrentFileIndex(cfileindex);
            }
            listBox2.EndUpdate();
            ListBox2Check();
        }

        /// <summary>
        /// arr must hold at least 66 entries, one per language in checkedListBox1, in the same
        /// alphabetical order (index 16 is English). Each item changed here raises ItemCheck, whose
        /// handler updates the buffer's language list and nextButton1.
        /// </summary>
        public void LoadLangList(bool[] arr)
        {
            checkedListBox1.BeginUpdate();
            for (int i = 0; i < 66; i++)
            {
                checkedListBox1.SetItemChecked(i, arr[i]);
            }
            checkedListBox1.EndUpdate();
        }

        /// <summary>
        /// Rebuilds the shortcut rows in buffer order. For a valid currentShortcutIndex it selects
        /// and highlights that row as LoadListBox1 does; -1 or an index past the end leaves nothing
        /// selected.
        /// </summary>
        public void LoadShortcutList(int currentShortcutIndex)
        {
            ShortcutList.BeginUpdate();
            ShortcutList.Items.Clear();
            for (int i = 0; i < buffer.GetShortcutListLength(); i++)
            {
                string[] str = { buffer.GetShortcutFile(i), buffer.GetShortcutDestination(i) };
                ListViewItem ivi = new ListViewItem(str);
                ShortcutList.Items.Add(ivi);
            }
            ShortcutList.EndUpdate();

            if ((currentShortcutIndex >= 0) && (ShortcutList.Items.Count > currentShortcutIndex) && (ShortcutList.Items.Count > 0))
            {
                ShortcutList.Items[currentShortcutIndex].Focused = true;
                ShortcutList.Items[currentShortcutIndex].Selected = true;
                ShortcutList.Items[currentShortcutIndex].BackColor = SystemColors.Highlight;
                ShortcutList.Items[currentShortcutIndex].ForeColor = SystemColors.HighlightText;
            }
        }

        /// <summary>
        /// Returns true as soon as any group holds at least one file; page 1 cannot be left until
        /// some group has a file. For example, groups with 0, 0 and 3 files give true at the third
        /// group.
        /// </summary>
        public bool FileListCheck()
        {
            for (int i = 0; i < buffer.GetGroupListLength(); i++)
            {
                if (buffer.GetFileListLength(i) > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// With no group rows, the file commands and group edit/delete are disabled and only New
        /// Group stays on. The single column is 138 pixels wide once more than nine groups are
        /// shown, and 155 (the designer width) otherwise; ten groups give 138.
        /// </summary>
        public void ListBox2Check()
        {
            if (listBox2.Items.Count < 1)
            {
                AddFileButton.Enabled = false;
                AddDirectoryButton.Enabled = false;
                EditFileButton.Enabled = false;
                DeleteFileButton.Enabled = false;
                NewGroupButton.Enabled = true;
                DeleteGroupButton.Enabled = false;
                EditGroupButton.Enabled = false;
            }

            if (listBox2.Items.Count > 9)
            {               
                listBox2.Columns[0].Width = 138;
            }
            else
            {               
                listBox2.Columns[0].Width = 155;
            }
        }

        /// <summary>
        /// Sets the file-name column to 120 pixels when there are more than eight rows, otherwise
        /// to 136, the designer width.
        /// </summary>
        public void ListBox1Check()
        {
            if (listBox1.Items.Count > 8)
            {
                listBox1.Columns[0].Width = 120;
            }
            else
            {
                listBox1.Columns[0].Width = 136;
            }
        }
        /// <summary>
        /// Enables nextButton when name, publisher and version are all non-blank and some group has
        /// a file. A blank website is allowed, but a non-blank one must match the URL pattern. The
        /// second half decides which TextChanged handlers check typing live. All three are detached
        /// first, so a later += never adds a second copy. Then only the one blank field is watched
        /// when the other two are filled and files exist, or all three are watched when all are
        /// filled.
        /// </summary>
        public void Page1Check()
        {
            if (!string.IsNullOrWhiteSpace(ApplicationNameTextBox.Text)  && !string.IsNullOrWhiteSpace(ApplicationPublisherTextBox.Text) && !string.IsNullOrWhiteSpace(ApplicationVersionTextBox.Text) && FileListCheck() == true)
            {
                nextButton.Enabled = true;
                if (!string.IsNullOrWhiteSpace(ApplicationWebsiteTextBox.Text))
                {
                    // The top-level | splits this into two alternatives. The first, anchored at
                    // the start only, is an optional http, https or ftp followed by ://. The
                    // second, anchored at the end only, is letters, digits, dots or hyphens, then
                    // a dot and a letter, an optional :port, optional path characters, and a last
                    // character that is not . , ( ) or whitespace. "a.bc" matches the second
                    // alternative; "a." matches neither.
                    string pattern = @"^(http|https|ftp|)\://|[a-zA-Z0-9\-\.]+\.[a-zA-Z](:[a-zA-Z0-9]*)?/?([a-zA-Z0-9\-\._\?\,\'/\\\+&amp;%\$#\=~])*[^\.\,\)\(\s]$";
                    Regex rgx = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
                    bool valid = rgx.IsMatch(ApplicationWebsiteTextBox.Text);
                    if (valid == true)
                    {
                        nextButton.Enabled = true;
                    }
                    else
                    {
                        nextButton.Enabled = false;
                    }
                }               
            }
            else
            {
                nextButton.Enabled = false;
            }

            ApplicationNameTextBox.TextChanged -= ApplicationNameTextBox_TextChanged;
            ApplicationVersionTextBox.TextChanged -= ApplicationVersionTextBox_TextChanged;
            ApplicationPublisherTextBox.TextChanged -= ApplicationPublisherTextBox_TextChanged;
            // Example: name "App", publisher "Pub", a blank version and one file added. Only the
            // version box is watched, so typing "1" there enables Next at once. With two or more
            // blank fields none is watched, and the button waits for the next Leave.
            if (!string.IsNullOrWhiteSpace(ApplicationNameTextBox.Text) && !string.IsNullOrWhiteSpace(ApplicationPublisherTextBox.Text) && string.IsNullOrWhiteSpace(ApplicationVersionTextBox.Text) == true && FileListCheck() == true)
            {
                ApplicationVersionTextBox.TextChanged += ApplicationVersionTextBox_TextChanged;
                            }
            else if (!string.IsNullOrWhiteSpace(ApplicationPublisherTextBox.Text) && !string.IsNullOrWhiteSpace(ApplicationVersionTextBox.Text)  && string.IsNullOrWhiteSpace(ApplicationNameTextBox.Text) == true && FileListCheck() == true)
            {
                ApplicationNameTextBox.TextChanged += ApplicationNameTextBox_TextChanged;
            }
            else if (!string.IsNullOrWhiteSpace(ApplicationNameTextBox.Text) && !string.IsNullOrWhiteSpace(ApplicationVersionTextBox.Text) && string.IsNullOrWhiteSpace(ApplicationPublisherTextBox.Text) && FileListCheck() == true)
            {
                ApplicationPublisherTextBox.TextChanged += ApplicationPublisherTextBox_TextChanged;
            }
            else if (!string.IsNullOrWhiteSpace(ApplicationNameTextBox.Text)  && !string.IsNullOrWhiteSpace(ApplicationPublisherTextBox.Text) && !string.IsNullOrWhiteSpace(ApplicationVersionTextBox.Text))
            {
                // All three fields are filled, so each box is watched and clearing any of them
                // disables Next while typing. This branch does not require files, because each
                // TextChanged handler tests FileListCheck itself.
                ApplicationNameTextBox.TextChanged += ApplicationNameTextBox_TextChanged;
                            ApplicationVersionTextBox.TextChanged += ApplicationVersionTextBox_TextChanged;
                ApplicationPublisherTextBox.TextChanged += ApplicationPublisherTextBox_TextChanged;
            }
        }

        /// <summary>
        /// Returns true only for a non-blank website that matches the same pattern Page1Check uses,
        /// so a blank website gives false. nextButton1_Click uses it to decide whether the Internet
        /// shortcut option can be offered.
        /// </summary>
        private bool WebsiteCheckboxCheck()
        {
            if (!string.IsNullOrWhiteSpace(ApplicationWebsiteTextBox.Text))
            {
                string pattern = @"^(http|https|ftp|)\://|[a-zA-Z0-9\-\.]+\.[a-zA-Z](:[a-zA-Z0-9]*)?/?([a-zA-Z0-9\-\._\?\,\'/\\\+&amp;%\$#\=~])*[^\.\,\)\(\s]$";
                Regex rgx = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
                bool valid = rgx.IsMatch(ApplicationWebsiteTextBox.Text);
                if (valid == true)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Uses the same pattern, but a blank website counts as valid because the website is
        /// optional on page 1; only a non-blank value that does not match gives false.
        /// </summary>
        private bool WebsiteTextFieldCheck()
        {
            if (!string.IsNullOrWhiteSpace(ApplicationWebsiteTextBox.Text))
            {
                String pattern = @"^(http|https|ftp|)\://|[a-zA-Z0-9\-\.]+\.[a-zA-Z](:[a-zA-Z0-9]*)?/?([a-zA-Z0-9\-\._\?\,\'/\\\+&amp;%\$#\=~])*[^\.\,\)\(\s]$";
                Regex rgx = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
                bool valid = rgx.IsMatch(ApplicationWebsiteTextBox.Text);
                if (valid == true)
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// With the custom install icon unchecked, the path does not matter and the result is true.
        /// When it is checked, the file must exist and the last three characters of the
        /// right-trimmed path must contain "ico" in any case; "C:\img\setup.ICO " trims to end in
        /// "ICO" and passes. Because &amp;&amp; stops early, the substring is only taken for a path
        /// that exists.
        /// </summary>
        private bool InstallTextFieldCheck()
        {
            if (customInstallIconCheckBox.Checked == true)
            {
                if (File.Exists(customInstallIconTextField.Text.ToString()) && (customInstallIconTextField.Text.ToString().TrimEnd().Substring(customInstallIconTextField.Text.ToString().TrimEnd().Length - 3).ToLower().Contains("ico")) == true)
                {
                    
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Applies the same rule as InstallTextFieldCheck to the custom uninstall icon field.
        /// </summary>
        private bool UninstallTextFieldCheck()
        {
            if (customUninstallIconCheckBox.Checked == true)
            {
                if (File.Exists(customUninstallIconTextField.Text.ToString()) && (customUninstallIconTextField.Text.ToString().TrimEnd().Substring(customUninstallIconTextField.Text.ToString().TrimEnd().Length - 3).ToLower().Contains("ico")) == true)
                {

                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the main-directory choices from the buffer's destination list, leaving out
        /// "$INSTDIR" itself, and restores the typed text, which clearing the items could otherwise
        /// reset. It also switches the box from the designer's DropDownList to DropDown, so a
        /// directory that is not in the list can be typed.
        /// </summary>
        private void InitializeMainDirectoryCombobox()
        {
           
                string keepData = comboBoxInstalDir.Text;
                comboBoxInstalDir.Items.Clear();
                for (int i = 0; i < buffer.GetDestinationListLength(); i++)
                    if (buffer.GetDestinationListElement(i) != "$INSTDIR")
                        comboBoxInstalDir.Items.Add(buffer.GetDestinationListElement(i));
                comboBoxInstalDir.Text = keepData;
                comboBoxInstalDir.DropDownStyle = ComboBoxStyle.DropDown;
        }
        /// <summary>
        /// Refreshes the directory choices, then enables nextButton2 only when the main directory
        /// is non-blank, the installer location is an existing folder, the installer name is
        /// non-blank, and each enabled custom icon points to an existing .ico file. Like
        /// Page1Check, it then rewires the live checks: only the location box is watched when the
        /// location alone is wrong, only the name box when the name alone is blank, and both in
        /// every other case. For example, if "C:\out" exists and the name is blank, typing a name
        /// re-enables Next.
        /// </summary>
        public void Page2Check()
        {
            InitializeMainDirectoryCombobox();
            
                if (comboBoxInstalDir.Text.ToString().Trim() != "" && Directory.Exists(installerLocationTextBox.Text.ToString()) && string.IsNullOrWhiteSpace(installerNameTextBox.Text) == false )
                {
                    nextButton2.Enabled = true;
                }
                else
                {
                    nextButton2.Enabled = false;
                }
            

            if (UninstallTextFieldCheck() == false)
            {
                nextButton2.Enabled = false;
            }
            if (InstallTextFieldCheck() == false)
            {
                nextButton2.Enabled = false;
            }
            if (CustomDisplayIconTextFieldCheck()==false){
                nextButton2.Enabled = false;
            }
                        installerNameTextBox.TextChanged -= InstallerNameTextBox_TextChanged;
            installerLocationTextBox.TextChanged -= InstallerLocationTextBox_TextChanged;
            if (Directory.Exists(installerLocationTextBox.Text.ToString()) == false && string.IsNullOrWhiteSpace(installerNameTextBox.Text) == false)
            {
                installerLocationTextBox.TextChanged += InstallerLocationTextBox_TextChanged;
            }
            else if (Directory.Exists(installerLocationTextBox.Text.ToString()) == true && string.IsNullOrWhiteSpace(installerNameTextBox.Text) == true)
            {
                installerNameTextBox.TextChanged += InstallerNameTextBox_TextChanged;
            }else
            {
                installerNameTextBox.TextChanged += InstallerNameTextBox_TextChanged;
                installerLocationTextBox.TextChanged += InstallerLocationTextBox_TextChanged;
            }
        }

        /// <summary>
        /// Applies the InstallTextFieldCheck rule to the product (display) icon; an unchecked box
        /// gives true.
        /// </summary>
        private bool CustomDisplayIconTextFieldCheck()
        {
            if (CustomDisplayIconCheckBox.Checked == true)
            {
                if (File.Exists(CustomDisplayIconTextBox.Text.ToString()) && (CustomDisplayIconTextBox.Text.ToString().TrimEnd().Substring(CustomDisplayIconTextBox.Text.ToString().TrimEnd().Length - 3).ToLower().Contains("ico")) == true)
                {

                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// nextButton1 needs an acceptable license setting and at least one checked language.
        /// </summary>
        public void Page3Check()
        {
            if (LicenseTextFieldCheck() == false || checkedListBox1.CheckedItems.Count <= 0)
            {
                nextButton1.Enabled = false;
            }
            else
            {
                nextButton1.Enabled = true;
            }
        }

        /// <summary>
        /// An unchecked license box is always acceptable. When it is checked, the file must exist
        /// and the last three characters of the right-trimmed path must contain "txt" or "rtf",
        /// ignoring case; "terms.RTF" passes and "terms.doc" fails.
        /// </summary>
        private bool LicenseTextFieldCheck()
        {
            if (LicenseCheckBox.Checked == false)
            {
                return true;
            }
            else if (LicenseCheckBox.Checked == true && File.Exists(LicenseTextField.Text.ToString()) && (LicenseTextField.Text.ToString().TrimEnd().Substring(LicenseTextField.Text.ToString().TrimEnd().Length - 3).ToLower().Contains("txt")
                || LicenseTextField.Text.ToString().TrimEnd().Substring(LicenseTextField.Text.ToString().TrimEnd().Length - 3).ToLower().Contains("rtf")) == true)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// ItemCheck fires before the item changes, so GetItemChecked still gives the old state and
        /// the buffer receives its opposite, which is the new state; CheckedItems.Count also still
        /// counts the old state. A count of 1 with NewValue Unchecked therefore means the last
        /// language is being removed, and Next is disabled. Any other change enables Next only if
        /// the license check passes. For example, unchecking English when it is the only checked
        /// language gives count 1, so Next turns off.
        /// </summary>
        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (checkedListBox1.GetItemChecked(e.Index) == false)
            {
                buffer.SetLangListElement(e.Index, true);
            }
            else
            {
                buffer.SetLangListElement(e.Index, false);
            }
            if (checkedListBox1.CheckedItems.Count == 1 && e.NewValue == CheckState.Unchecked)
            {
                nextButton1.Enabled = false;
            }
            else if (LicenseTextFieldCheck() == true)
            {
                nextButton1.Enabled = true;
            }

        }

        /// <summary>
        /// Delete Group needs at least two groups, so the last group can never be removed.
        /// DeleteGroupButton_Click relies on a row being left to select after its removal.
        /// </summary>
        public void GroupBoxCheck()
        {
            if (listBox2.Items.Count < 2)
            {
                DeleteGroupButton.Enabled = false;
            }
            else
            {
                DeleteGroupButton.Enabled = true;
            }
        }

        /// <summary>
        /// The checks run in order, and the first failure shows a message and returns: blank name,
        /// blank version, missing output folder, no language, then, for each enabled custom install
        /// or uninstall icon, a blank, too-short or non-.ico path. The icon checks read the buffer,
        /// so they see the value stored at the last Leave or LostFocus. Only after all of them pass
        /// is the output file checked for overwriting and the generator called.
        /// </summary>
        private void generateButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ApplicationNameTextBox.Text.Trim()))
            {
                MessageBox.Show("Product Name Must be entered", "Confirm", MessageBoxButtons.OK);
                return;
            }
            else
            {
                if (string.IsNullOrEmpty(ApplicationVersionTextBox.Text.Trim()))
                {
                    MessageBox.Show("Product Version Must be entered", "Confirm", MessageBoxButtons.OK);
                    return;
                }
            }

            if (Directory.Exists(installerLocationTextBox.Text) == false)
            {
                MessageBox.Show("Installer Location is not valid", "Confirm", MessageBoxButtons.OK);
                return;
            }

            if (buffer.LanguageSelectedCheck() == false)
            {
                MessageBox.Show("Must have one language selected", "Confirm", MessageBoxButtons.OK);
                return;
            }
            if (buffer.GetCustomInstall() == true && String.IsNullOrWhiteSpace(buffer.GetCustomInstallText()))
            {
                MessageBox.Show("The custom install icon checkbox is checked but the path in the custom install icon text field does not lead to a valid icon (.ico) file.", "Confirm", MessageBoxButtons.OK);
                return;
            }
            // A length of two or less is rejected before the next check calls Substring(Length -
            // 3), which would otherwise get a negative start; "ab" gives 2 - 3 = -1.
            if (buffer.GetCustomInstall() == true && buffer.GetCustomInstallText().Length <= 2)
            {
                MessageBox.Show("The custom install icon checkbox is checked but the path in the custom install icon text field does not lead to a valid icon (.ico) file.", "Confirm", MessageBoxButtons.OK);
                return;
            }
            if (buffer.GetCustomInstall() == true && (buffer.GetCustomInstallText().Substring(buffer.GetCustomInstallText().Length - 3).ToLower().Contains("ico") == false))
            {
                MessageBox.Show("The custom install icon checkbox is checked but the path in the custom install icon text field does not lead to a valid icon (.ico) file.", "Confirm", MessageBoxButtons.OK);
                return;
            }
            if (buffer.GetCustomUninstall() == true && String.IsNullOrWhiteSpace(buffer.GetCustomUninstallText()))
            {
                MessageBox.Show("The custom uninstall icon checkbox is checked but the path in the custom uninstall icon text field does not lead to a valid icon (.ico) file.", "Confirm", MessageBoxButtons.OK);
                return;
            }
            if (buffer.GetCustomUninstall() == true && buffer.GetCustomUninstallText().Length <= 2)
            {
                MessageBox.Show("The custom uninstall icon checkbox is checked but the path in the custom uninstall icon text field  does not lead to a valid icon (.ico) file.", "Confirm", MessageBoxButtons.OK);
                return;
            }
            if (buffer.GetCustomUninstall() == true && (buffer.GetCustomUninstallText().Substring(buffer.GetCustomUninstallText().Length - 3).ToLower().Contains("ico") == false))
            {
                MessageBox.Show("The custom uninstall icon checkbox is checked but the path in the custom uninstall icon text field  does not lead to a valid icon (.ico) file.", "Confirm", MessageBoxButtons.OK);
                return;
            }

            bool fileexists = true;
            bool overrideexists = true;
            
            // The installer path is the location, a backslash, the name and ".exe"; "C:\out" and
            // "setup" give "C:\out\setup.exe". overrideexists stays true when no such file exists,
            // so generation goes ahead without asking.
            fileexists = File.Exists(buffer.GetInstallerLocation() + "\\" + buffer.GetInstallerName() + ".exe");

            if(fileexists == true)
            {
                DialogResult result = MessageBox.Show("An installer already exists at that location. This process will overwrite that installer. Are you sure you want to continue?", "Done", MessageBoxButtons.YesNo);
                if(result == DialogResult.Yes)
                {
                    overrideexists = true;
                }
                if(result == DialogResult.No)
                {
                    overrideexists = false;
                }
            }

            if (overrideexists == true)
            { 
            Generator.generateInstaller(buffer);
        }

        }

        /// <summary>
        /// Shows the copy cursor only for file drops. Other data keeps the default no-drop effect,
        /// so FormDragDrop only receives file lists.
        /// </summary>
        private void FormDragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
                e.Effect = System.Windows.Forms.DragDropEffects.Copy;
        }

        /// <summary>
        /// Only the first dropped path is considered, and only if its extension contains "dimprj"
        /// in any case. After confirmation it reloads the buffer and refreshes the controls and
        /// buttons in the same order as the constructor.
        /// </summary>
        private void FormDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            System.Array a = (System.Array)e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop);
            if (Path.GetExtension(a.GetValue(0).ToString()).ToLower().Contains("dimprj"))
            {
                DialogResult result;
                result = MessageBox.Show("Are you sure you wish to load from " + Path.GetFileName(a.GetValue(0).ToString()) + "? This will overwrite any data you may have already input.", "Load", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    XmlClass.LoadXml(buffer, a.GetValue(0).ToString());
                    buffer.BufferToCode();
                    Combobox1Load(finishitem1);
                    Combobox2Load(finishitem2);
                    GroupBoxCheck();
                    Page1Check();
                    Page2Check();
                    ShortcutListCheck();
                }
            }
        }


        /// <summary>
        /// Stores the license acceptance style from whichever radio is checked at that moment: 0
        /// for radio, 1 for check, 2 for plain.
        /// </summary>
        private void radioButtons_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonLicense.Checked == true)
                buffer.SetLicenseStyle(0);
            else if (checkButtonLicense.Checked == true)
                buffer.SetLicenseStyle(1);
            else if (plainButtonLicense.Checked == true)
                buffer.SetLicenseStyle(2);
        }

        /// <summary>
        /// Checking enables the file field, the browse button and the style choices, stores the
        /// flag and attaches the live TextChanged check; unchecking reverses all of it.
        /// CheckedChanged only fires on a real change, so each += is paired with a later -= and the
        /// handler is never attached twice. Page3Check then updates nextButton1 for the new state.
        /// </summary>
        private void LicenseCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (LicenseCheckBox.Checked == true)
            {
                LicenseTextBrowseButton.Enabled = true;
                LicenseTextField.Enabled = true;
                label5.Enabled = true;
                radioButtonLicense.Enabled = true;
                checkButtonLicense.Enabled = true;
                plainButtonLicense.Enabled = true;
                buffer.SetLicense(true);
                LicenseTextField.TextChanged += LicenseTextField_TextChanged;
                Page3Check();
            }
            else
            {
                LicenseTextBrowseButton.Enabled = false;
                LicenseTextField.Enabled = false;
                label5.Enabled = false;
                radioButtonLicense.Enabled = false;
                checkButtonLicense.Enabled = false;
                plainButtonLicense.Enabled = false;
                buffer.SetLicense(false);
                LicenseTextField.TextChanged -= LicenseTextField_TextChanged;
                Page3Check();
            }
        }

        /// <summary>
        /// Follows the same pattern for the product icon: toggle the field and browse button, store
        /// the flag, attach or detach the live check, then rerun Page2Check, because an enabled
        /// icon with a bad path blocks page 2.
        /// </summary>
        private void CustomDisplayIconCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (CustomDisplayIconCheckBox.Checked == true)
            {
                CustomDisplayIconTextBox.Enabled = true;
                CustomDisplayIconBrowseButton.Enabled = true;
                buffer.SetCustomDisplayIcon(true);
                CustomDisplayIconTextBox.TextChanged += CustomDisplayIconTextField_TextChanged;
                Page2Check();
            }
            else
            {
                CustomDisplayIconTextBox.Enabled = false;
                CustomDisplayIconBrowseButton.Enabled = false;
                buffer.SetCustomDisplayIcon(false);
                CustomDisplayIconTextBox.TextChanged -= CustomDisplayIconTextField_TextChanged;
                Page2Check();
            }
        }

        /// <summary>
        /// Follows the same pattern for the custom install icon.
        /// </summary>
        private void customIconCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (customInstallIconCheckBox.Checked == true)
            {
                customInstallIconBrowseButton.Enabled = true;
                customInstallIconTextField.Enabled = true;
                buffer.SetCustomInstall(true);
                customInstallIconTextField.TextChanged += CustomInstallIconTextField_TextChanged;
                Page2Check();
            }
            else
            {
                customInstallIconBrowseButton.Enabled = false;
                customInstallIconTextField.Enabled = false;
                buffer.SetCustomInstall(false);
                customInstallIconTextField.TextChanged -= CustomInstallIconTextField_TextChanged;
                Page2Check();
            }
        }

        private void customUninstallIconCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (customUninstallIconCheckBox.Checked == true)
            {
                customUninstallIconBrowseButton.Enabled = true;
                customUninstallIconTextField.Enabled = true;
                buffer.SetCustomUninstall(true);
                customUninstallIconTextField.TextChanged += CustomUninstallIconTextField_TextChanged;
                Page2Check();
            }
            else
            {
                customUninstallIconBrowseButton.Enabled = false;
                customUninstallIconTextField.Enabled = false;
                buffer.SetCustomUninstall(false);
                customUninstallIconTextField.TextChanged -= CustomUninstallIconTextField_TextChanged;
                Page2Check();
            }
        }

        /// <summary>
        /// Checked means the generated script file is kept, since the label reads "Do not delete",
        /// so the flag is passed straight to the buffer.
        /// </summary>
        private void deleteScriptCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (deleteScriptCheckBox.Checked == true)
            {
                buffer.SetKeepNSISScript(true);
            }
            else
            {
                buffer.SetKeepNSISScript(false);
            }
        }

        /// <summary>
        /// The LostFocus handlers copy the text into the buffer without validating; the matching
        /// Leave handlers below store the same value and also rerun the page check.
        /// </summary>
        private void ApplicationNameTextBox_LostFocus(Object sender, EventArgs e)
        {
            buffer.SetAppName(ApplicationNameTextBox.Text.ToString());
        }

        private void ApplicationVersionTextBox_LostFocus(Object sender, EventArgs e)
        {
            buffer.SetAppVersion(ApplicationVersionTextBox.Text.ToString());
        }

        private void ApplicationPublisherTextBox_LostFocus(Object sender, EventArgs e)
        {
            buffer.SetAppPublisher(ApplicationPublisherTextBox.Text.ToString());
        }

        private void ApplicationWebsiteTextBox_LostFocus(Object sender, EventArgs e)
        {
            buffer.SetAppWebsite(ApplicationWebsiteTextBox.Text.ToString());
        }

        private void LicenseTextField_LostFocus(Object sender, EventArgs e)
        {
            buffer.SetLicenseText(LicenseTextField.Text.ToString());
        }

        private void customInstallIconTextField_LostFocus(Object sender, EventArgs e)
        {
            buffer.SetCustomInstallText(customInstallIconTextField.Text.ToString());
        }
        private void customUninstallIconTextField_LostFocus(Object sender, EventArgs e)
        {
            buffer.SetCustomUninstallText(customUninstallIconTextField.Text.ToString());
        }
        private void installerLocationTextBox_LostFocus(Object sender, EventArgs e)
        {
            
                buffer.SetInstallerLocation(installerLocationTextBox.Text);
            
        }
        private void installerNameTextBox_LostFocus(Object sender, EventArgs e)
        {
            
                buffer.SetInstallerName(installerNameTextBox.Text);
            
        }
        private void CustomDisplayIconTextBox_LostFocus(Object sender, EventArgs e)
        {
            buffer.SetCustomDisplayIconText(CustomDisplayIconTextBox.Text.ToString());
        }

        private void ApplicationNameTextBox_Leave(object sender, EventArgs e)
        {
            buffer.SetAppName(ApplicationNameTextBox.Text.ToString());
            Page1Check();
        }

        private void ApplicationVersionTextBox_Leave(object sender, EventArgs e)
        {
            buffer.SetAppVersion(ApplicationVersionTextBox.Text.ToString());
            Page1Check();
        }

        private void ApplicationPublisherTextBox_Leave(object sender, EventArgs e)
        {
            buffer.SetAppPublisher(ApplicationPublisherTextBox.Text.ToString());
            Page1Check();
        }

        /// <summary>
        /// Stores the website without a page check; the TextChanged handler, which stays attached,
        /// already keeps nextButton current while the website is typed.
        /// </summary>
        private void ApplicationWebsiteTextBox_Leave(object sender, EventArgs e)
        {
            buffer.SetAppWebsite(ApplicationWebsiteTextBox.Text.ToString());
        }

        private void LicenseTextField_Leave(object sender, EventArgs e)
        {
            buffer.SetLicenseText(LicenseTextField.Text.ToString());
            Page2Check();
        }

        private void customInstallIconTextField_Leave(object sender, EventArgs e)
        {
            buffer.SetCustomInstallText(customInstallIconTextField.Text.ToString());
           Page2Check();
        }
        private void customUninstallIconTextField_Leave(object sender, EventArgs e)
        {
            buffer.SetCustomUninstallText(customUninstallIconTextField.Text.ToString());
           Page2Check();
        }
        private void installerLocationTextBox_Leave(object sender, EventArgs e)
        {
           
                buffer.SetInstallerLocation(installerLocationTextBox.Text.ToString());
            Page2Check();
            
        }
        private void installerNameTextBox_Leave(object sender, EventArgs e)
        {
           
                buffer.SetInstallerName(installerNameTextBox.Text.ToString());
            Page2Check();
            
        }
        private void CustomDisplayIconTextBox_Leave(object sender, EventArgs e)
        {
            buffer.SetCustomDisplayIconText(CustomDisplayIconTextBox.Text.ToString());
           Page2Check();
        }

        /// <summary>
        /// Returns true when the text contains '$' or any character from
        /// Path.GetInvalidFileNameChars; "My App" gives false, while "A/B" or "A:B" gives true. The
        /// 43-element array is replaced by the framework's array straight away. '$' is the
        /// character that starts variables such as $INSTDIR in the destination strings.
        /// </summary>
        private bool InvalidCharacterCheck(string toCheck)
        {
            char[] invalidchars = new char[43];
            invalidchars = Path.GetInvalidFileNameChars();

            if (toCheck.Contains('$') == true)
            {
                return true;
            }
            for (int i = 0; i < invalidchars.Length; i++)
            {
                if (toCheck.Contains(invalidchars[i]) == true)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Page1Check attaches this only when the other two fields are already filled, or when all
        /// three are, so checking this field, the file list and the website is enough to set
        /// nextButton.
        /// </summary>
        private void ApplicationNameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(ApplicationNameTextBox.Text) && FileListCheck() && WebsiteTextFieldCheck())
            {
                nextButton.Enabled = true;
            }
            else
            {
                nextButton.Enabled = false;
            }
        }
        private void ApplicationVersionTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(ApplicationVersionTextBox.Text) && FileListCheck() && WebsiteTextFieldCheck())
            {
                nextButton.Enabled = true;
            }
            else
            {
                nextButton.Enabled = false;
            }
        }
        private void ApplicationPublisherTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(ApplicationPublisherTextBox.Text) && FileListCheck() && WebsiteTextFieldCheck())
            {
                nextButton.Enabled = true;
            }
            else
            {
                nextButton.Enabled = false;
            }
        }
        /// <summary>
        /// This handler stays attached, so it cannot assume anything about the other fields and
        /// checks all of them.
        /// </summary>
        private void ApplicationWebsiteTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(ApplicationNameTextBox.Text) && !string.IsNullOrWhiteSpace(ApplicationVersionTextBox.Text) && !string.IsNullOrWhiteSpace(ApplicationPublisherTextBox.Text) && FileListCheck() && WebsiteTextFieldCheck())
            {
                nextButton.Enabled = true;
            }
            else
            {
                nextButton.Enabled = false;
            }
        }
        /// <summary>
        /// Attached only while the license box is checked; it re-evaluates the license path and the
        /// language count on every keystroke.
        /// </summary>
        private void LicenseTextField_TextChanged(object sender, EventArgs e)
        {
            if (LicenseTextFieldCheck() == true && checkedListBox1.CheckedItems.Count > 0)
            {
                nextButton1.Enabled = true;
            }
            else
            {
                nextButton1.Enabled = false;
            }
        }

        /// <summary>
        /// Attached only while the product icon box is checked. Every page-2 TextChanged handler
        /// tests the full page-2 condition, so whichever fires last decides nextButton2.
        /// </summary>
        private void CustomDisplayIconTextField_TextChanged(object sender, EventArgs e)
        {
            // Mirrors Page2Check: a main directory picked from the list or typed counts.
            if (comboBoxInstalDir.Text.ToString().Trim() != "" && CustomDisplayIconTextFieldCheck() == true && InstallTextFieldCheck() == true && UninstallTextFieldCheck() == true && !String.IsNullOrWhiteSpace(installerNameTextBox.Text) && Directory.Exists(installerLocationTextBox.Text.ToString()))
            {
                nextButton2.Enabled = true;
            }
            else
            {
                nextButton2.Enabled = false;
            }
        }


        private void CustomInstallIconTextField_TextChanged(object sender, EventArgs e)
        {
            if (comboBoxInstalDir.Text.ToString().Trim() != "" && CustomDisplayIconTextFieldCheck() == true && InstallTextFieldCheck() == true && UninstallTextFieldCheck() == true && !String.IsNullOrWhiteSpace(installerNameTextBox.Text) && Directory.Exists(installerLocationTextBox.Text.ToString()))
            {
                nextButton2.Enabled = true;
            }
            else
            {
                nextButton2.Enabled = false;
            }
        }


        private void CustomUninstallIconTextField_TextChanged(object sender, EventArgs e)
        {
            if (comboBoxInstalDir.Text.ToString().Trim() != "" && CustomDisplayIconTextFieldCheck() == true && InstallTextFieldCheck() == true && UninstallTextFieldCheck() == true && !String.IsNullOrWhiteSpace(installerNameTextBox.Text) && Directory.Exists(installerLocationTextBox.Text.ToString()))
            {
                nextButton2.Enabled = true;
            }
            else
            {
                nextButton2.Enabled = false;
            }
        }

        /// <summary>
        /// Page2Check attaches this when the name is the only field still blank, or together with
        /// the location handler in the remaining cases.
        /// </summary>
        private void InstallerNameTextBox_TextChanged(object sender, EventArgs e)
        {
           
                if (comboBoxInstalDir.Text.ToString().Trim() != "" && CustomDisplayIconTextFieldCheck() == true && InstallTextFieldCheck() == true && UninstallTextFieldCheck() == true && !String.IsNullOrWhiteSpace(installerNameTextBox.Text) && Directory.Exists(installerLocationTextBox.Text.ToString()))
                {
                    nextButton2.Enabled = true;
                }
                else
                {
                    nextButton2.Enabled = false;
                }
            
        }
        private void InstallerLocationTextBox_TextChanged(object sender, EventArgs e)
        {
            
                if (comboBoxInstalDir.Text.ToString().Trim() != "" && CustomDisplayIconTextFieldCheck() == true && InstallTextFieldCheck() == true && UninstallTextFieldCheck() == true && !String.IsNullOrWhiteSpace(installerNameTextBox.Text) && Directory.Exists(installerLocationTextBox.Text.ToString()))
                {
                    nextButton2.Enabled = true;
                }
                else
                {
                    nextButton2.Enabled = false;
                }
            
        }


        /// <summary>
        /// Keeps the buffer's main directory in step with every keystroke. A blank box runs the
        /// pruning on the empty string. Text that differs from the stored main directory prunes the
        /// old one if it is set, adds the new text to the destinations when the lookup returns a
        /// negative index, and stores it. Typing "C:\a" therefore stores "C", then prunes "C" and
        /// stores "C:", and so on, removing each unused intermediate string in turn. Next is then
        /// decided by the full page-2 condition.
        /// </summary>
        private void comboBoxInstalDir_TextChanged(object sender, EventArgs e)
        {
            
                if (comboBoxInstalDir.Text.ToString().Trim() == "")
                {
                    OldDestinationDeletion(comboBoxInstalDir.Text.ToString());
                }
                else if (comboBoxInstalDir.Text.ToString() != buffer.GetMainDirectoryText())
                {
                    if (!string.IsNullOrWhiteSpace(buffer.GetMainDirectoryText()))
                    {
                        OldDestinationDeletion(buffer.GetMainDirectoryText());
                    }
                    if (buffer.GetDestinationListElement(comboBoxInstalDir.Text.ToString()) < 0)
                    {
                        buffer.AddDestinationListElement(comboBoxInstalDir.Text.ToString());
                    }
                    buffer.SetMainDirectoryText(comboBoxInstalDir.Text.ToString());
                }
                if ((comboBoxInstalDir.Text.ToString().Trim() != "") && CustomDisplayIconTextFieldCheck() == true && InstallTextFieldCheck() == true && UninstallTextFieldCheck() == true && !String.IsNullOrWhiteSpace(installerNameTextBox.Text) && Directory.Exists(installerLocationTextBox.Text.ToString()))
                {
                    nextButton2.Enabled = true;
                }
                else
                {
                    nextButton2.Enabled = false;
                }
            

        }

        /// <summary>
        /// Removes oldDestination from the buffer's destination list, then its parents, until one
        /// is still in use or protected. A folder is in use when some file's folder equals it or
        /// contains it followed by a backslash anywhere in the string. The parent is found by
        /// cutting at the last backslash, and the walk stops when no backslash remains after
        /// position 0. Example with no files left under it: "$INSTDIR\data\img" is removed, then
        /// "$INSTDIR\data", and the walk stops at "$INSTDIR", which is in NoDeleteList.
        /// </summary>
        private void OldDestinationDeletion(String oldDestination)
        {
            string keepData = oldDestination;
            string keepDataSlash = keepData + @"\";
            bool checkParent = false;
            bool destinationInUse = false;
            do
            {
                for (int l = 0; l < buffer.GetGroupListLength(); l++)
                {
                    for (int m = 0; m < buffer.GetFileListLength(l); m++)
                    {
                        // This uses Contains, so the match can be anywhere: with keepData "data",
                        // a file folder "$INSTDIR\data\x" also counts because it contains "data\".
                        if (keepData == buffer.GetFileFolderElement(l, m) || buffer.GetFileFolderElement(l, m).Contains(keepDataSlash) == true)
                        {
                            destinationInUse = true;
                            break;
                        }
                    }
                    if (destinationInUse == true)
                    {
                        checkParent = false;
                        break;
                    }
                }

                if (!destinationInUse)
                {
                    bool protectedDestination = false;
                    for (int n = 0; NoDeleteList.Length > n; n++)
                    {
                        if (keepData == NoDeleteList.ElementAt(n))
                        {
                            protectedDestination = true;
                            checkParent = false;
                            break;
                        }
                    }
                    if (protectedDestination == false)
                    {                        
                        buffer.RemoveDestinationListElement(keepData);
                        // Example: in "$PROGRAMFILES\Pub\App" the last backslash is at index 17,
                        // so the parent checked next is "$PROGRAMFILES\Pub".
                        int lastSlash = keepData.LastIndexOf("\\");
                        if (lastSlash > 0)
                        {
                            keepData = keepData.Substring(0, lastSlash);
                            keepDataSlash = keepData + @"\";
                            checkParent = true;
                        }
                        else
                        {
                            checkParent = false;
                        }
                    }
                }
            } while (checkParent);
        }

        /// <summary>
        /// Before the list opens, commits the current text. A blank box prunes the empty string.
        /// Otherwise, when a main directory is stored, it is pruned, the current text is added if
        /// missing, and the text is stored. When the text equals the stored directory and no file
        /// uses it, it is removed and then added straight back. The items are then rebuilt, so the
        /// list shows the committed text.
        /// </summary>
        private void comboBoxInstalDir_DropDown(object sender, EventArgs e)
        {
            if (comboBoxInstalDir.Text.ToString().Trim() == "")
            {
                OldDestinationDeletion(comboBoxInstalDir.Text.ToString());
            }
            else if (!string.IsNullOrWhiteSpace(buffer.GetMainDirectoryText()))
            {
                OldDestinationDeletion(buffer.GetMainDirectoryText());
                
                if (buffer.GetDestinationListElement(comboBoxInstalDir.Text.ToString()) < 0)
                {
                    buffer.AddDestinationListElement(comboBoxInstalDir.Text.ToString());
                }
                buffer.SetMainDirectoryText(comboBoxInstalDir.Text.ToString());
            }
            InitializeMainDirectoryCombobox();
        }

        /// <summary>
        /// On losing focus, only text that is non-blank and not yet a destination is handled: the
        /// old main directory is pruned when it differs, then the text is added. The main directory
        /// itself is not stored here.
        /// </summary>
        private void comboBoxInstalDir_LostFocus(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(comboBoxInstalDir.Text.ToString()) && buffer.GetDestinationListElement(comboBoxInstalDir.Text.ToString()) < 0)
            {
                if (comboBoxInstalDir.Text.ToString() != buffer.GetMainDirectoryText())
                {
                    OldDestinationDeletion(buffer.GetMainDirectoryText());
                }
                if (buffer.GetDestinationListElement(comboBoxInstalDir.Text.ToString()) < 0)
                {
                    buffer.AddDestinationListElement(comboBoxInstalDir.Text.ToString());
                }
            }
        }

        /// <summary>
        /// Does the same reconciliation as TextChanged for a choice made from the list, except that
        /// nothing is reconciled while no main directory is stored. Enabling Next here also
        /// requires SelectedIndex 0 or more, so a list entry must be chosen rather than free text
        /// typed.
        /// </summary>
        private void comboBoxInstalDir_SelectedIndexChanged(object sender, EventArgs e)
        {
                if (comboBoxInstalDir.Text.ToString().Trim() == "")
                {
                    OldDestinationDeletion(comboBoxInstalDir.Text.ToString());
                }
                else if (!string.IsNullOrWhiteSpace(buffer.GetMainDirectoryText()) && comboBoxInstalDir.Text.ToString() != buffer.GetMainDirectoryText())
                {
                    OldDestinationDeletion(buffer.GetMainDirectoryText());
                    
                    if (buffer.GetDestinationListElement(comboBoxInstalDir.Text.ToString()) < 0)
                    {
                        buffer.AddDestinationListElement(comboBoxInstalDir.Text.ToString());
                    }
                    buffer.SetMainDirectoryText(comboBoxInstalDir.Text.ToString());
                }
                if (!string.IsNullOrWhiteSpace(buffer.GetMainDirectoryText()) && comboBoxInstalDir.SelectedIndex >= 0 && CustomDisplayIconTextFieldCheck() == true && InstallTextFieldCheck() == true && UninstallTextFieldCheck() == true && !String.IsNullOrWhiteSpace(installerNameTextBox.Text) && Directory.Exists(installerLocationTextBox.Text.ToString()))
                {
                    nextButton2.Enabled = true;
                }
                else
                {
                    nextButton2.Enabled = false;
                }
            
        }

        /// <summary>
        /// Adds only the visible row; the buffer is not changed here.
        /// </summary>
        public void AddGroup(string group)
        {
            listBox2.Items.Add(group);
            ListBox2Check();
        }

        /// <summary>
        /// Appends a row to the visible file list, then rechecks page 1, since a first file may
        /// enable Next, and the column width. The buffer is not changed here.
        /// </summary>
        public void AddFile(int groupindex, string file, string destination, string iffileexists)
        {
            string[] str = { file, destination, iffileexists };
            ListViewItem ivi = new ListViewItem(str);
            listBox1.Items.Add(ivi);
            Page1Check();
            ListBox1Check();
        }

        /// <summary>
        /// Appends a shortcut row only; the buffer is not changed here.
        /// </summary>
        public void AddShortcut(string file, string destination)
        {
            string[] str = { file, destination };
            ListViewItem ivi = new ListViewItem(str);
            ShortcutList.Items.Add(ivi);
        }

        /// <summary>
        /// Starts in the last folder used, or else the root of drive C, lets the user pick a .txt
        /// or .rtf file, and opens it only to read the full path from FileStream.Name; the using
        /// block closes it. The folder is remembered for the next dialog, and failures to open the
        /// file are shown in a message box.
        /// </summary>
        private void LicenseTextBrowseButton_Click(object sender, EventArgs e)
        {
            Stream myStream = null;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            if (!string.IsNullOrEmpty(buffer.GetFolderSave()))
            {
                openFileDialog1.InitialDirectory = buffer.GetFolderSave();
            }
            else { openFileDialog1.InitialDirectory = "c:\\"; }
            openFileDialog1.Filter = "Text files (*.txt;*.rtf)|*.txt;*.rtf";
            openFileDialog1.FilterIndex = 2;/*first element 1*/

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    buffer.SetFolderSave(Path.GetDirectoryName(openFileDialog1.FileName));
                    if ((myStream = openFileDialog1.OpenFile()) != null)
                    {
                        using (myStream)
                        {
                            FileStream temp = myStream as FileStream;
                            LicenseTextField.Text = temp.Name;
                            buffer.SetLicenseText(temp.Name);
                        }
                    }
                    Page3Check();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Uses the same dialog steps for the product icon. After the dialog, even when it is
        /// cancelled, the Leave handler runs, so the field's text is stored and page 2 is
        /// rechecked.
        /// </summary>
        private void CustomDisplayIconBrowseButton_Click(object sender, EventArgs e)
        {
            Stream myStream = null;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            if (!string.IsNullOrEmpty(buffer.GetFolderSave()))
            {
                openFileDialog1.InitialDirectory = buffer.GetFolderSave();
            }
            else { openFileDialog1.InitialDirectory = "c:\\"; }
            openFileDialog1.Filter = "ico files (*.ico)|*.ico";
            openFileDialog1.FilterIndex = 2;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                buffer.SetFolderSave(Path.GetDirectoryName(openFileDialog1.FileName));
                try
                {
                    if ((myStream = openFileDialog1.OpenFile()) != null)
                    {
                        using (myStream)
                        {
                            FileStream temp = myStream as FileStream;
                            CustomDisplayIconTextBox.Text = temp.Name;
                            buffer.SetCustomDisplayIconText(temp.Name);
                        }
                    }
                    Page2Check();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
            }
            CustomDisplayIconTextBox_Leave("", new EventArgs());
        }

        /// <summary>
        /// Works like the product icon browse, for the custom install icon field.
        /// </summary>
        private void customInstallIconBrowseButton_Click(object sender, EventArgs e)
        {
            Stream myStream = null;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            if (!string.IsNullOrEmpty(buffer.GetFolderSave()))
            {
                openFileDialog1.InitialDirectory = buffer.GetFolderSave();
            }
            else { openFileDialog1.InitialDirectory = "c:\\"; }
            openFileDialog1.Filter = "ico files (*.ico)|*.ico";
            openFileDialog1.FilterIndex = 2;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                buffer.SetFolderSave(Path.GetDirectoryName(openFileDialog1.FileName));
                try
                {
                    if ((myStream = openFileDialog1.OpenFile()) != null)
                    {
                        using (myStream)
                        {
                            FileStream temp = myStream as FileStream;
                            customInstallIconTextField.Text = temp.Name;
                            buffer.SetCustomInstallText(temp.Name);
                        }
                    }
                    Page2Check();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
            }
            customInstallIconTextField_Leave("", new EventArgs());
        }

        private void customUninstallIconBrowseButton_Click(object sender, EventArgs e)
        {
            Stream myStream = null;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            if (!string.IsNullOrEmpty(buffer.GetFolderSave()))
            {
                openFileDialog1.InitialDirectory = buffer.GetFolderSave();
            }
            else { openFileDialog1.InitialDirectory = "c:\\"; }
            openFileDialog1.Filter = "ico files (*.ico)|*.ico";
            openFileDialog1.FilterIndex = 2;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                buffer.SetFolderSave(Path.GetDirectoryName(openFileDialog1.FileName));
                try
                {
                    if ((myStream = openFileDialog1.OpenFile()) != null)
                    {
                        using (myStream)
                        {
                            FileStream temp = myStream as FileStream;
                            customUninstallIconTextField.Text = temp.Name;
                            buffer.SetCustomUninstallText(temp.Name);
                        }
                    }
                    Page2Check();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
            }
            customUninstallIconTextField_Leave("", new EventArgs());
        }

        /// <summary>
        /// Starts at the last used folder when there is one. A chosen folder becomes both the
        /// remembered folder and the output location. The Leave handler then stores the location
        /// and rechecks page 2, also after a cancel.
        /// </summary>
        private void InstallerLocationBrowseButton_Click(object sender, EventArgs e)
        {

            FolderBrowserDialog ofd = new FolderBrowserDialog();
            if (!string.IsNullOrEmpty(buffer.GetFolderSave()))
            {
                ofd.RootFolder = Environment.SpecialFolder.Desktop;
                ofd.SelectedPath = buffer.GetFolderSave();
            }
            if (ofd.ShowDialog() == DialogResult.OK)
            {                
                buffer.SetFolderSave(ofd.SelectedPath);
                installerLocationTextBox.Text = ofd.SelectedPath;
            }
            installerLocationTextBox_Leave("", new EventArgs());
        }

        /// <summary>
        /// Always asks for a file. The chosen name becomes the save target that plain Save uses,
        /// and its folder becomes the starting folder for later dialogs.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "IxlaRex Installer Maker Project file (*.dimprj)|*.dimprj";
            dialog.Title = "Save as dimprj File";
            if (!string.IsNullOrEmpty(buffer.GetFolderSave()))
            {
                dialog.InitialDirectory = buffer.GetFolderSave();
            }
            else { dialog.InitialDirectory = "c:\\"; }
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                buffer.SetCurrentSave(dialog.FileName);
                buffer.SetFolderSave(Path.GetDirectoryName(dialog.FileName));
                XmlClass.SaveXml(buffer, Path.GetFullPath(dialog.FileName).ToString());
            }
        }

        /// <summary>
        /// Focus moves to the form first, so the field being edited gets LostFocus and writes its
        /// text to the buffer before the buffer is saved; focus returns to that field afterwards.
        /// With a save target already set no dialog is shown; otherwise it behaves like Save As.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control prevFocused = this.ActiveControl;
            this.Focus();
            string currentSave = buffer.GetCurrentSave();
            if (!string.IsNullOrWhiteSpace(currentSave))
            {
                XmlClass.SaveXml(buffer, currentSave);
            }
            else
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = "IxlaRex Installer Maker Project file (*.dimprj)|*.dimprj";
                dialog.Title = "Save as dimprj File";
                if (!string.IsNullOrEmpty(buffer.GetFolderSave()))
                {
                    dialog.InitialDirectory = buffer.GetFolderSave();
                }
                else { dialog.InitialDirectory = "c:\\"; }
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    buffer.SetCurrentSave(dialog.FileName);
                    buffer.SetFolderSave(Path.GetDirectoryName(dialog.FileName));
                    XmlClass.SaveXml(buffer, Path.GetFullPath(dialog.FileName).ToString());
                }
            }
            prevFocused.Focus();
        }

        /// <summary>
        /// After confirmation, remembers the folder, fills the buffer from the file and pushes it
        /// into the controls. The license radio is then set from the stored style (0, 1, anything
        /// else plain), which also writes the style back through radioButtons_CheckedChanged, and
        /// all page and shortcut checks rerun.
        /// </summary>
        private void loadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();

            if (!string.IsNullOrEmpty(buffer.GetFolderSave()))
            {
                dialog.InitialDirectory = buffer.GetFolderSave();
            }
            else { dialog.InitialDirectory = "c:\\"; }
            dialog.Filter = "IxlaRex Installer Maker Project files (*.dimprj)|*.dimprj";
            dialog.Title = "Load dimprj File";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                DialogResult result;
                result = MessageBox.Show("Are you sure you wish to load from " + Path.GetFileName(dialog.FileName).ToString() + "? This will overwrite any data you may have already input.", "Load", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    buffer.SetFolderSave(Path.GetDirectoryName(dialog.FileName));
                    XmlClass.LoadXml(buffer, Path.GetFullPath(dialog.FileName).ToString());
                    buffer.BufferToCode();
                    if (buffer.GetLicenseStyle() == 0)
                        radioButtonLicense.Checked = true;
                    else if (buffer.GetLicenseStyle() == 1)
                        checkButtonLicense.Checked = true;
                    else
                        plainButtonLicense.Checked = true;
                    GroupBoxCheck();
                    Page1Check();
                    Page2Check();
                    Page3Check();
                    ShortcutListCheck();
                }
            }
        }

        /// <summary>
        /// When the file list loses focus, its selected row is painted in highlight colors so it
        /// stays visible. listBox1_GotFocus resets the row to window colors, letting the control's
        /// own selection drawing show.
        /// </summary>
        private void listBox1_Leave(object sender, EventArgs e)
        {
            if (listBox1.SelectedItems.Count > 0)
            {
                int i = listBox1.Items.IndexOf(listBox1.SelectedItems[0]);
                listBox1.Items[i].BackColor = SystemColors.Highlight;
                listBox1.Items[i].ForeColor = SystemColors.HighlightText;
            }
        }

        private void listBox1_GotFocus(object sender, EventArgs e)
        {
            if (listBox1.SelectedItems.Count > 0)
            {
                int i = listBox1.Items.IndexOf(listBox1.SelectedItems[0]);
                listBox1.Items[i].BackColor = SystemColors.Window;
                listBox1.Items[i].ForeColor = SystemColors.WindowText;
            }
        }
        private void ShortcutList_Leave(object sender, EventArgs e)
        {
            if (ShortcutList.SelectedItems.Count > 0)
            {
                int i = ShortcutList.Items.IndexOf(ShortcutList.SelectedItems[0]);
                ShortcutList.Items[i].BackColor = SystemColors.Highlight;
                ShortcutList.Items[i].ForeColor = SystemColors.HighlightText;
            }
        }

        private void ShortcutList_GotFocus(object sender, EventArgs e)
        {
            if (ShortcutList.SelectedItems.Count > 0)
            {
                int i = ShortcutList.Items.IndexOf(ShortcutList.SelectedItems[0]);
                ShortcutList.Items[i].BackColor = SystemColors.Window;
                ShortcutList.Items[i].ForeColor = SystemColors.WindowText;
            }
        }

        private void listBox2_Leave(object sender, EventArgs e)
        {
            if (listBox2.SelectedItems.Count > 0)
            {
                int i = listBox2.Items.IndexOf(listBox2.SelectedItems[0]);
                listBox2.Items[i].BackColor = SystemColors.Highlight;
                listBox2.Items[i].ForeColor = SystemColors.HighlightText;
            }
        }

        private void listBox2_GotFocus(object sender, EventArgs e)
        {
            if (listBox2.SelectedItems.Count > 0)
            {
                int i = listBox2.Items.IndexOf(listBox2.SelectedItems[0]);
                listBox2.Items[i].BackColor = SystemColors.Window;
                listBox2.Items[i].ForeColor = SystemColors.WindowText;
            }
        }
        /// <summary>
        /// Page1Check runs first. A selected row becomes the buffer's current file and enables Edit
        /// and Delete; with no selection the index is -1 and both buttons are disabled.
        /// </summary>
        private void listBox1SelectedIndexChanged_Event(object sender, EventArgs e)
        {
            Page1Check();
            if (listBox1.SelectedItems.Count > 0)
            {
                int index = listBox1.Items.IndexOf(listBox1.SelectedItems[0]);
                buffer.SetCurrentFileIndex(index);
                if (index < 0)
                {
                    buffer.SetCurrentFileIndex(-1);
                    DeleteFileButton.Enabled = false;
                    EditFileButton.Enabled = false;
                }
                else
                {
                    DeleteFileButton.Enabled = true;
                    EditFileButton.Enabled = true;
                }
            }
            else
            {
                buffer.SetCurrentFileIndex(-1);
                DeleteFileButton.Enabled = false;
                EditFileButton.Enabled = false;
            }
        }

        /// <summary>
        /// Any change of group resets the current file to -1 and disables Edit and Delete file,
        /// because the file list is about to show another group. With a group selected, adding
        /// files is enabled, the buffer records the group index and, unless listbox2eventignore is
        /// set, listBox1 is refilled from that buffer group.
        /// </summary>
        private void listBox2SelectedIndexChanged_Event(object sender, EventArgs e)
        {
  
                    buffer.SetCurrentFileIndex(-1);
                    DeleteFileButton.Enabled = false;
                    EditFileButton.Enabled = false;

                if(listBox2.Items.Count > 0)
                {
                    NewGroupButton.Enabled = true;
                    EditGroupButton.Enabled = true;
                }

                if (listBox2.SelectedItems.Count > 0 && listBox2.SelectedItems != null)
                {
                    AddFileButton.Enabled = true;
                    AddDirectoryButton.Enabled = true;
                        buffer.SetCurrentGroupIndex(listBox2.Items.IndexOf(listBox2.SelectedItems[0]));
                    if (!listbox2eventignore)
                    {

                        int index = listBox2.Items.IndexOf(listBox2.SelectedItems[0]);

                        listBox1.Items.Clear();
                        for (int i = 0; i < buffer.GetFileListLength(index); i++)
                        {

                            string[] str = { buffer.GetFileListElement(index, i), buffer.GetFileFolderElement(index, i), buffer.GetIfFileExistsElement(index, i) };
                            ListViewItem ivi = new ListViewItem(str);
                            listBox1.Items.Add(ivi);
                        }


                    }
                    ListBox1Check();
                }
            
        }

        /// <summary>
        /// Mirrors listBox1's handler for shortcuts: the selected row becomes the buffer's current
        /// shortcut, and with no selection the index is -1 and Edit and Remove are disabled.
        /// </summary>
        private void ShortcutListSelectedIndexChanged_Event(object sender, EventArgs e)
        {
                if (ShortcutList.SelectedItems.Count > 0)
                {
                    int index = ShortcutList.Items.IndexOf(ShortcutList.SelectedItems[0]);
                    buffer.SetCurrentShortcutIndex(index);
                    if (index < 0)
                    {
                        buffer.SetCurrentShortcutIndex(-1);
                        RemoveShortcutButton.Enabled = false;
                        EditShortcutButton.Enabled = false;
                    }
                    else
                    {
                        RemoveShortcutButton.Enabled = true;
                        EditShortcutButton.Enabled = true;
                    }
                }
                else
                {
                    buffer.SetCurrentShortcutIndex(-1);
                    RemoveShortcutButton.Enabled = false;
                    EditShortcutButton.Enabled = false;
                }
            
        }

        /// <summary>
        /// All four Close buttons just close the form; Form2_FormClosing then offers to save.
        /// </summary>
        private void cancelButton1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cancelButton2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cancelButton3_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cancelButton4_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The four pages are panels docked to fill the same area. This hides all of them so the
        /// caller can show exactly one.
        /// </summary>
        private void Transition()
        {
            panel1.Visible = false;
            panel2.Visible = false;
            panel3.Visible = false;
            panel4.Visible = false;
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            Transition();
            panel1.Visible = true;
        }

        private void backButton2_Click(object sender, EventArgs e)
        {
            Transition();
            panel2.Visible = true;
        }

        private void backButton3_Click(object sender, EventArgs e)
        {
            Transition();
            panel3.Visible = true;
        }

        /// <summary>
        /// Returns true when any file in any group has a destination folder containing "$INSTDIR".
        /// </summary>
        private bool INSTDIRnextCheck()
        {
            for (int i = 0; i < buffer.GetGroupListLength(); i++)
            {
                for (int j = 0; j < buffer.GetFileListLength(i); j++)
                {
                    if (buffer.GetFileListItem(i, j).GetFileFolder().Contains("$INSTDIR") == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Refreshes the main-directory choices before page 2 appears, then rejects a publisher or
        /// name with invalid characters. The publisher is checked first, so at most one message
        /// shows; a name of "A:B" blocks the move.
        /// </summary>
        private void nextButton_Click(object sender, EventArgs e)
        {
            
                InitializeMainDirectoryCombobox();

            
            if (InvalidCharacterCheck(ApplicationPublisherTextBox.Text) == true)
            {
                MessageBox.Show("Application Publisher textbox contains at least one invalid character.");
            }
            else if (InvalidCharacterCheck(ApplicationNameTextBox.Text) == true)
            {
                MessageBox.Show("Application Name textbox contains at least one invalid character.");
            }
            else
            {
                Transition();
                panel2.Visible = true;
            }
        }

        /// <summary>
        /// Re-checks, in order, the page-2 values that may have changed since nextButton2 was
        /// enabled: installer name characters, output folder, then the install and uninstall icon
        /// paths. It stops at the first failure.
        /// </summary>
        private void nextButton2_Click(object sender, EventArgs e)
        {
            if (InvalidCharacterCheck(installerNameTextBox.Text) == true)
            {
                MessageBox.Show("Installer Name textbox contains at least one invalid character.");
            }
            else if (Directory.Exists(installerLocationTextBox.Text.ToString()) == false)
            {
                MessageBox.Show("Installer Location must lead to a valid path");

            }
            else if (customInstallIconCheckBox.Checked == true && (File.Exists(customInstallIconTextField.Text.ToString()) == false || (customInstallIconTextField.Text.ToString().TrimEnd().Substring(customInstallIconTextField.Text.ToString().TrimEnd().Length - 3).ToLower().Contains("ico") == false)))
            {
                MessageBox.Show("Installer Install Icon path must lead to a valid ico file");
            }
            else if (customUninstallIconCheckBox.Checked == true && (File.Exists(customUninstallIconTextField.Text.ToString()) == false || (customUninstallIconTextField.Text.ToString().TrimEnd().Substring(customUninstallIconTextField.Text.ToString().TrimEnd().Length - 3).ToLower().Contains("ico") == false)))
            {
                MessageBox.Show("Installer Uninstall Icon path must lead to a valid ico file");
            }
            else
            {
                Transition();
                panel3.Visible = true;
            }
        }




        /// <summary>
        /// Rebuilds the first finish-page list: an empty first entry meaning none, then every file
        /// of every group as folder, backslash and file name, then the license file under
        /// "$INSTDIR" when the license is on and valid. For example, folder "$INSTDIR\bin" and file
        /// "C:\src\app.exe" give "$INSTDIR\bin\app.exe". The given entry is then selected if
        /// present and kept in finishitem1.
        /// </summary>
        public void Combobox1Load(string finishitem)
        {
            FinishPageComboBox1.Items.Clear();
            FinishPageComboBox1.Items.Add("");
            for (int l = 0; l < buffer.GetGroupListLength(); l++)
            {
                for (int m = 0; m < buffer.GetFileListLength(l); m++)
                {
                    string filename = Path.GetFileName(buffer.GetFileListElement(l, m));
                    FinishPageComboBox1.Items.Add(buffer.GetFileFolderElement(l, m) + "\\" + filename);
                }
            }
            if (LicenseTextFieldCheck() && LicenseCheckBox.Checked == true)
            {
                FinishPageComboBox1.Items.Add(@"$INSTDIR\" + Path.GetFileName(LicenseTextField.Text.ToString()));
            }
            FinishPageComboBox1.SelectedItem = finishitem;
            finishitem1 = finishitem;
        }
        /// <summary>
        /// Works like Combobox1Load, for the second finish-page combo and finishitem2.
        /// </summary>
        public void Combobox2Load(string finishitem)
        {
            FinishPageComboBox2.Items.Clear();
            FinishPageComboBox2.Items.Add("");
            for (int l = 0; l < buffer.GetGroupListLength(); l++)
            {
                for (int m = 0; m < buffer.GetFileListLength(l); m++)
                {
                    string filename = Path.GetFileName(buffer.GetFileListElement(l, m));
                    FinishPageComboBox2.Items.Add(buffer.GetFileFolderElement(l, m) + "\\" + filename);
                }
            }
            if (LicenseTextFieldCheck() == true && LicenseCheckBox.Checked == true)
            {
                FinishPageComboBox2.Items.Add(@"$INSTDIR\" + Path.GetFileName(LicenseTextField.Text.ToString()));
            }
            FinishPageComboBox2.SelectedItem = finishitem;
            finishitem2 = finishitem;
        }
        /// <summary>
        /// Shows page 4. The Internet shortcut option is enabled only for a non-blank website that
        /// matches the pattern; otherwise it is disabled and the buffer flag is forced off even if
        /// the box stays checked. Enabled finish combos are rebuilt so that files added since they
        /// were last filled appear.
        /// </summary>
        private void nextButton1_Click(object sender, EventArgs e)
        {
            Transition();
            panel4.Visible = true;

            if (WebsiteCheckboxCheck())
            {
                InternetStartMenuCheckBox.Enabled = true;
                buffer.SetInternetStartMenuCheckBox(InternetStartMenuCheckBox.Checked);
            }
            else
            {
                InternetStartMenuCheckBox.Enabled = false;
                buffer.SetInternetStartMenuCheckBox(false);
            }
            if (FinishLaunchCheckBox1.Checked)
            {
                Combobox1Load(finishitem1);
            }
            if (FinishLaunchCheckBox2.Checked)
            {
                Combobox2Load(finishitem2);
            }
        }
        

        /// <summary>
        /// Yes saves through the Save menu handler and lets the form close; No closes without
        /// saving; Cancel sets e.Cancel and keeps the form open.
        /// </summary>
        private void Form2_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult result = MessageBox.Show("Any unsaved changes will be lost upon exiting this application. Do you wish to save your changes?", "Exit Confirmation", MessageBoxButtons.YesNoCancel);
            if (result == DialogResult.Yes)
            {
                saveToolStripMenuItem_Click(sender, e);
            }
            if (result == DialogResult.No)
            {
                return;
            }
            if (result == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Needs a selected group, whose index is passed to the modal AddFileForm. listBox1 redraw
        /// is paused while the dialog is open, and page 1 is rechecked after it closes.
        /// </summary>
        private void AddFileButton_Click(object sender, EventArgs e)
        {
            listBox1.BeginUpdate();
            AddFileForm f4 = new AddFileForm(this, buffer, listBox2.Items.IndexOf(listBox2.SelectedItems[0]));
            f4.ShowDialog();
            listBox1.EndUpdate();
            Page1Check();
        }

        private void AddDirectoryButton_Click(object sender, EventArgs e)
        {
            listBox1.BeginUpdate();
            AddFolderForm f4 = new AddFolderForm(this, buffer, listBox2.Items.IndexOf(listBox2.SelectedItems[0]));
            f4.ShowDialog();
            listBox1.EndUpdate();
            Page1Check();
            ListBox1Check();
        }

        /// <summary>
        /// Passes the selected group and file indexes, plus the buffer's current name, folder and
        /// if-exists values, to the modal EditFileForm.
        /// </summary>
        private void EditFileButton_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedItems.Count > 0)
            {
                listBox1.BeginUpdate();
                int indexG = listBox2.Items.IndexOf(listBox2.SelectedItems[0]);
                int indexL = listBox1.Items.IndexOf(listBox1.SelectedItems[0]);
                string tempname = buffer.GetFileListElement(indexG, indexL);
                string tempfolder = buffer.GetFileFolderElement(indexG, indexL);
                string tempifexists = buffer.GetIfFileExistsElement(indexG, indexL);

                EditFileForm f4 = new EditFileForm(this, buffer, indexG, indexL, tempname, tempfolder, tempifexists);
                f4.ShowDialog();
                listBox1.EndUpdate();
                Page1Check();
            }
        }

        /// <summary>
        /// SelectedItems is a collection object, so this check passes on every double-click;
        /// EditFileButton_Click itself does nothing when no row is selected.
        /// </summary>
        private void listBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listBox1.SelectedItems != null)
            {
                EditFileButton_Click(sender, e);
            }
        }
        private void ShortcutList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (ShortcutList.SelectedItems != null)
            {
                EditShortcutButton_Click(sender, e);
            }
        }

        /// <summary>
        /// Removes the selected file in dependency order: clear a finish-page choice that points at
        /// it, remove its shortcuts, remove it from the buffer and the list, then prune its
        /// destination folder. The file leaves the buffer before pruning, so it no longer counts as
        /// a user of its own folder.
        /// </summary>
        private void DeleteFileButton_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedItems.Count > 0)
            {
                listBox1.BeginUpdate();
                int index = listBox1.Items.IndexOf(listBox1.SelectedItems[0]);
                string keepDestination = buffer.GetFileFolderElement(listBox2.Items.IndexOf(listBox2.SelectedItems[0]), index);
                string keepDestinationSlashed = keepDestination + "\\";
                string keepdata = buffer.GetFileListElement(listBox2.Items.IndexOf(listBox2.SelectedItems[0]), index);
                // Builds the same folder\name form as Combobox1Load, such as
                // "$INSTDIR\bin\app.exe", to compare with the finish-page choices and the shortcut
                // files.
                keepdata = keepDestination + "\\" + Path.GetFileName(keepdata);
                if (keepdata == finishitem1)
                {
                    Combobox1Load("");
                }
                if (keepdata == finishitem2)
                {
                    Combobox2Load("");
                }

                // RemoveShortcutFiles returns the index of one removed shortcut for this file, or
                // a negative number when none is left. Removing the row at that same index keeps
                // ShortcutList aligned with the buffer. A file with two shortcuts takes three
                // calls.
                int shortresult = 0;
                do
                {
                    shortresult = buffer.RemoveShortcutFiles(keepdata);
                    if (shortresult >= 0)
                    {
                        ShortcutList.Items.RemoveAt(shortresult);
                    }
                } while (shortresult >= 0);

                buffer.RemoveFileFromGroupByIndex(listBox2.Items.IndexOf(listBox2.SelectedItems[0]), index);

                listBox1.Items.RemoveAt(index);

                listBox1.EndUpdate();

                // Does the same upward pruning as OldDestinationDeletion, written inline on
                // keepDestination.
                bool checkParent = false;
                bool destinationInUse = false;
                do
                {
                    for(int l = 0; l < buffer.GetGroupListLength(); l++)
                    {
                        for (int m = 0; m < buffer.GetFileListLength(l); m++)
                        {
                            if (keepDestination == buffer.GetFileFolderElement(l, m) || buffer.GetFileFolderElement(l, m).Contains(keepDestinationSlashed) == true)
                            {
                                destinationInUse = true;
                                break;
                            }
                        }
                        if (destinationInUse == true)
                        {
                            checkParent = false;
                            break;
                        }
                    }                    
                    
                        if (!destinationInUse)
                        {
                            bool protectedDestination = false;
                            for (int i = 0; NoDeleteList.Length > i; i++)
                            {
                                if (keepDestination == NoDeleteList.ElementAt(i))
                                {
                                    protectedDestination = true;
                                    checkParent = false;
                                    break;
                                }
                            }
                            if (protectedDestination == false)
                            {
                                buffer.RemoveDestinationListElement(keepDestination);
                                int lastSlash = keepDestination.LastIndexOf("\\");
                                if (lastSlash > 0)
                                {
                                    keepDestination = keepDestination.Substring(0, lastSlash);
                                    keepDestinationSlashed = keepDestination + "\\";
                                    checkParent = true;
                                }
                                else
                                {
                                    checkParent = false;
                                }
                            }
                        }                    
                } while (checkParent);

            }
            Page1Check();
            ListBox1Check();
            ShortcutListCheck();
        }

        /// <summary>
        /// Each SetItemChecked raises ItemCheck, so the buffer's language list and nextButton1
        /// follow item by item; deselectButton_Click works the same way.
        /// </summary>
        private void selectAllButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
            {
                checkedListBox1.SetItemChecked(i, true);
            }
        }

        private void deselectButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
            {
                checkedListBox1.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// Passes the selected group index, or 0 when there are no groups, to the modal
        /// NewGroupForm, then re-evaluates whether Delete Group is allowed.
        /// </summary>
        private void NewGroupButton_Click(object sender, EventArgs e)
        {

            listBox2.BeginUpdate();
            int ind;
            if (listBox2.Items.Count > 0)
            {
                ind = listBox2.Items.IndexOf(listBox2.SelectedItems[0]);
            }
            else
            {
                ind = 0;
            }
            NewGroupForm f4 = new NewGroupForm(this, buffer, ind);
            f4.ShowDialog();
            listBox2.EndUpdate();
            GroupBoxCheck();
        }

        /// <summary>
        /// Needs a selected group; its index is passed to the modal EditGroupForm.
        /// </summary>
        private void EditGroupButton_Click(object sender, EventArgs e)
        {

            listBox2.BeginUpdate();
            EditGroupForm f4 = new EditGroupForm(this, buffer, listBox2.Items.IndexOf(listBox2.SelectedItems[0]));
            f4.ShowDialog();
            listBox2.EndUpdate();
        }

        private void listBox2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listBox2.SelectedItems != null)
            {
                EditGroupButton_Click(sender, e);
            }
        }

        /// <summary>
        /// Reads the dropped row from the drag data and ignores a drop that carries no
        /// ListViewItem. The buffer is given the drop index and the row's old index, keeping its
        /// order aligned with the rows, and the dropped row is selected again.
        /// </summary>
        private void GroupItemRelocated(object sender, DragEventArgs e)
        {
            var listview = (ListView)sender;
            var itemDropped = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
            if (itemDropped == null)
            {
                return;
            }

            // Exit method if dropped on same index
            int index = itemDropped.Index;
            int targetindex = listview.GetDragItemIndex();
            if (index != targetindex)
            {
                
                buffer.MoveGroupListElement(targetindex, index);

                    listBox2.SelectedItem = itemDropped;
            }
        }
        /// <summary>
        /// Works like GroupItemRelocated for a file row; the selected group tells the buffer which
        /// group's file list to reorder.
        /// </summary>
        private void FileItemRelocated(object sender, DragEventArgs e)
        {
            var listview = (ListView)sender;
            var itemDropped = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
            if (itemDropped == null)
            {
                return;
            }

            // Exit method if dropped on same index
            int index = itemDropped.Index;
            int targetindex = listview.GetDragItemIndex();
            if (index != targetindex)
            {
                int indexG = listBox2.Items.IndexOf(listBox2.SelectedItems[0]);               

                buffer.MoveFileListElement(indexG, targetindex, index);

                    listBox1.SelectedItem = itemDropped;
            }
        }

        private void ShortcutItemRelocated(object sender, DragEventArgs e)
        {
            var listview = (ListView)sender;
            var itemDropped = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
            if (itemDropped == null)
            {
                return;
            }

            // Exit method if dropped on same index
            int index = itemDropped.Index;
            int targetindex = listview.GetDragItemIndex();
            if (index != targetindex)
            {
                buffer.MoveShortcutListElement(targetindex, index);

                    ShortcutList.SelectedItem = itemDropped;
            }
        }

        /// <summary>
        /// While dragging, if the pointer is over a row other than the first and within one font
        /// height of the list's top edge, the row above is scrolled into view; otherwise the
        /// hovered row is. With a 13-pixel font, a pointer at y 8 over row 5 reveals row 4. Outside
        /// any row nothing happens.
        /// </summary>
        private static void RevealMoreListViewItems(object sender, DragEventArgs e)
        {
            var listview = (ListView)sender;
            var point = listview.PointToClient(new Point(e.X, e.Y));
            var hoverItem = listview.GetItemAt(point.X, point.Y);
            if (hoverItem == null) return;
            var hoverIndex = hoverItem.Index;
            var count = listview.Items.Count;
            var itemHeight = listview.Font.Height; // Approximation but seems to work
            if (hoverIndex > 0 && point.Y < itemHeight) // Near top?
            {
                listview.Items[hoverIndex - 1].EnsureVisible(); // Show more above hover
            }
            else // Near bottom?
            {
                hoverItem.EnsureVisible();
            }
        }

        /// <summary>
        /// For each file of the selected group, clears matching finish-page choices, removes the
        /// file's shortcuts and prunes its destination folders. Then the row and the buffer group
        /// are removed with listbox2eventignore set, and a neighbouring row is selected. That needs
        /// a row to remain, which GroupBoxCheck ensures by disabling this button below two groups.
        /// </summary>
        private void DeleteGroupButton_Click(object sender, EventArgs e)
        {
            listBox2.BeginUpdate();

            int prevGroupIndex;
            {
                prevGroupIndex = listBox2.Items.IndexOf(listBox2.SelectedItems[0]);
                for (int j = 0; j < buffer.GetFileListLength(listBox2.Items.IndexOf(listBox2.SelectedItems[0])); j++)
                {
                    string keepDestination = buffer.GetFileFolderElement(listBox2.Items.IndexOf(listBox2.SelectedItems[0]), j);
                    string keepDestinationSlashed = keepDestination + "\\";
                    string keepdata = buffer.GetFileListElement(listBox2.Items.IndexOf(listBox2.SelectedItems[0]), j);
                    keepdata = keepDestination + "\\" + Path.GetFileName(keepdata);
                    if (keepdata == finishitem1)
                    {
                        Combobox1Load("");
                    }
                    if (keepdata == finishitem2)
                    {
                        Combobox2Load("");
                    }

                    int shortresult = 0;
                    do
                    {
                        shortresult = buffer.RemoveShortcutFiles(keepdata);
                        if (shortresult >= 0)
                        {
                            ShortcutList.Items.RemoveAt(shortresult);
                        }
                    } while (shortresult >= 0);

                    // This pruning runs before the group is taken out of the buffer, so the
                    // group's own files are skipped when deciding whether a folder is in use.
                    bool checkParent = false;
                    bool destinationInUse = false;
                    do
                    {
                        for (int l = 0; l < buffer.GetGroupListLength(); l++)
                        {
                            for (int m = 0; m < buffer.GetFileListLength(l) && l != prevGroupIndex; m++)
                            {
                                if (keepDestination == buffer.GetFileFolderElement(l, m) || buffer.GetFileFolderElement(l, m).Contains(keepDestinationSlashed) == true)
                                {
                                    destinationInUse = true;
                                    break;
                                }
                            }
                            if (destinationInUse == true)
                            {
                                checkParent = false;
                                break;
                            }
                        }
                        if (!destinationInUse)
                        {
                            bool protectedDestination = false;
                            for (int n = 0; NoDeleteList.Length > n; n++)
                            {
                                if (keepDestination == NoDeleteList.ElementAt(n))
                                {
                                    protectedDestination = true;
                                    checkParent = false;
                                    break;
                                }
                            }
                            if (protectedDestination == false)
                            {
                                buffer.RemoveDestinationListElement(keepDestination);
                                int lastSlash = keepDestination.LastIndexOf("\\");
                                if (lastSlash > 0)
                                {
                                    keepDestination = keepDestination.Substring(0, lastSlash);
                                    keepDestinationSlashed = keepDestination + "\\";
                                    checkParent = true;
                                }
                                else
                                {
                                    checkParent = false;
                                }
                            }


                        }
                    } while (checkParent);
                    }
            }
            
            // While this is set, selection events raised by removing the row do not rebuild
            // listBox1 from the buffer, whose group is removed only in the next step.
            listbox2eventignore = true;

            int oldGroupIndex = listBox2.Items.IndexOf(listBox2.SelectedItems[0]);
            listBox2.Items.RemoveAt(oldGroupIndex);
            buffer.RemoveGroupListElement(oldGroupIndex);
            listbox2eventignore = false;

            // Selects the previous group, or the new first row when the first was removed. With
            // groups A, B and C, deleting B selects A, and deleting A selects B at its new index
            // 0. The selection event then refills the file list.
            if (oldGroupIndex > 0)
            {
                listBox2.Items[--oldGroupIndex].Selected = true;
                listBox2.Select();
            }
            else
            {
                listBox2.Items[oldGroupIndex].Selected = true;
                listBox2.Select();
            }

            listBox2.EndUpdate(); 
            GroupBoxCheck();
            Page1Check();

            ListBox2Check();
            ShortcutListCheck();
        }

        /// <summary>
        /// Edit and Remove need a selected shortcut. The first column is 193 pixels wide with more
        /// than six shortcuts, and 210, the designer width, otherwise.
        /// </summary>
        private void ShortcutListCheck()
        {
            if (ShortcutList.Items.Count < 1 || ShortcutList.SelectedItems.Count < 1)
            {
                RemoveShortcutButton.Enabled = false;
                EditShortcutButton.Enabled = false;
            }
            else
            {
                RemoveShortcutButton.Enabled = true;
                EditShortcutButton.Enabled = true;
            }

            if (ShortcutList.Items.Count > 6)
            {
                ShortcutList.Columns[0].Width = 193;
            }

            else
            {
                ShortcutList.Columns[0].Width = 210;
            }
        }

        /// <summary>
        /// Needs a selected group, whose index is passed to the modal AddShortcutForm; the buttons
        /// are rechecked afterwards.
        /// </summary>
        private void AddShortcutButton_Click(object sender, EventArgs e)
        {
            ShortcutList.BeginUpdate();
            AddShortcutForm f4 = new AddShortcutForm(this, buffer, listBox2.Items.IndexOf(listBox2.SelectedItems[0]));
            f4.ShowDialog();
            ShortcutList.EndUpdate();
            ShortcutListCheck();
        }

        /// <summary>
        /// Needs a selected shortcut; the row's file and destination texts are passed as the
        /// starting values of the modal EditShortcutForm.
        /// </summary>
        private void EditShortcutButton_Click(object sender, EventArgs e)
        {

            ShortcutList.BeginUpdate();
            int index = ShortcutList.Items.IndexOf(ShortcutList.SelectedItems[0]);
            EditShortcutForm f4 = new EditShortcutForm(this, buffer, index, ShortcutList.Items[index].SubItems[0].Text.ToString(), ShortcutList.Items[index].SubItems[1].Text.ToString());
            f4.ShowDialog();
            ShortcutList.EndUpdate();
            ShortcutListCheck();
        }

        /// <summary>
        /// Removes the row and the buffer entry at the same index, so both lists stay aligned.
        /// </summary>
        private void RemoveShortcutButton_Click(object sender, EventArgs e)
        {
            if (ShortcutList.SelectedItems.Count > 0)
            {
                int index = ShortcutList.Items.IndexOf(ShortcutList.SelectedItems[0]);
                ShortcutList.BeginUpdate();
                ShortcutList.Items.RemoveAt(index);

                buffer.RemoveShortcutFile(index);
                ShortcutList.EndUpdate();
                ShortcutListCheck();
            }
        }

        /// <summary>
        /// Both start-menu handlers store 0 for custom, 1 for product name and 2 for publisher,
        /// based on the current checked states. The publisher radio has no handler of its own;
        /// choosing it unchecks one of these two radios, whose handler then stores 2.
        /// </summary>
        private void radioButtonStartMenuCustom_CheckedChanged(object sender, EventArgs e)
        {

            if (radioButtonStartMenuCustom.Checked == true)
            {
                buffer.SetStartMenuFolderStyle(0);
            }
            else if (radioButtonStartMenuDefaultName.Checked == true)
            {
                buffer.SetStartMenuFolderStyle(1);
            }
            else if (radioButtonStartMenuDefaultPublisher.Checked == true)
            {
                buffer.SetStartMenuFolderStyle(2);
            }
        }
        private void radioButtonStartMenuDefaultName_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonStartMenuCustom.Checked == true)
            {
                buffer.SetStartMenuFolderStyle(0);
            }
            else if (radioButtonStartMenuDefaultName.Checked == true)
            {
                buffer.SetStartMenuFolderStyle(1);
            }
            else if (radioButtonStartMenuDefaultPublisher.Checked == true)
            {
                buffer.SetStartMenuFolderStyle(2);
            }

        }

        private void InternetStartMenuCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (InternetStartMenuCheckBox.Checked == true)
            {
                buffer.SetInternetStartMenuCheckBox(true);
            }
            else
            {
                buffer.SetInternetStartMenuCheckBox(false);
            }
        }
        private void UninstallStartMenuCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (UninstallStartMenuCheckBox.Checked == true)
            {
                buffer.SetUninstallStartMenuCheckBox(true);
            }
            else
            {
                buffer.SetUninstallStartMenuCheckBox(false);
            }
        }

        /// <summary>
        /// Returns true when the first launch option is off, or when it is on with a non-empty
        /// entry chosen. Checked with the blank first entry selected gives false and keeps Generate
        /// disabled.
        /// </summary>
        private bool generateButtonCheck1()
        {
            if (FinishLaunchCheckBox1.Checked == true && FinishPageComboBox1.SelectedItem != null && FinishPageComboBox1.SelectedItem.ToString() != "")
            {
                return true;
            }else if(FinishLaunchCheckBox1.Checked == false)
            {
                return true;
            }
            return false;
        }

        private bool generateButtonCheck2()
        {
            if (FinishLaunchCheckBox2.Checked == true && FinishPageComboBox2.SelectedItem != null && FinishPageComboBox2.SelectedItem.ToString() != "")
            {
                return true;
            }else if(FinishLaunchCheckBox2.Checked == false)
            {
                return true;
            }
            return false;
        }

        private void generateButtonCheck()
        {
            if (generateButtonCheck1() && generateButtonCheck2())
            {
                generateButton.Enabled = true;
            }
            else
            {
                generateButton.Enabled = false;
            }
        }
        /// <summary>
        /// Turning the option on enables the combo and rebuilds it, reselecting finishitem1; either
        /// way the flag is stored and Generate is rechecked.
        /// </summary>
        private void FinishLaunchCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (FinishLaunchCheckBox1.Checked == true)
            {
                FinishPageComboBox1.Enabled = true;
                Combobox1Load(finishitem1);
            }
            else
            {
                FinishPageComboBox1.Enabled = false;
            }
            buffer.SetFinishPageCheckBox1(FinishLaunchCheckBox1.Checked);

            generateButtonCheck();
        }

        private void MainDirectoryUserCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            buffer.SetInstallDirectoryUserCheckbox(MainDirectoryUserCheckbox.Checked);
        }

        private void FinishLaunchCheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (FinishLaunchCheckBox2.Checked == true)
            {
                FinishPageComboBox2.Enabled = true;
                Combobox2Load(finishitem2);
            }
            else
            {
                FinishPageComboBox2.Enabled = false;
            }
            buffer.SetFinishPageCheckBox2(FinishLaunchCheckBox2.Checked);

            generateButtonCheck();
        }

        /// <summary>
        /// Remembers the chosen entry in finishitem1 and the buffer, so a rebuild of the items can
        /// select it again, then rechecks Generate.
        /// </summary>
        private void FinishPageComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            finishitem1 = FinishPageComboBox1.SelectedItem.ToString();
            buffer.SetFinishPageSelection1(finishitem1);
            generateButtonCheck();
        }

        private void FinishPageComboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            finishitem2 = FinishPageComboBox2.SelectedItem.ToString();
            buffer.SetFinishPageSelection2(finishitem2);
            generateButtonCheck();
        }       

        /// <summary>
        /// Shows the About dialog with the version text the buffer reports.
        /// </summary>
        private void aboutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            About about = new About(buffer.GetTotalCurrentVersion());
            about.ShowDialog();
        }

        /// <summary>
        /// Opens the help page through the shell's default handler for web addresses.
        /// </summary>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://ixlarex.example/installer-maker-options/");

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. All four page panels fill the same client area below the menu, and only
        /// panel1 starts visible. Default check states here are set before each CheckedChanged
        /// handler is attached, so the buffer does not hear of them; the constructor writes those
        /// defaults itself. comboBoxInstalDir starts as DropDownList, and
        /// InitializeMainDirectoryCombobox makes it editable. The Internet shortcut box starts
        /// checked but disabled until nextButton1_Click decides whether to enable it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form2));
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.ApplicationNameTextBox = new TextBox();
            this.ApplicationVersionTextBox = new TextBox();
            this.ApplicationPublisherTextBox = new TextBox();
            this.ApplicationWebsiteTextBox = new TextBox();
            this.customUninstallIconBrowseButton = new Button();
            this.customUninstallIconTextField = new TextBox();
            this.customUninstallIconCheckBox = new CheckBox();
            this.customInstallIconBrowseButton = new Button();
            this.customInstallIconTextField = new TextBox();
            this.customInstallIconCheckBox = new CheckBox();
            this.LicenseCheckBox = new CheckBox();
            this.LicenseTextField = new TextBox();
            this.LicenseTextBrowseButton = new Button();
            this.radioButtonLicense = new RadioButton();
            this.checkButtonLicense = new RadioButton();
            this.label5 = new Label();
            this.plainButtonLicense = new RadioButton();
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.groupBox3 = new GroupBox();
            this.menuStrip1 = new MenuStrip();
            this.optionsToolStripMenuItem = new ToolStripMenuItem();
            this.saveToolStripMenuItem = new ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new ToolStripMenuItem();
            this.loadToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.aboutToolStripMenuItem1 = new ToolStripMenuItem();
            this.installerLocationLabel = new Label();
            this.installerLocationTextBox = new TextBox();
            this.InstallerLocationBrowseButton = new Button();
            this.panel1 = new Panel();
            this.label7 = new Label();
            this.nextButton = new Button();
            this.cancelButton1 = new Button();
            this.toolStrip1 = new ToolStrip();
            this.AddFileButton = new ToolStripButton();
            this.AddDirectoryButton = new ToolStripButton();
            this.EditFileButton = new ToolStripButton();
            this.DeleteFileButton = new ToolStripButton();
            this.toolStrip2 = new ToolStrip();
            this.NewGroupButton = new ToolStripButton();
            this.EditGroupButton = new ToolStripButton();
            this.DeleteGroupButton = new ToolStripButton();
            this.panel4 = new Panel();
            this.radioButtonStartMenuDefaultName = new RadioButton();
            this.radioButtonStartMenuDefaultPublisher = new RadioButton();
            this.groupBox6 = new GroupBox();
            this.FinishLaunchCheckBox2 = new CheckBox();
            this.groupBox5 = new GroupBox();
            this.FinishLaunchCheckBox1 = new CheckBox();
            this.label6 = new Label();
            this.UninstallStartMenuCheckBox = new CheckBox();
            this.InternetStartMenuCheckBox = new CheckBox();
            this.radioButtonStartMenuCustom = new RadioButton();
            this.backButton3 = new Button();
            this.cancelButton4 = new Button();
            this.generateButton = new Button();
            this.RemoveShortcutButton = new Button();
            this.EditShortcutButton = new Button();
            this.AddShortcutButton = new Button();
            this.panel2 = new Panel();
            this.groupBox4 = new GroupBox();
            this.CustomDisplayIconBrowseButton = new Button();
            this.CustomDisplayIconCheckBox = new CheckBox();
            this.CustomDisplayIconTextBox = new TextBox();
            this.installerNameTextBox = new TextBox();
            this.label9 = new Label();
            this.label8 = new Label();
            this.divider1 = new Label();
            this.backButton = new Button();
            this.cancelButton2 = new Button();
            this.nextButton2 = new Button();
            this.panel3 = new Panel();
            this.deleteScriptCheckBox = new CheckBox();
            this.label11 = new Label();
            this.backButton2 = new Button();
            this.cancelButton3 = new Button();
            this.nextButton1 = new Button();
            this.deselectButton = new Button();
            this.selectAllButton = new Button();
            this.checkedListBox1 = new CheckedListBox();
            this.label10 = new Label();
            this.MainDirectoryUserCheckbox = new CheckBox();
            this.groupBox7 = new GroupBox();
            this.FinishPageComboBox2 = new ComboBox();
            this.FinishPageComboBox1 = new ComboBox();
            this.ShortcutList = new ListView();
            this.OriginalFileHeader = new ColumnHeader();
            this.ShortcutHeader = new ColumnHeader();
            this.comboBoxInstalDir = new ComboBox();
            this.listBox1 = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.listBox2 = new ListView();
            this.columnHeader4 = new ColumnHeader();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(15, 221);
            this.label1.Name = "label1";
            this.label1.Size = new Size(93, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Application Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(15, 247);
            this.label2.Name = "label2";
            this.label2.Size = new Size(100, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Application Version:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(15, 273);
            this.label3.Name = "label3";
            this.label3.Size = new Size(108, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Application Publisher:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(15, 296);
            this.label4.Name = "label4";
            this.label4.Size = new Size(104, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Application Website:";
            // 
            // ApplicationNameTextBox
            // 
            this.ApplicationNameTextBox.Location = new Point(134, 218);
            this.ApplicationNameTextBox.Name = "ApplicationNameTextBox";
            this.ApplicationNameTextBox.Size = new Size(399, 20);
            this.ApplicationNameTextBox.TabIndex = 12;
            // 
            // ApplicationVersionTextBox
            // 
            this.ApplicationVersionTextBox.Location = new Point(135, 244);
            this.ApplicationVersionTextBox.Name = "ApplicationVersionTextBox";
            this.ApplicationVersionTextBox.Size = new Size(398, 20);
            this.ApplicationVersionTextBox.TabIndex = 13;
            // 
            // ApplicationPublisherTextBox
            // 
            this.ApplicationPublisherTextBox.Location = new Point(135, 270);
            this.ApplicationPublisherTextBox.Name = "ApplicationPublisherTextBox";
            this.ApplicationPublisherTextBox.Size = new Size(398, 20);
            this.ApplicationPublisherTextBox.TabIndex = 14;
            // 
            // ApplicationWebsiteTextBox
            // 
            this.ApplicationWebsiteTextBox.Location = new Point(134, 293);
            this.ApplicationWebsiteTextBox.Name = "ApplicationWebsiteTextBox";
            this.ApplicationWebsiteTextBox.Size = new Size(399, 20);
            this.ApplicationWebsiteTextBox.TabIndex = 15;
            // 
            // customUninstallIconBrowseButton
            // 
            this.customUninstallIconBrowseButton.Enabled = false;
            this.customUninstallIconBrowseButton.Location = new Point(437, 37);
            this.customUninstallIconBrowseButton.Name = "customUninstallIconBrowseButton";
            this.customUninstallIconBrowseButton.Size = new Size(84, 23);
            this.customUninstallIconBrowseButton.TabIndex = 28;
            this.customUninstallIconBrowseButton.Text = "Browse";
            this.customUninstallIconBrowseButton.UseVisualStyleBackColor = true;
            this.customUninstallIconBrowseButton.Click += new EventHandler(this.customUninstallIconBrowseButton_Click);
            // 
            // customUninstallIconTextField
            // 
            this.customUninstallIconTextField.Enabled = false;
            this.customUninstallIconTextField.Location = new Point(6, 39);
            this.customUninstallIconTextField.Name = "customUninstallIconTextField";
            this.customUninstallIconTextField.Size = new Size(428, 20);
            this.customUninstallIconTextField.TabIndex = 27;
            // 
            // customUninstallIconCheckBox
            // 
            this.customUninstallIconCheckBox.AutoSize = true;
            this.customUninstallIconCheckBox.Location = new Point(6, 19);
            this.customUninstallIconCheckBox.Name = "customUninstallIconCheckBox";
            this.customUninstallIconCheckBox.Size = new Size(146, 17);
            this.customUninstallIconCheckBox.TabIndex = 26;
            this.customUninstallIconCheckBox.Text = "Use custom uninstall icon";
            this.customUninstallIconCheckBox.UseVisualStyleBackColor = true;
            this.customUninstallIconCheckBox.CheckedChanged += new EventHandler(this.customUninstallIconCheckBox_CheckedChanged);
            // 
            // customInstallIconBrowseButton
            // 
            this.customInstallIconBrowseButton.Enabled = false;
            this.customInstallIconBrowseButton.Location = new Point(437, 34);
            this.customInstallIconBrowseButton.Name = "customInstallIconBrowseButton";
            this.customInstallIconBrowseButton.Size = new Size(84, 23);
            this.customInstallIconBrowseButton.TabIndex = 25;
            this.customInstallIconBrowseButton.Text = "Browse";
            this.customInstallIconBrowseButton.UseVisualStyleBackColor = true;
            this.customInstallIconBrowseButton.Click += new EventHandler(this.customInstallIconBrowseButton_Click);
            // 
            // customInstallIconTextField
            // 
            this.customInstallIconTextField.Enabled = false;
            this.customInstallIconTextField.Location = new Point(6, 36);
            this.customInstallIconTextField.Name = "customInstallIconTextField";
            this.customInstallIconTextField.Size = new Size(428, 20);
            this.customInstallIconTextField.TabIndex = 24;
            // 
            // customInstallIconCheckBox
            // 
            this.customInstallIconCheckBox.AutoSize = true;
            this.customInstallIconCheckBox.Location = new Point(6, 15);
            this.customInstallIconCheckBox.Name = "customInstallIconCheckBox";
            this.customInstallIconCheckBox.Size = new Size(134, 17);
            this.customInstallIconCheckBox.TabIndex = 23;
            this.customInstallIconCheckBox.Text = "Use custom install icon";
            this.customInstallIconCheckBox.UseVisualStyleBackColor = true;
            this.customInstallIconCheckBox.CheckedChanged += new EventHandler(this.customIconCheckBox_CheckedChanged);
            // 
            // LicenseCheckBox
            // 
            this.LicenseCheckBox.AutoSize = true;
            this.LicenseCheckBox.Location = new Point(6, 10);
            this.LicenseCheckBox.Name = "LicenseCheckBox";
            this.LicenseCheckBox.Size = new Size(154, 17);
            this.LicenseCheckBox.TabIndex = 16;
            this.LicenseCheckBox.Text = "Include custom license text";
            this.LicenseCheckBox.UseVisualStyleBackColor = true;
            this.LicenseCheckBox.CheckedChanged += new EventHandler(this.LicenseCheckBox_CheckedChanged);
            // 
            // LicenseTextField
            // 
            this.LicenseTextField.Enabled = false;
            this.LicenseTextField.Location = new Point(3, 33);
            this.LicenseTextField.Name = "LicenseTextField";
            this.LicenseTextField.Size = new Size(431, 20);
            this.LicenseTextField.TabIndex = 17;
            // 
            // LicenseTextBrowseButton
            // 
            this.LicenseTextBrowseButton.Enabled = false;
            this.LicenseTextBrowseButton.Location = new Point(437, 31);
            this.LicenseTextBrowseButton.Name = "LicenseTextBrowseButton";
            this.LicenseTextBrowseButton.Size = new Size(84, 23);
            this.LicenseTextBrowseButton.TabIndex = 18;
            this.LicenseTextBrowseButton.Text = "Browse";
            this.LicenseTextBrowseButton.UseVisualStyleBackColor = true;
            this.LicenseTextBrowseButton.Click += new EventHandler(this.LicenseTextBrowseButton_Click);
            // 
            // radioButtonLicense
            // 
            this.radioButtonLicense.AutoSize = true;
            this.radioButtonLicense.Checked = true;
            this.radioButtonLicense.Enabled = false;
            this.radioButtonLicense.Location = new Point(143, 59);
            this.radioButtonLicense.Name = "radioButtonLicense";
            this.radioButtonLicense.Size = new Size(87, 17);
            this.radioButtonLicense.TabIndex = 19;
            this.radioButtonLicense.TabStop = true;
            this.radioButtonLicense.Text = "Radio Button";
            this.radioButtonLicense.UseVisualStyleBackColor = true;
            // 
            // checkButtonLicense
            // 
            this.checkButtonLicense.AutoSize = true;
            this.checkButtonLicense.Enabled = false;
            this.checkButtonLicense.Location = new Point(236, 59);
            this.checkButtonLicense.Name = "checkButtonLicense";
            this.checkButtonLicense.Size = new Size(90, 17);
            this.checkButtonLicense.TabIndex = 20;
            this.checkButtonLicense.TabStop = true;
            this.checkButtonLicense.Text = "Check Button";
            this.checkButtonLicense.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Enabled = false;
            this.label5.Location = new Point(1, 61);
            this.label5.Name = "label5";
            this.label5.Size = new Size(135, 13);
            this.label5.TabIndex = 21;
            this.label5.Text = "License Acceptance Type:";
            // 
            // plainButtonLicense
            // 
            this.plainButtonLicense.AutoSize = true;
            this.plainButtonLicense.Enabled = false;
            this.plainButtonLicense.Location = new Point(332, 59);
            this.plainButtonLicense.Name = "plainButtonLicense";
            this.plainButtonLicense.Size = new Size(82, 17);
            this.plainButtonLicense.TabIndex = 22;
            this.plainButtonLicense.TabStop = true;
            this.plainButtonLicense.Text = "Plain Button";
            this.plainButtonLicense.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.LicenseCheckBox);
            this.groupBox1.Controls.Add(this.LicenseTextField);
            this.groupBox1.Controls.Add(this.LicenseTextBrowseButton);
            this.groupBox1.Controls.Add(this.radioButtonLicense);
            this.groupBox1.Controls.Add(this.checkButtonLicense);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.plainButtonLicense);
            this.groupBox1.Location = new Point(22, 199);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(524, 86);
            this.groupBox1.TabIndex = 35;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.customInstallIconBrowseButton);
            this.groupBox2.Controls.Add(this.customInstallIconCheckBox);
            this.groupBox2.Controls.Add(this.customInstallIconTextField);
            this.groupBox2.Location = new Point(16, 67);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(525, 65);
            this.groupBox2.TabIndex = 36;
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.customUninstallIconTextField);
            this.groupBox3.Controls.Add(this.customUninstallIconBrowseButton);
            this.groupBox3.Controls.Add(this.customUninstallIconCheckBox);
            this.groupBox3.Location = new Point(16, 129);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(525, 65);
            this.groupBox3.TabIndex = 37;
            this.groupBox3.TabStop = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.aboutToolStripMenuItem1});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(554, 25);
            this.menuStrip1.TabIndex = 38;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.loadToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new Size(60, 21);
            this.optionsToolStripMenuItem.Text = "Project";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.S;
            this.saveToolStripMenuItem.Size = new Size(152, 22);
            this.saveToolStripMenuItem.Text = "Save";
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new Size(152, 22);
            this.saveAsToolStripMenuItem.Text = "Save As";
            this.saveAsToolStripMenuItem.Click += new EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.O;
            this.loadToolStripMenuItem.Size = new Size(152, 22);
            this.loadToolStripMenuItem.Text = "Load";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(47, 21);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem1
            // 
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            this.aboutToolStripMenuItem1.Size = new Size(55, 21);
            this.aboutToolStripMenuItem1.Text = "About";
            this.aboutToolStripMenuItem1.Click += new EventHandler(this.aboutToolStripMenuItem1_Click);
            // 
            // installerLocationLabel
            // 
            this.installerLocationLabel.AutoSize = true;
            this.installerLocationLabel.Location = new Point(15, 302);
            this.installerLocationLabel.Name = "installerLocationLabel";
            this.installerLocationLabel.Size = new Size(90, 13);
            this.installerLocationLabel.TabIndex = 39;
            this.installerLocationLabel.Text = "Installer Location:";
            // 
            // installerLocationTextBox
            // 
            this.installerLocationTextBox.Location = new Point(105, 299);
            this.installerLocationTextBox.Name = "installerLocationTextBox";
            this.installerLocationTextBox.Size = new Size(343, 20);
            this.installerLocationTextBox.TabIndex = 40;
            // 
            // InstallerLocationBrowseButton
            // 
            this.InstallerLocationBrowseButton.Location = new Point(451, 297);
            this.InstallerLocationBrowseButton.Name = "InstallerLocationBrowseButton";
            this.InstallerLocationBrowseButton.Size = new Size(84, 23);
            this.InstallerLocationBrowseButton.TabIndex = 29;
            this.InstallerLocationBrowseButton.Text = "Browse";
            this.InstallerLocationBrowseButton.UseVisualStyleBackColor = true;
            this.InstallerLocationBrowseButton.Click += new EventHandler(this.InstallerLocationBrowseButton_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.nextButton);
            this.panel1.Controls.Add(this.cancelButton1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.ApplicationNameTextBox);
            this.panel1.Controls.Add(this.ApplicationVersionTextBox);
            this.panel1.Controls.Add(this.ApplicationPublisherTextBox);
            this.panel1.Controls.Add(this.ApplicationWebsiteTextBox);
            this.panel1.Controls.Add(this.listBox1);
            this.panel1.Controls.Add(this.listBox2);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Controls.Add(this.toolStrip2);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(554, 367);
            this.panel1.TabIndex = 41;
            // 
            // label7
            // 
            this.label7.BorderStyle = BorderStyle.Fixed3D;
            this.label7.Location = new Point(-16, 325);
            this.label7.Name = "label7";
            this.label7.Size = new Size(570, 2);
            this.label7.TabIndex = 44;
            // 
            // nextButton
            // 
            this.nextButton.Enabled = false;
            this.nextButton.Location = new Point(385, 335);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new Size(75, 23);
            this.nextButton.TabIndex = 34;
            this.nextButton.Text = "Next >>";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new EventHandler(this.nextButton_Click);
            // 
            // cancelButton1
            // 
            this.cancelButton1.Location = new Point(470, 335);
            this.cancelButton1.Name = "cancelButton1";
            this.cancelButton1.Size = new Size(75, 23);
            this.cancelButton1.TabIndex = 33;
            this.cancelButton1.Text = "Close";
            this.cancelButton1.UseVisualStyleBackColor = true;
            this.cancelButton1.Click += new EventHandler(this.cancelButton1_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.AddFileButton,
            this.AddDirectoryButton,
            this.EditFileButton,
            this.DeleteFileButton});
            this.toolStrip1.Location = new Point(188, 3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = ToolStripRenderMode.System;
            this.toolStrip1.Size = new Size(95, 25);
            this.toolStrip1.TabIndex = 47;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // AddFileButton
            // 
            this.AddFileButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.AddFileButton.Image = (Image)resources.GetObject("AddFileButton.Image");
            this.AddFileButton.ImageTransparentColor = Color.Magenta;
            this.AddFileButton.Name = "AddFileButton";
            this.AddFileButton.Size = new Size(23, 22);
            this.AddFileButton.Text = "Add File";
            this.AddFileButton.Click += new EventHandler(this.AddFileButton_Click);
            // 
            // AddDirectoryButton
            // 
            this.AddDirectoryButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.AddDirectoryButton.Image = (Image)resources.GetObject("AddDirectoryButton.Image");
            this.AddDirectoryButton.ImageTransparentColor = Color.Magenta;
            this.AddDirectoryButton.Name = "AddDirectoryButton";
            this.AddDirectoryButton.Size = new Size(23, 22);
            this.AddDirectoryButton.Text = "Add directory";
            this.AddDirectoryButton.Click += new EventHandler(this.AddDirectoryButton_Click);
            // 
            // EditFileButton
            // 
            this.EditFileButton.BackColor = SystemColors.Control;
            this.EditFileButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.EditFileButton.Enabled = false;
            this.EditFileButton.Image = (Image)resources.GetObject("EditFileButton.Image");
            this.EditFileButton.ImageTransparentColor = Color.Magenta;
            this.EditFileButton.Name = "EditFileButton";
            this.EditFileButton.Size = new Size(23, 22);
            this.EditFileButton.Text = "Edit file";
            this.EditFileButton.Click += new EventHandler(this.EditFileButton_Click);
            // 
            // DeleteFileButton
            // 
            this.DeleteFileButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.DeleteFileButton.Enabled = false;
            this.DeleteFileButton.Image = (Image)resources.GetObject("DeleteFileButton.Image");
            this.DeleteFileButton.ImageTransparentColor = Color.Magenta;
            this.DeleteFileButton.Name = "DeleteFileButton";
            this.DeleteFileButton.Size = new Size(23, 22);
            this.DeleteFileButton.Text = "Delete file";
            this.DeleteFileButton.Click += new EventHandler(this.DeleteFileButton_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = DockStyle.None;
            this.toolStrip2.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new ToolStripItem[] {
            this.NewGroupButton,
            this.EditGroupButton,
            this.DeleteGroupButton});
            this.toolStrip2.Location = new Point(20, 3);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RenderMode = ToolStripRenderMode.System;
            this.toolStrip2.Size = new Size(72, 25);
            this.toolStrip2.TabIndex = 48;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // NewGroupButton
            // 
            this.NewGroupButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.NewGroupButton.Image = (Image)resources.GetObject("NewGroupButton.Image");
            this.NewGroupButton.ImageTransparentColor = Color.Magenta;
            this.NewGroupButton.Name = "NewGroupButton";
            this.NewGroupButton.Size = new Size(23, 22);
            this.NewGroupButton.Text = "New Group";
            this.NewGroupButton.Click += new EventHandler(this.NewGroupButton_Click);
            // 
            // EditGroupButton
            // 
            this.EditGroupButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.EditGroupButton.Image = (Image)resources.GetObject("EditGroupButton.Image");
            this.EditGroupButton.ImageTransparentColor = Color.Magenta;
            this.EditGroupButton.Name = "EditGroupButton";
            this.EditGroupButton.Size = new Size(23, 22);
            this.EditGroupButton.Text = "Edit Group";
            this.EditGroupButton.Click += new EventHandler(this.EditGroupButton_Click);
            // 
            // DeleteGroupButton
            // 
            this.DeleteGroupButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.DeleteGroupButton.Enabled = false;
            this.DeleteGroupButton.Image = (Image)resources.GetObject("DeleteGroupButton.Image");
            this.DeleteGroupButton.ImageTransparentColor = Color.Magenta;
            this.DeleteGroupButton.Name = "DeleteGroupButton";
            this.DeleteGroupButton.Size = new Size(23, 22);
            this.DeleteGroupButton.Text = "Delete Group";
            this.DeleteGroupButton.Click += new EventHandler(this.DeleteGroupButton_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.radioButtonStartMenuDefaultName);
            this.panel4.Controls.Add(this.radioButtonStartMenuDefaultPublisher);
            this.panel4.Controls.Add(this.groupBox6);
            this.panel4.Controls.Add(this.groupBox5);
            this.panel4.Controls.Add(this.label6);
            this.panel4.Controls.Add(this.UninstallStartMenuCheckBox);
            this.panel4.Controls.Add(this.InternetStartMenuCheckBox);
            this.panel4.Controls.Add(this.radioButtonStartMenuCustom);
            this.panel4.Controls.Add(this.backButton3);
            this.panel4.Controls.Add(this.cancelButton4);
            this.panel4.Controls.Add(this.generateButton);
            this.panel4.Controls.Add(this.RemoveShortcutButton);
            this.panel4.Controls.Add(this.EditShortcutButton);
            this.panel4.Controls.Add(this.AddShortcutButton);
            this.panel4.Controls.Add(this.ShortcutList);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Location = new Point(0, 25);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(554, 367);
            this.panel4.TabIndex = 49;
            this.panel4.Visible = false;
            // 
            // radioButtonStartMenuDefaultName
            // 
            this.radioButtonStartMenuDefaultName.AutoSize = true;
            this.radioButtonStartMenuDefaultName.Checked = true;
            this.radioButtonStartMenuDefaultName.Location = new Point(20, 280);
            this.radioButtonStartMenuDefaultName.Name = "radioButtonStartMenuDefaultName";
            this.radioButtonStartMenuDefaultName.Size = new Size(255, 17);
            this.radioButtonStartMenuDefaultName.TabIndex = 57;
            this.radioButtonStartMenuDefaultName.TabStop = true;
            this.radioButtonStartMenuDefaultName.Text = "Default Start Menu location under Product Name";
            this.radioButtonStartMenuDefaultName.UseVisualStyleBackColor = true;
            this.radioButtonStartMenuDefaultName.CheckedChanged += new EventHandler(this.radioButtonStartMenuDefaultName_CheckedChanged);
            // 
            // radioButtonStartMenuDefaultPublisher
            // 
            this.radioButtonStartMenuDefaultPublisher.AutoSize = true;
            this.radioButtonStartMenuDefaultPublisher.Location = new Point(20, 300);
            this.radioButtonStartMenuDefaultPublisher.Name = "radioButtonStartMenuDefaultPublisher";
            this.radioButtonStartMenuDefaultPublisher.Size = new Size(337, 17);
            this.radioButtonStartMenuDefaultPublisher.TabIndex = 56;
            this.radioButtonStartMenuDefaultPublisher.TabStop = true;
            this.radioButtonStartMenuDefaultPublisher.Text = "Default Start Menu location under ProductPublisher\\ProductName";
            this.radioButtonStartMenuDefaultPublisher.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.FinishPageComboBox2);
            this.groupBox6.Controls.Add(this.FinishLaunchCheckBox2);
            this.groupBox6.Location = new Point(18, 200);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new Size(523, 54);
            this.groupBox6.TabIndex = 55;
            this.groupBox6.TabStop = false;
            // 
            // FinishLaunchCheckBox2
            // 
            this.FinishLaunchCheckBox2.AutoSize = true;
            this.FinishLaunchCheckBox2.Location = new Point(6, 10);
            this.FinishLaunchCheckBox2.Name = "FinishLaunchCheckBox2";
            this.FinishLaunchCheckBox2.Size = new Size(197, 17);
            this.FinishLaunchCheckBox2.TabIndex = 2;
            this.FinishLaunchCheckBox2.Text = "Launch file checkbox on finish page";
            this.FinishLaunchCheckBox2.UseVisualStyleBackColor = true;
            this.FinishLaunchCheckBox2.CheckedChanged += new EventHandler(this.FinishLaunchCheckBox2_CheckedChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.FinishPageComboBox1);
            this.groupBox5.Controls.Add(this.FinishLaunchCheckBox1);
            this.groupBox5.Location = new Point(18, 145);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(523, 55);
            this.groupBox5.TabIndex = 54;
            this.groupBox5.TabStop = false;
            // 
            // FinishLaunchCheckBox1
            // 
            this.FinishLaunchCheckBox1.AutoSize = true;
            this.FinishLaunchCheckBox1.Location = new Point(6, 10);
            this.FinishLaunchCheckBox1.Name = "FinishLaunchCheckBox1";
            this.FinishLaunchCheckBox1.Size = new Size(197, 17);
            this.FinishLaunchCheckBox1.TabIndex = 0;
            this.FinishLaunchCheckBox1.Text = "Launch file checkbox on finish page";
            this.FinishLaunchCheckBox1.UseVisualStyleBackColor = true;
            this.FinishLaunchCheckBox1.CheckedChanged += new EventHandler(this.FinishLaunchCheckBox1_CheckedChanged);
            // 
            // label6
            // 
            this.label6.BorderStyle = BorderStyle.Fixed3D;
            this.label6.Location = new Point(0, 325);
            this.label6.Name = "label6";
            this.label6.Size = new Size(570, 2);
            this.label6.TabIndex = 53;
            // 
            // UninstallStartMenuCheckBox
            // 
            this.UninstallStartMenuCheckBox.AutoSize = true;
            this.UninstallStartMenuCheckBox.Checked = true;
            this.UninstallStartMenuCheckBox.CheckState = CheckState.Checked;
            this.UninstallStartMenuCheckBox.Location = new Point(276, 260);
            this.UninstallStartMenuCheckBox.Name = "UninstallStartMenuCheckBox";
            this.UninstallStartMenuCheckBox.Size = new Size(269, 17);
            this.UninstallStartMenuCheckBox.TabIndex = 52;
            this.UninstallStartMenuCheckBox.Text = "Create an Uninstall shortcut in the Start Menu folder";
            this.UninstallStartMenuCheckBox.UseVisualStyleBackColor = true;
            this.UninstallStartMenuCheckBox.CheckedChanged += new EventHandler(this.UninstallStartMenuCheckBox_CheckedChanged);
            // 
            // InternetStartMenuCheckBox
            // 
            this.InternetStartMenuCheckBox.AutoSize = true;
            this.InternetStartMenuCheckBox.Checked = true;
            this.InternetStartMenuCheckBox.CheckState = CheckState.Checked;
            this.InternetStartMenuCheckBox.Enabled = false;
            this.InternetStartMenuCheckBox.Location = new Point(276, 280);
            this.InternetStartMenuCheckBox.Name = "InternetStartMenuCheckBox";
            this.InternetStartMenuCheckBox.Size = new Size(265, 17);
            this.InternetStartMenuCheckBox.TabIndex = 51;
            this.InternetStartMenuCheckBox.Text = "Create an Internet shortcut in the Start Menu folder";
            this.InternetStartMenuCheckBox.UseVisualStyleBackColor = true;
            this.InternetStartMenuCheckBox.CheckedChanged += new EventHandler(this.InternetStartMenuCheckBox_CheckedChanged);
            // 
            // radioButtonStartMenuCustom
            // 
            this.radioButtonStartMenuCustom.AutoSize = true;
            this.radioButtonStartMenuCustom.Location = new Point(20, 260);
            this.radioButtonStartMenuCustom.Name = "radioButtonStartMenuCustom";
            this.radioButtonStartMenuCustom.Size = new Size(237, 17);
            this.radioButtonStartMenuCustom.TabIndex = 50;
            this.radioButtonStartMenuCustom.Text = "Allow user to change Start Menu folder name";
            this.radioButtonStartMenuCustom.UseVisualStyleBackColor = true;
            this.radioButtonStartMenuCustom.CheckedChanged += new EventHandler(this.radioButtonStartMenuCustom_CheckedChanged);
            // 
            // backButton3
            // 
            this.backButton3.Location = new Point(310, 335);
            this.backButton3.Name = "backButton3";
            this.backButton3.Size = new Size(75, 23);
            this.backButton3.TabIndex = 49;
            this.backButton3.Text = "<< Back";
            this.backButton3.UseVisualStyleBackColor = true;
            this.backButton3.Click += new EventHandler(this.backButton3_Click);
            // 
            // cancelButton4
            // 
            this.cancelButton4.Location = new Point(470, 335);
            this.cancelButton4.Name = "cancelButton4";
            this.cancelButton4.Size = new Size(75, 23);
            this.cancelButton4.TabIndex = 48;
            this.cancelButton4.Text = "Close";
            this.cancelButton4.UseVisualStyleBackColor = true;
            this.cancelButton4.Click += new EventHandler(this.cancelButton4_Click);
            // 
            // generateButton
            // 
            this.generateButton.Location = new Point(385, 335);
            this.generateButton.Name = "generateButton";
            this.generateButton.Size = new Size(75, 23);
            this.generateButton.TabIndex = 47;
            this.generateButton.Text = "Generate";
            this.generateButton.UseVisualStyleBackColor = true;
            this.generateButton.Click += new EventHandler(this.generateButton_Click);
            // 
            // RemoveShortcutButton
            // 
            this.RemoveShortcutButton.Enabled = false;
            this.RemoveShortcutButton.Location = new Point(467, 65);
            this.RemoveShortcutButton.Name = "RemoveShortcutButton";
            this.RemoveShortcutButton.Size = new Size(75, 23);
            this.RemoveShortcutButton.TabIndex = 3;
            this.RemoveShortcutButton.Text = "Remove";
            this.RemoveShortcutButton.UseVisualStyleBackColor = true;
            this.RemoveShortcutButton.Click += new EventHandler(this.RemoveShortcutButton_Click);
            // 
            // EditShortcutButton
            // 
            this.EditShortcutButton.Enabled = false;
            this.EditShortcutButton.Location = new Point(467, 39);
            this.EditShortcutButton.Name = "EditShortcutButton";
            this.EditShortcutButton.Size = new Size(75, 23);
            this.EditShortcutButton.TabIndex = 2;
            this.EditShortcutButton.Text = "Edit";
            this.EditShortcutButton.UseVisualStyleBackColor = true;
            this.EditShortcutButton.Click += new EventHandler(this.EditShortcutButton_Click);
            // 
            // AddShortcutButton
            // 
            this.AddShortcutButton.Location = new Point(467, 12);
            this.AddShortcutButton.Name = "AddShortcutButton";
            this.AddShortcutButton.Size = new Size(75, 23);
            this.AddShortcutButton.TabIndex = 1;
            this.AddShortcutButton.Text = "Add";
            this.AddShortcutButton.UseVisualStyleBackColor = true;
            this.AddShortcutButton.Click += new EventHandler(this.AddShortcutButton_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox4);
            this.panel2.Controls.Add(this.installerNameTextBox);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.divider1);
            this.panel2.Controls.Add(this.backButton);
            this.panel2.Controls.Add(this.cancelButton2);
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Controls.Add(this.nextButton2);
            this.panel2.Controls.Add(this.InstallerLocationBrowseButton);
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Controls.Add(this.installerLocationTextBox);
            this.panel2.Controls.Add(this.installerLocationLabel);
            this.panel2.Controls.Add(this.groupBox7);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 25);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(554, 367);
            this.panel2.TabIndex = 42;
            this.panel2.Visible = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.CustomDisplayIconBrowseButton);
            this.groupBox4.Controls.Add(this.CustomDisplayIconCheckBox);
            this.groupBox4.Controls.Add(this.CustomDisplayIconTextBox);
            this.groupBox4.Location = new Point(16, 4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(525, 65);
            this.groupBox4.TabIndex = 37;
            this.groupBox4.TabStop = false;
            // 
            // CustomDisplayIconBrowseButton
            // 
            this.CustomDisplayIconBrowseButton.Enabled = false;
            this.CustomDisplayIconBrowseButton.Location = new Point(437, 34);
            this.CustomDisplayIconBrowseButton.Name = "CustomDisplayIconBrowseButton";
            this.CustomDisplayIconBrowseButton.Size = new Size(84, 23);
            this.CustomDisplayIconBrowseButton.TabIndex = 25;
            this.CustomDisplayIconBrowseButton.Text = "Browse";
            this.CustomDisplayIconBrowseButton.UseVisualStyleBackColor = true;
            this.CustomDisplayIconBrowseButton.Click += new EventHandler(this.CustomDisplayIconBrowseButton_Click);
            // 
            // CustomDisplayIconCheckBox
            // 
            this.CustomDisplayIconCheckBox.AutoSize = true;
            this.CustomDisplayIconCheckBox.Location = new Point(6, 15);
            this.CustomDisplayIconCheckBox.Name = "CustomDisplayIconCheckBox";
            this.CustomDisplayIconCheckBox.Size = new Size(144, 17);
            this.CustomDisplayIconCheckBox.TabIndex = 23;
            this.CustomDisplayIconCheckBox.Text = "Use custom product icon";
            this.CustomDisplayIconCheckBox.UseVisualStyleBackColor = true;
            this.CustomDisplayIconCheckBox.CheckedChanged += new EventHandler(this.CustomDisplayIconCheckBox_CheckedChanged);
            // 
            // CustomDisplayIconTextBox
            // 
            this.CustomDisplayIconTextBox.Enabled = false;
            this.CustomDisplayIconTextBox.Location = new Point(6, 36);
            this.CustomDisplayIconTextBox.Name = "CustomDisplayIconTextBox";
            this.CustomDisplayIconTextBox.Size = new Size(428, 20);
            this.CustomDisplayIconTextBox.TabIndex = 24;
            // 
            // installerNameTextBox
            // 
            this.installerNameTextBox.Location = new Point(93, 267);
            this.installerNameTextBox.Name = "installerNameTextBox";
            this.installerNameTextBox.Size = new Size(442, 20);
            this.installerNameTextBox.TabIndex = 48;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(15, 270);
            this.label9.Name = "label9";
            this.label9.Size = new Size(77, 13);
            this.label9.TabIndex = 47;
            this.label9.Text = "Installer Name:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(6, 14);
            this.label8.Name = "label8";
            this.label8.Size = new Size(76, 13);
            this.label8.TabIndex = 44;
            this.label8.Text = "Main directory:";
            // 
            // divider1
            // 
            this.divider1.BorderStyle = BorderStyle.Fixed3D;
            this.divider1.Location = new Point(0, 325);
            this.divider1.Name = "divider1";
            this.divider1.Size = new Size(570, 2);
            this.divider1.TabIndex = 43;
            // 
            // backButton
            // 
            this.backButton.Location = new Point(310, 335);
            this.backButton.Name = "backButton";
            this.backButton.Size = new Size(75, 23);
            this.backButton.TabIndex = 42;
            this.backButton.Text = "<< Back";
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new EventHandler(this.backButton_Click);
            // 
            // cancelButton2
            // 
            this.cancelButton2.Location = new Point(470, 335);
            this.cancelButton2.Name = "cancelButton2";
            this.cancelButton2.Size = new Size(75, 23);
            this.cancelButton2.TabIndex = 41;
            this.cancelButton2.Text = "Close";
            this.cancelButton2.UseVisualStyleBackColor = true;
            this.cancelButton2.Click += new EventHandler(this.cancelButton2_Click);
            // 
            // nextButton2
            // 
            this.nextButton2.Enabled = false;
            this.nextButton2.Location = new Point(385, 335);
            this.nextButton2.Name = "nextButton2";
            this.nextButton2.Size = new Size(75, 23);
            this.nextButton2.TabIndex = 2;
            this.nextButton2.Text = "Next >>";
            this.nextButton2.UseVisualStyleBackColor = true;
            this.nextButton2.Click += new EventHandler(this.nextButton2_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.deleteScriptCheckBox);
            this.panel3.Controls.Add(this.label11);
            this.panel3.Controls.Add(this.backButton2);
            this.panel3.Controls.Add(this.cancelButton3);
            this.panel3.Controls.Add(this.nextButton1);
            this.panel3.Controls.Add(this.deselectButton);
            this.panel3.Controls.Add(this.selectAllButton);
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Controls.Add(this.checkedListBox1);
            this.panel3.Controls.Add(this.label10);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(0, 25);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(554, 367);
            this.panel3.TabIndex = 43;
            this.panel3.Visible = false;
            // 
            // deleteScriptCheckBox
            // 
            this.deleteScriptCheckBox.AutoSize = true;
            this.deleteScriptCheckBox.Location = new Point(22, 293);
            this.deleteScriptCheckBox.Name = "deleteScriptCheckBox";
            this.deleteScriptCheckBox.Size = new Size(286, 17);
            this.deleteScriptCheckBox.TabIndex = 48;
            this.deleteScriptCheckBox.Text = "Do not delete \".nsi\" script file after installer is generated";
            this.deleteScriptCheckBox.UseVisualStyleBackColor = true;
            this.deleteScriptCheckBox.CheckedChanged += new EventHandler(this.deleteScriptCheckBox_CheckedChanged);
            // 
            // label11
            // 
            this.label11.BorderStyle = BorderStyle.Fixed3D;
            this.label11.Location = new Point(0, 325);
            this.label11.Name = "label11";
            this.label11.Size = new Size(570, 2);
            this.label11.TabIndex = 47;
            // 
            // backButton2
            // 
            this.backButton2.Location = new Point(310, 335);
            this.backButton2.Name = "backButton2";
            this.backButton2.Size = new Size(75, 23);
            this.backButton2.TabIndex = 46;
            this.backButton2.Text = "<< Back";
            this.backButton2.UseVisualStyleBackColor = true;
            this.backButton2.Click += new EventHandler(this.backButton2_Click);
            // 
            // cancelButton3
            // 
            this.cancelButton3.Location = new Point(470, 335);
            this.cancelButton3.Name = "cancelButton3";
            this.cancelButton3.Size = new Size(75, 23);
            this.cancelButton3.TabIndex = 45;
            this.cancelButton3.Text = "Close";
            this.cancelButton3.UseVisualStyleBackColor = true;
            this.cancelButton3.Click += new EventHandler(this.cancelButton3_Click);
            // 
            // nextButton1
            // 
            this.nextButton1.Location = new Point(385, 335);
            this.nextButton1.Name = "nextButton1";
            this.nextButton1.Size = new Size(75, 23);
            this.nextButton1.TabIndex = 44;
            this.nextButton1.Text = "Next >>";
            this.nextButton1.UseVisualStyleBackColor = true;
            this.nextButton1.Click += new EventHandler(this.nextButton1_Click);
            // 
            // deselectButton
            // 
            this.deselectButton.Location = new Point(452, 65);
            this.deselectButton.Name = "deselectButton";
            this.deselectButton.Size = new Size(94, 23);
            this.deselectButton.TabIndex = 3;
            this.deselectButton.Text = "Un-Check All";
            this.deselectButton.UseVisualStyleBackColor = true;
            this.deselectButton.Click += new EventHandler(this.deselectButton_Click);
            // 
            // selectAllButton
            // 
            this.selectAllButton.Location = new Point(452, 36);
            this.selectAllButton.Name = "selectAllButton";
            this.selectAllButton.Size = new Size(94, 23);
            this.selectAllButton.TabIndex = 2;
            this.selectAllButton.Text = "Select All";
            this.selectAllButton.UseVisualStyleBackColor = true;
            this.selectAllButton.Click += new EventHandler(this.selectAllButton_Click);
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Items.AddRange(new object[] {
            "Afrikaans",
            "Albanian",
            "Arabic",
            "Armenian",
            "Asturian",
            "Basque",
            "Belarusian",
            "Bosnian",
            "Breton",
            "Bulgarian",
            "Catalan",
            "Corsican",
            "Croatian",
            "Czech",
            "Danish",
            "Dutch",
            "English",
            "Esperanto",
            "Estonian",
            "Farsi",
            "Finnish",
            "French",
            "Galician",
            "Georgian",
            "German",
            "Greek",
            "Hebrew",
            "Hungarian",
            "Icelandic",
            "Indonesian",
            "Irish",
            "Italian",
            "Japanese",
            "Korean",
            "Kurdish",
            "Latvian",
            "Lithuanian",
            "Luxembourgish",
            "Macedonian",
            "Malay",
            "Mongolian",
            "New Norwegian (Nynorsk)",
            "Norwegian",
            "Pashto",
            "Polish",
            "Portuguese",
            "Portuguese (Brazilian)",
            "Romanian",
            "Russian",
            "Scots Gaelic",
            "Serbian",
            "Serbian (Latin)",
            "Simple Chinese",
            "Slovak",
            "Slovenian",
            "Spanish",
            "Spanish International",
            "Swedish",
            "Tatar",
            "Thai",
            "Traditional Chinese",
            "Turkish",
            "Ukrainian",
            "Uzbek",
            "Vietnamese",
            "Welsh"});
            this.checkedListBox1.Location = new Point(22, 36);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new Size(424, 154);
            this.checkedListBox1.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(12, 16);
            this.label10.Name = "label10";
            this.label10.Size = new Size(285, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Please select the languages this installer will be available in";
            // 
            // MainDirectoryUserCheckbox
            // 
            this.MainDirectoryUserCheckbox.AutoSize = true;
            this.MainDirectoryUserCheckbox.Location = new Point(9, 38);
            this.MainDirectoryUserCheckbox.Name = "MainDirectoryUserCheckbox";
            this.MainDirectoryUserCheckbox.Size = new Size(157, 17);
            this.MainDirectoryUserCheckbox.TabIndex = 49;
            this.MainDirectoryUserCheckbox.Text = "User defined Main Directory";
            this.MainDirectoryUserCheckbox.UseVisualStyleBackColor = true;
            this.MainDirectoryUserCheckbox.CheckedChanged += new EventHandler(this.MainDirectoryUserCheckbox_CheckedChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label8);
            this.groupBox7.Controls.Add(this.MainDirectoryUserCheckbox);
            this.groupBox7.Controls.Add(this.comboBoxInstalDir);
            this.groupBox7.Location = new Point(16, 194);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new Size(525, 65);
            this.groupBox7.TabIndex = 38;
            this.groupBox7.TabStop = false;
            // 
            // FinishPageComboBox2
            // 
            this.FinishPageComboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FinishPageComboBox2.Enabled = false;
            this.FinishPageComboBox2.FormattingEnabled = true;
            this.FinishPageComboBox2.Location = new Point(7, 27);
            this.FinishPageComboBox2.Name = "FinishPageComboBox2";
            this.FinishPageComboBox2.Size = new Size(508, 21);
            this.FinishPageComboBox2.TabIndex = 3;
            this.FinishPageComboBox2.SelectedIndexChanged += new EventHandler(this.FinishPageComboBox2_SelectedIndexChanged);
            // 
            // FinishPageComboBox1
            // 
            this.FinishPageComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FinishPageComboBox1.Enabled = false;
            this.FinishPageComboBox1.FormattingEnabled = true;
            this.FinishPageComboBox1.Location = new Point(7, 27);
            this.FinishPageComboBox1.Name = "FinishPageComboBox1";
            this.FinishPageComboBox1.Size = new Size(508, 21);
            this.FinishPageComboBox1.TabIndex = 1;
            this.FinishPageComboBox1.SelectedIndexChanged += new EventHandler(this.FinishPageComboBox1_SelectedIndexChanged);
            // 
            // ShortcutList
            // 
            this.ShortcutList.AllowDrop = true;
            this.ShortcutList.AllowItemDrag = true;
            this.ShortcutList.Columns.AddRange(new ColumnHeader[] {
            this.OriginalFileHeader,
            this.ShortcutHeader});
            this.ShortcutList.FullRowSelect = true;
            this.ShortcutList.Location = new Point(20, 12);
            this.ShortcutList.Name = "ShortcutList";
            this.ShortcutList.Size = new Size(441, 131);
            this.ShortcutList.TabIndex = 0;
            this.ShortcutList.UseCompatibleStateImageBehavior = false;
            this.ShortcutList.View = View.Details;
            // 
            // OriginalFileHeader
            // 
            this.OriginalFileHeader.Text = "File";
            this.OriginalFileHeader.Width = 210;
            // 
            // ShortcutHeader
            // 
            this.ShortcutHeader.Text = "Shortcut Destination";
            this.ShortcutHeader.Width = 227;
            // 
            // comboBoxInstalDir
            // 
            this.comboBoxInstalDir.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxInstalDir.FormattingEnabled = true;
            this.comboBoxInstalDir.Location = new Point(85, 11);
            this.comboBoxInstalDir.Name = "comboBoxInstalDir";
            this.comboBoxInstalDir.Size = new Size(434, 21);
            this.comboBoxInstalDir.TabIndex = 45;
            // 
            // listBox1
            // 
            this.listBox1.AllowDrop = true;
            this.listBox1.AllowItemDrag = true;
            this.listBox1.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listBox1.Location = new Point(188, 31);
            this.listBox1.MultiSelect = false;
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(345, 175);
            this.listBox1.TabIndex = 46;
            this.listBox1.UseCompatibleStateImageBehavior = false;
            this.listBox1.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "File";
            this.columnHeader1.Width = 136;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Destination Directory";
            this.columnHeader2.Width = 138;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "If file exists";
            this.columnHeader3.Width = 66;
            // 
            // listBox2
            // 
            this.listBox2.AllowDrop = true;
            this.listBox2.AllowItemDrag = true;
            this.listBox2.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader4});
            this.listBox2.FullRowSelect = true;
            this.listBox2.HeaderStyle = ColumnHeaderStyle.None;
            this.listBox2.Location = new Point(20, 31);
            this.listBox2.MultiSelect = false;
            this.listBox2.Name = "listBox2";
            this.listBox2.Size = new Size(162, 173);
            this.listBox2.TabIndex = 45;
            this.listBox2.UseCompatibleStateImageBehavior = false;
            this.listBox2.View = View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "\"\"";
            this.columnHeader4.Width = 155;
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new Size(554, 392);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form2";
            this.Text = "Form2";
            this.Load += new EventHandler(this.Form2_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
