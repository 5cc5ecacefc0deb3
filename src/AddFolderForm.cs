/*
 * Adds all files under a chosen source folder, recursively, to one group of the installer being
 * built. The OK handler checks the destination text and the source path, then calls
 * ProcessDirectory with an empty relative path. Each level of the walk appends its folder name and
 * compares each file against every file in every group held in the shared Buffer. Files that do
 * not clash are recorded both in Form2's view and in the Buffer. Destinations that end up holding
 * content join the Buffer's destination list, and two flags gathered during the walk decide which
 * warnings appear before the form closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace InstallerMaker
{
    /// <summary>
    /// Dialog tied to one group index; it writes straight into the shared Buffer and Form2 and
    /// returns no result of its own.
    /// </summary>
    public class AddFolderForm : Form
    {
        /// <summary>
        /// Owning window: each added file goes into its view, and its Page1Check runs before this
        /// form closes.
        /// </summary>
        private Form2 form2;
        /// <summary>
        /// Shared project data: the groups and their files, the destination list and the last
        /// browsed folder.
        /// </summary>
        private Buffer buffer;
        /// <summary>
        /// Group that every file found in the folder tree is added to.
        /// </summary>
        private int currentindex;
        /// <summary>
        /// Set by ProcessDirectory when any file anywhere in the tree is skipped as a duplicate or
        /// a name collision. They stay set across the recursive calls and are read only by the OK
        /// handler, after the whole walk.
        /// </summary>
        private bool repeatMsg, collisionMsg;

        /// <summary>
        /// The controls must exist before InitializeCombobox fills them, and buffer must be
        /// assigned before it, so these steps must keep this order.
        /// </summary>
        public AddFolderForm(Form2 Form, Buffer b, int index)
        {
            form2 = Form;
            buffer = b;
            currentindex = index;

            InitializeComponent();
            InitializeCombobox();

            // Index 0 is "Always overwrite", the first entry the designer adds, so new files get
            // that policy unless the user picks another.
            IfFileExistsComboBox.SelectedIndex = 0;

            // Replaces the designer's DropDownList style so a destination not yet in the list can
            // be typed.
            DestinationComboBox.DropDownStyle = ComboBoxStyle.DropDown;

            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
        }

        /// <summary>
        /// Lists the Buffer's destinations in order and selects none, so the destination text
        /// starts empty until the user picks or types one.
        /// </summary>
        private void InitializeCombobox()
        {
            DestinationComboBox.Items.Clear();

            for (int a = 0; a < buffer.GetDestinationListLength(); a++)
            {
                DestinationComboBox.Items.Add(buffer.GetDestinationListElement(a));
            }
            DestinationComboBox.SelectedIndex = -1;
        }

        /// <summary>
        /// Typing stays possible only while the first destination is selected; any other index,
        /// including -1 for no selection, locks the box to listed entries.
        /// </summary>
        private void DestinationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DestinationComboBox.SelectedIndex == 0)
            {
                DestinationComboBox.DropDownStyle = ComboBoxStyle.DropDown;
            }
            else
            {
                DestinationComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }

        /// <summary>
        /// Walks targetDirectory depth first. folder is the relative path built so far and is "" at
        /// the top call. Returns false only for a folder with neither files nor subfolders, so a
        /// caller learns whether a child is an empty leaf.
        /// </summary>
        public bool ProcessDirectory(string targetDirectory, string folder)
        {
            // Process the list of files found in the directory.
            string[] fileEntries = Directory.GetFiles(targetDirectory);

            //this folder
            folder = folder + "\\" + Path.GetFileName(targetDirectory);

            // Example: destination "$INSTDIR" and source "C:\src\App" give folder "\App" and
            // fileLocation "$INSTDIR\App". Its subfolder "bin" then gets "$INSTDIR\App\bin".
            bool noFilesInThisFolder = false;
            if (fileEntries.Length < 1)
            {
                noFilesInThisFolder = true;
            }

            //location of the file
            string fileLocation = DestinationComboBox.Text + folder;

            //see if destination already has a file that references it
            bool alreadyInDestinationList = buffer.SearchDestinationListElement(fileLocation);
            bool duplicateFile = false;
            bool installerCollision = false;
            int copyGroupIndex = 0, copyFileIndex = 0;
            bool isAddinFile = false;

            // Each file is checked against every file of every group, and the scan stops at the
            // first match of either kind.
            foreach (string fileName in fileEntries)
            {
                duplicateFile = false;
                installerCollision = false;

                for (copyGroupIndex = 0; copyGroupIndex < buffer.GetGroupListLength(); copyGroupIndex++)
                {
                    for (copyFileIndex = 0; copyFileIndex < buffer.GetFileListLength(copyGroupIndex); copyFileIndex++)
                    {
                        // Duplicate: the same source path already sits under this exact
                        // destination folder (case-sensitive compare).
                        if (buffer.GetFileListElement(copyGroupIndex, copyFileIndex) == fileName && buffer.GetFileFolderElement(copyGroupIndex, copyFileIndex) == fileLocation)
                        {
                            duplicateFile = true;
                            repeatMsg = true;
                            break;
                        }
                        else if ((buffer.GetFileFolderElement(copyGroupIndex, copyFileIndex) + Path.GetFileName(buffer.GetFileListElement(copyGroupIndex, copyFileIndex))).ToLower() == (fileLocation + Path.GetFileName(fileName)).ToLower())
                        {
                            // Collision: another entry's folder plus file name equals ours once
                            // lower-cased, so both would install to the same name.
                            installerCollision = true;
                            collisionMsg = true;
                            break;
                        }
                    }

                    // Leaves the group loop once the inner loop has found a match.
                    if (duplicateFile || installerCollision)
                    {
                        break;
                    }
                }

                if (!duplicateFile && !installerCollision)
                {
                    // Add-in test: the last four characters of the path contain "xla", as in
                    // "Tool.xla" or "Tool.xlam". The length guard keeps Substring from failing on
                    // strings shorter than four characters.
                    if (fileName.Length > 3 && fileName.Substring(fileName.Length - 4).ToLower().Contains("xla"))
                    {
                        isAddinFile = true;
                    }

                    // The view and the Buffer get the same entry. The add-in checkbox applies only
                    // to add-in files; every other file is stored with the flag false.
                    form2.AddFile(currentindex, fileName, fileLocation, IfFileExistsComboBox.Text.ToString());
                    if (isAddinFile)
                    {
                        buffer.AddFileListElement(currentindex, fileName, fileLocation, IfFileExistsComboBox.Text.ToString(), AddinCheckbox.Checked);
                    }
                    else
                    {
                        buffer.AddFileListElement(currentindex, fileName, fileLocation, IfFileExistsComboBox.Text.ToString(), false);
                    }
                }

                isAddinFile = false;//reset addin finding

            }
            // Subfolders are handled after this folder's files, each with this level's relative
            // path, so their destinations nest under fileLocation.
            string[] subdirectoryEntries = Directory.GetDirectories(targetDirectory);
            bool noSubDirs = false;//flagged true if there are no sub directories

            if (subdirectoryEntries.Length < 1)
            {
                noSubDirs = true;
            }

            // Recurse into subdirectories of this directory.
            bool lowerDirHasFiles = false;
            foreach (string subdirectory in subdirectoryEntries)
            {
                // With |= the recursive call is always evaluated, so every subfolder is processed
                // even after an earlier one has reported content.
                lowerDirHasFiles |= ProcessDirectory(subdirectory, folder);
            }

            //if destination folder is not already in DestinationListBox
            if (alreadyInDestinationList == false && lowerDirHasFiles == true)
            {
                // A folder joins the destination list when it is not listed yet and either a
                // subfolder returned true or it holds files itself; alreadyInDestinationList was
                // read before the recursion. Example: folder A whose only subfolder B is empty. B
                // returns false and A holds no files, so A is not added, yet A returns true
                // because it has a subfolder.
                buffer.AddDestinationListElement(fileLocation);
            }
            else if (alreadyInDestinationList == false && noFilesInThisFolder == false)
            {
                //file location added regardles since it has files in it
                buffer.AddDestinationListElement(fileLocation);
            }

            if (noSubDirs == true && noFilesInThisFolder == true)
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        #region Buttons
        /// <summary>
        /// The picker opens at the folder last saved in the Buffer, if there is one. A confirmed
        /// choice is saved back and shown in the source box.
        /// </summary>
        private void BrowseFolderButton_Click(object sender, EventArgs e)
        {
           FolderBrowserDialog a = new FolderBrowserDialog();

            if (!string.IsNullOrEmpty(buffer.GetFolderSave()))
            {
                //folder reference saved
                a.RootFolder = Environment.SpecialFolder.Desktop;
                a.SelectedPath = buffer.GetFolderSave(); //assign saved path
            }


            if (a.ShowDialog() == DialogResult.OK)
            {
                buffer.SetFolderSave(a.SelectedPath);

                textBox.Text = a.SelectedPath;
            }
        }

        private void AddFolderCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void AddFolderOK_Click(object sender, EventArgs e)
        {
            // Checks run in order: destination text, then that the source folder exists. Either
            // failure keeps the form open.
            if (string.IsNullOrWhiteSpace(DestinationComboBox.Text.ToString())) //No destination directory given
            {
                MessageBox.Show("Destination directory cannot be empty.", "Error", MessageBoxButtons.OK);
            }
            else
            {
                if (Directory.Exists(textBox.Text.ToString()))
                {
                    // The empty relative path makes the chosen folder's own name the first segment
                    // under the destination. The return value is not used here.
                    ProcessDirectory(textBox.Text.ToString(), "");
                    // Both warnings can appear after one walk; files that did not clash have
                    // already been added either way.
                    if (repeatMsg)
                    {
                        MessageBox.Show("At least one file from this folder is already listed in one of the groups under the same location. This file, and any other duplicates, were not added.", "Confirm", MessageBoxButtons.OK);
                    }
                    if (collisionMsg)
                    {
                        MessageBox.Show("At least one file from this folder has a file name with the same installer location as another that is already listed in one of the groups. This file, and any other files with such collisions, were not added.", "Confirm", MessageBoxButtons.OK);
                    }

                    // The owner's Page1Check runs once, after every file from the tree is in the
                    // Buffer.
                    form2.Page1Check();
                    Close();
                }
                else
                {
                    MessageBox.Show("Folder path must lead to a valid folder.", "Error", MessageBoxButtons.OK);
                }
            }
        }
        #endregion

        #region  WindowsFormsApplication3.Designer.cs
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the component container, if one exists, before the base form disposes its
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region AddFolderForm.Designer.cs
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.DestinationComboBox = new ComboBox();
            this.IfFileExistsComboBox = new ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox = new System.Windows.Forms.TextBox();
            this.BrowseFolderButton = new System.Windows.Forms.Button();
            this.AddFolderCancel = new System.Windows.Forms.Button();
            this.AddFolderOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.AddinCheckbox = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            //panel2
            //
            this.panel2.Location = new System.Drawing.Point(853, 234);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(8, 8);
            this.panel2.TabIndex = 1;
            //
            //label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 100);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Destination directory:";
            //
            //label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(54, 126);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "If file exists:";
            //
            //DestinationComboBox
            //
            this.DestinationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DestinationComboBox.FormattingEnabled = true;
            this.DestinationComboBox.Location = new System.Drawing.Point(121, 96);
            this.DestinationComboBox.Name = "DestinationComboBox";
            this.DestinationComboBox.Size = new System.Drawing.Size(402, 21);
            this.DestinationComboBox.TabIndex = 4;
            //
            //IfFileExistsComboBox
            //
            this.IfFileExistsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IfFileExistsComboBox.FormattingEnabled = true;
            this.IfFileExistsComboBox.Items.AddRange(new object[] {
            "Always overwrite",
            "Never overwrite",
            "Overwrite if newer",
            "Try to overwrite",
            "Overwrite if different"});
            this.IfFileExistsComboBox.Location = new System.Drawing.Point(121, 123);
            this.IfFileExistsComboBox.Name = "IfFileExistsComboBox";
            this.IfFileExistsComboBox.Size = new System.Drawing.Size(166, 21);
            this.IfFileExistsComboBox.TabIndex = 5;
            //
            //label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Source folder:";
            //
            //textBox
            //
            this.textBox.Location = new System.Drawing.Point(6, 31);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(499, 20);
            this.textBox.TabIndex = 7;
            //
            //BrowseFolderButton
            //
            this.BrowseFolderButton.Location = new System.Drawing.Point(430, 55);
            this.BrowseFolderButton.Name = "BrowseFolderButton";
            this.BrowseFolderButton.Size = new System.Drawing.Size(75, 23);
            this.BrowseFolderButton.TabIndex = 8;
            this.BrowseFolderButton.Text = "Browse";
            this.BrowseFolderButton.UseVisualStyleBackColor = true;
            this.BrowseFolderButton.Click += new System.EventHandler(this.BrowseFolderButton_Click);
            //
            //AddFolderCancel
            //
            this.AddFolderCancel.Location = new System.Drawing.Point(448, 161);
            this.AddFolderCancel.Name = "AddFolderCancel";
            this.AddFolderCancel.Size = new System.Drawing.Size(75, 23);
            this.AddFolderCancel.TabIndex = 9;
            this.AddFolderCancel.Text = "Cancel";
            this.AddFolderCancel.UseVisualStyleBackColor = true;
            this.AddFolderCancel.Click += new System.EventHandler(this.AddFolderCancel_Click);
            //
            //AddFolderOK
            //
            this.AddFolderOK.Location = new System.Drawing.Point(12, 161);
            this.AddFolderOK.Name = "AddFolderOK";
            this.AddFolderOK.Size = new System.Drawing.Size(75, 23);
            this.AddFolderOK.TabIndex = 10;
            this.AddFolderOK.Text = "OK";
            this.AddFolderOK.UseVisualStyleBackColor = true;
            this.AddFolderOK.Click += new System.EventHandler(this.AddFolderOK_Click);
            //
            //groupBox1
            //
            this.groupBox1.Controls.Add(this.textBox);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.BrowseFolderButton);
            this.groupBox1.Location = new System.Drawing.Point(12, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(511, 84);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            //
            //AddinCheckbox
            //
            this.AddinCheckbox.AutoSize = true;
            this.AddinCheckbox.Checked = true;
            this.AddinCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AddinCheckbox.Location = new System.Drawing.Point(121, 161);
            this.AddinCheckbox.Name = "AddinCheckbox";
            this.AddinCheckbox.Size = new System.Drawing.Size(213, 17);
            this.AddinCheckbox.TabIndex = 13;
            this.AddinCheckbox.Text = "Register Excel Addins if any are present";
            this.AddinCheckbox.UseVisualStyleBackColor = true;
            //
            //AddFolderForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(535, 195);
            this.Controls.Add(this.AddinCheckbox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.AddFolderOK);
            this.Controls.Add(this.AddFolderCancel);
            this.Controls.Add(this.IfFileExistsComboBox);
            this.Controls.Add(this.DestinationComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel2);
            this.Name = "AddFolderForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add Folder";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Destination text that is prefixed to every relative folder path in ProcessDirectory.
        /// </summary>
        private ComboBox DestinationComboBox;
        /// <summary>
        /// Overwrite policy text copied into each new file entry.
        /// </summary>
        private ComboBox IfFileExistsComboBox;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Source folder path, typed by the user or filled in by the browse dialog.
        /// </summary>
        private System.Windows.Forms.TextBox textBox;
        private System.Windows.Forms.Button BrowseFolderButton;
        private System.Windows.Forms.Button AddFolderCancel;
        private System.Windows.Forms.Button AddFolderOK;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Checked by default; its state is stored only for add-in files.
        /// </summary>
        private System.Windows.Forms.CheckBox AddinCheckbox;
    }
}
