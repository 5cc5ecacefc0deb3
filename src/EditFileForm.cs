/*
 * Edits one file entry, identified by group and file index, in the installer project held by the
 * shared Buffer. The constructor loads the entry's source path, destination and overwrite policy.
 * It then derives the add-in checkbox state from the file name and the stored registration flag.
 * On OK the new values are checked against every file in every group for an exact repeat or a
 * clash of destination and name, then written to Form2's view and to the Buffer. If the
 * destination changed, OldDestinationDeletion prunes the old destination and its unused parents
 * from the destination list, stopping at any NoDeleteList entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace InstallerMaker
{
    /// <summary>
    /// Dialog for one existing entry; like the add-folder dialog, it writes straight into Form2 and
    /// the Buffer.
    /// </summary>
    public class EditFileForm : Form
    {
        private Form2 form2;
        private Buffer buffer;
        /// <summary>
        /// Position of the entry being edited. The OK scan ignores destination clashes with this
        /// position and uses it for the add-in exemption.
        /// </summary>
        private int currentgroupindex, fileindex;
        /// <summary>
        /// Destination at open time; comparing it with the final text decides whether pruning runs.
        /// </summary>
        private string oldDestination;

        /// <summary>
        /// Starts as the Buffer's stored add-in flag but is forced true when the opening file is
        /// not an add-in. Switching the path to an add-in later then shows the checkbox already
        /// ticked.
        /// </summary>
        private bool origAddinInstallFlag;
        /// <summary>
        /// True when the opening path is longer than three characters and its last four lack "xla".
        /// It blocks the flag-only exemption in the OK handler.
        /// </summary>
        private bool nonAddinfile;

        //closed list of directories used for folder deletion
        private string[] NoDeleteList = {
            @"$APPDATA\${PRODUCT_NAME}",
            @"$APPDATA\${PRODUCT_PUBLISHER}\${PRODUCT_NAME}",
            @"$DOCUMENTS\${PRODUCT_NAME}",
            @"$DOCUMENTS\${PRODUCT_PUBLISHER}\${PRODUCT_NAME}",
            @"${MYDOCUMENTS}\${PRODUCT_NAME}",
            @"${MYDOCUMENTS}\${PRODUCT_PUBLISHER}\${PRODUCT_NAME}",
            @"$FAVORITES\${PRODUCT_NAME}",
            @"$FAVORITES\${PRODUCT_PUBLISHER}\${PRODUCT_NAME}",
            @"$INSTDIR",
            @"$MUSIC\${PRODUCT_NAME}",
            @"$MUSIC\${PRODUCT_PUBLISHER}\${PRODUCT_NAME}",
            @"$PICTURES\${PRODUCT_NAME}",
            @"$PICTURES\${PRODUCT_PUBLISHER}\${PRODUCT_NAME}",
            @"$PROFILE\${PRODUCT_NAME}",
            @"$PROFILE\${PRODUCT_PUBLISHER}\${PRODUCT_NAME}",
            @"$PROGRAMFILES\${PRODUCT_NAME}",
            @"$PROGRAMFILES\${PRODUCT_PUBLISHER}\${PRODUCT_NAME}",
            @"$RESOURCES\${PRODUCT_NAME}",
            @"$RESOURCES\${PRODUCT_PUBLISHER}\${PRODUCT_NAME}",
            @"$RESOURCES_LOCALIZED\${PRODUCT_NAME}",
            @"$RESOURCES_LOCALIZED\${PRODUCT_PUBLISHER}\${PRODUCT_NAME}",
            @"$SYSDIR\${PRODUCT_NAME}",
            @"$SYSDIR\${PRODUCT_PUBLISHER}\${PRODUCT_NAME}",
            @"$TEMPLATES\${PRODUCT_NAME}",
            @"$TEMPLATES\${PRODUCT_PUBLISHER}\${PRODUCT_NAME}",
            @"$VIDEOS\${PRODUCT_NAME}",
            @"$VIDEOS\${PRODUCT_PUBLISHER}\${PRODUCT_NAME}",
            @"$WINDIR\${PRODUCT_NAME}",
            @"$WINDIR\${PRODUCT_PUBLISHER}\${PRODUCT_NAME}",
            };

        /// <summary>
        /// The o-prefixed parameters carry the entry's current values. The controls must be created
        /// before InitializeCombobox runs and before any text is assigned.
        /// </summary>
        public EditFileForm(Form2 Form, Buffer b, int groupindex, int fileindex, string oFile, string oDestination, string oIfFileExists)
        {
            form2 = Form;
            buffer = b;
            currentgroupindex = groupindex;
            this.fileindex = fileindex;

            InitializeComponent();
            InitializeCombobox();
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;

            textBox.Text = oFile;
            DestinationComboBox.Text = oDestination;
            oldDestination = oDestination;
            IfFileExistsComboBox.Text = oIfFileExists;

            // The handler is attached only after the initial text is set, so it cannot run before
            // the add-in flags below are computed. It is then run once by hand at the end.
            textBox.TextChanged += TextBox_TextChanged;

            DestinationComboBox.DropDownStyle = ComboBoxStyle.DropDown;

            // The checkbox's final state comes from the TextChanged call at the end: the stored
            // flag for an add-in name, otherwise unchecked and hidden.
            origAddinInstallFlag = b.GetAddinInstallFlag(groupindex, fileindex);
            if (origAddinInstallFlag)
            {
                AddinCheckbox.Checked = true;
            }

            // Example: "C:\lib\data.dll" ends in ".dll", so nonAddinfile becomes true and
            // origAddinInstallFlag true. A path of three characters or fewer sets neither.
            if (textBox.Text.ToString().Length > 3 && !textBox.Text.ToString().Substring(textBox.Text.ToString().Length - 4).ToLower().Contains("xla"))
            {
                origAddinInstallFlag = true;
                nonAddinfile = true;
            }

            TextBox_TextChanged(this, new EventArgs());

        }

        /// <summary>
        /// Shows the checkbox only while the last four characters contain "xla", and restores
        /// origAddinInstallFlag each time that happens. Any other or shorter path hides and
        /// unchecks it, so a non-add-in is saved with the flag false.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (textBox.Text.ToString().Length > 3)
            {
                if (textBox.Text.ToString().Substring(textBox.Text.ToString().Length - 4).ToLower().Contains("xla"))
                {
                    AddinCheckbox.Checked = origAddinInstallFlag;
                    AddinCheckbox.Visible = true;
                }
                else
                {
                    AddinCheckbox.Checked = false;
                    AddinCheckbox.Visible = false;
                }
            }
            else
            {
                AddinCheckbox.Checked = false;
                AddinCheckbox.Visible = false;
            }
        }

        /// <summary>
        /// Lists the Buffer's destinations in order with none selected; the constructor then sets
        /// the text to the entry's own destination.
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
        /// including -1, locks the box to listed entries.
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

        #region Buttons
        //BROWSE FILE
        private void BrowseFileButton_Click(object sender, EventArgs e)
        {
            // Opens in the saved folder, or at the C drive root when none is saved. The chosen
            // file's directory is saved back, so the next browse in either dialog starts there.
            OpenFileDialog o = new OpenFileDialog();
            
            if (!string.IsNullOrEmpty(buffer.GetFolderSave()))
            {
                //folder reference saved
                o.InitialDirectory = buffer.GetFolderSave();
            }
            else
            {
                //default location is the root of the C drive
                o.InitialDirectory = "c:\\";
            }

            if (o.ShowDialog() == DialogResult.OK)
            {
                buffer.SetFolderSave(Path.GetDirectoryName(o.FileName));

                //file name data returned as string
                textBox.Text = o.FileName;
            }
        }
        
        //CANCEL
        private void EditFileCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Climbs from the old destination toward its root one folder at a time. A level is kept,
        /// and the climb stops, when any file in any group uses it or a folder beneath it, or when
        /// it equals a NoDeleteList entry. Otherwise it is removed from the destination list and
        /// its parent is checked next.
        /// </summary>
        private void OldDestinationDeletion()
        {
            string keepDestination = oldDestination;
            string keepDestinationSlashed = oldDestination + "\\";

            bool checkParent = false;
            bool destinationInUse = false;

            // Example: old "$INSTDIR\App\bin" with nothing under it is removed, then
            // "$INSTDIR\App" is checked. It is kept if a file lies in "$INSTDIR\App\docs"; if not,
            // it is removed too, and the climb ends at "$INSTDIR", a NoDeleteList entry.
            do
            {
                //search for other files listed under this destination directory
                for (int b = 0; b < buffer.GetGroupListLength(); b++)
                {
                    for (int a = 0; a < buffer.GetFileListLength(b); a++)
                    {
                        // The current level counts as used when a file's folder equals it or
                        // contains it followed by a backslash.
                        if (keepDestination == buffer.GetFileFolderElement(b, a) || buffer.GetFileFolderElement(b, a).Contains(keepDestinationSlashed))
                        {
                            destinationInUse = true;
                            break;
                        }
                    }

                    // destinationInUse is never reset, but the loop repeats only while it is still
                    // false.
                    if(destinationInUse)
                    {
                        checkParent = false;
                        break;
                    }
                }

                //if not, check to see if it's a main directory, and delete it if not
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

                    if(!protectedDestination)
                    {
                        buffer.RemoveDestinationListElement(keepDestination);

                        // The climb ends when no backslash remains after the first character. For
                        // example, "$INSTDIR" alone gives index -1.
                        int slashIndex = keepDestination.LastIndexOf(@"\");
                        if(slashIndex > 0)
                        {
                            keepDestination = keepDestination.Substring(0, slashIndex);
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

        //OK
        private void EditFileOK_Click(object sender, EventArgs e)
        {
            // Validation order: first the destination text, then that the source file exists, then
            // the duplicate scan.
            if (string.IsNullOrWhiteSpace(DestinationComboBox.Text.ToString())) //No destination directory given
            {
                MessageBox.Show("Destination directory cannot be empty.", "Error", MessageBoxButtons.OK);
            }
            else
            {
                if (System.IO.File.Exists(textBox.Text.ToString())) //Valid file, must check for duplicates
                {
                    // The breaks leave copyGroupIndex and copyFileIndex on the matching entry; the
                    // add-in exemption and the clash message both read them.
                    bool exactMatch = false;
                    bool locationMatch = false;
                    int copyGroupIndex = 0;
                    int copyFileIndex = 0;

                    for (copyGroupIndex = 0; copyGroupIndex < buffer.GetGroupListLength(); copyGroupIndex++)
                    {
                        for (copyFileIndex = 0; copyFileIndex < buffer.GetFileListLength(copyGroupIndex); copyFileIndex++)
                        {
                            // Exact match means the same source, destination and policy. This
                            // includes the edited entry itself when nothing changed, which is how
                            // an unchanged edit is refused.
                            if (buffer.GetFileListElement(copyGroupIndex, copyFileIndex) == textBox.Text.ToString() && buffer.GetFileFolderElement(copyGroupIndex, copyFileIndex) == DestinationComboBox.Text.ToString() && buffer.GetIfFileExistsElement(copyGroupIndex, copyFileIndex) == IfFileExistsComboBox.Text.ToString())
                            {
                                exactMatch = true;
                                break;
                            }
                            else if((buffer.GetFileFolderElement(copyGroupIndex, copyFileIndex)+Path.GetFileName(buffer.GetFileListElement(copyGroupIndex, copyFileIndex))).ToLower() == (DestinationComboBox.Text.ToString() + Path.GetFileName(textBox.Text.ToString())).ToLower())
                            {
                                // A clash with the edited entry itself is ignored, so keeping the
                                // same target with a new policy or a new source path is accepted.
                                if(currentgroupindex != copyGroupIndex || fileindex != copyFileIndex)
                                {
                                    locationMatch = true;
                                    break;
                                }
                            }
                        }
                        if (exactMatch || locationMatch)
                        {
                            break;
                        }
                    }

                    // For an add-in file, changing only the registration flag clears the match
                    // with the edited entry itself, so that change alone is accepted; a match with
                    // another entry still refuses.
                    if(AddinCheckbox.Checked != origAddinInstallFlag)
                    {
                        // Example: add-in entry (1,2) reopened with only the checkbox toggled. The
                        // exact match stops at (1,2), the indices equal the edited position, both
                        // flags clear and the edit is saved. With no match the group index ends at
                        // the group count and cannot equal the position.
                        if(!nonAddinfile && copyGroupIndex == currentgroupindex && copyFileIndex == fileindex)
                        {
                            exactMatch = false;
                            locationMatch = false;
                        }
                    }

                    if (exactMatch)
                    {
                        MessageBox.Show("This file has either not changed or is already listed in one of the groups.", "Confirm", MessageBoxButtons.OK);
                    }
                    else if (locationMatch)
                    {
                        // Names the group that holds the clashing entry, found through the indices
                        // left by the scan.
                        MessageBox.Show(Path.GetFileName(textBox.Text.ToString()) + " is already listed under " + DestinationComboBox.Text.ToString() + " in " + buffer.GetGroupListElement(copyGroupIndex).GetGroupName() + ".", "Confirm", MessageBoxButtons.OK);
                    }
                    else
                    {
                        // A negative index means the destination is not listed yet, so it is added
                        // before the entry refers to it.
                        if (buffer.GetDestinationListElement(DestinationComboBox.Text.ToString()) < 0)
                        {
                            buffer.AddDestinationListElement(DestinationComboBox.Text.ToString());
                        }

                        // The view and the Buffer receive the same values; only the Buffer also
                        // stores the add-in flag.
                        form2.EditCurrentFile(textBox.Text, DestinationComboBox.Text.ToString(), IfFileExistsComboBox.Text.ToString());

                        buffer.EditFileInGroup(currentgroupindex, fileindex, textBox.Text, DestinationComboBox.Text.ToString(), IfFileExistsComboBox.Text.ToString(), AddinCheckbox.Checked);

                        // Pruning runs after EditFileInGroup, so the edited entry already points
                        // at its new folder and no longer holds the old one in use. An unchanged
                        // destination needs no pruning.
                        if(oldDestination != DestinationComboBox.Text.ToString())
                        {
                            OldDestinationDeletion();
                        }

                        // Page1Check runs last, once the Buffer and the destination list are
                        // final.
                        form2.Page1Check();

                        Close();
                    }
                }
                else //No file exists at this location
                {
                    MessageBox.Show("Source file path must lead to a valid file.", "Error", MessageBoxButtons.OK);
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

        #region EditFileForm.Designer.cs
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
            this.BrowseFileButton = new System.Windows.Forms.Button();
            this.EditFileCancel = new System.Windows.Forms.Button();
            this.EditFileOK = new System.Windows.Forms.Button();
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
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Source file:";
            //
            //textBox
            //
            this.textBox.Location = new System.Drawing.Point(6, 31);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(499, 20);
            this.textBox.TabIndex = 7;
            //
            //BrowseFileButton
            //
            this.BrowseFileButton.Location = new System.Drawing.Point(430, 55);
            this.BrowseFileButton.Name = "BrowseFileButton";
            this.BrowseFileButton.Size = new System.Drawing.Size(75, 23);
            this.BrowseFileButton.TabIndex = 8;
            this.BrowseFileButton.Text = "Browse";
            this.BrowseFileButton.UseVisualStyleBackColor = true;
            this.BrowseFileButton.Click += new System.EventHandler(this.BrowseFileButton_Click);
            //
            //EditFileCancel
            //
            this.EditFileCancel.Location = new System.Drawing.Point(448, 161);
            this.EditFileCancel.Name = "EditFileCancel";
            this.EditFileCancel.Size = new System.Drawing.Size(75, 23);
            this.EditFileCancel.TabIndex = 9;
            this.EditFileCancel.Text = "Cancel";
            this.EditFileCancel.UseVisualStyleBackColor = true;
            this.EditFileCancel.Click += new System.EventHandler(this.EditFileCancel_Click);
            //
            //EditFileOK
            //
            this.EditFileOK.Location = new System.Drawing.Point(12, 161);
            this.EditFileOK.Name = "EditFileOK";
            this.EditFileOK.Size = new System.Drawing.Size(75, 23);
            this.EditFileOK.TabIndex = 10;
            this.EditFileOK.Text = "OK";
            this.EditFileOK.UseVisualStyleBackColor = true;
            this.EditFileOK.Click += new System.EventHandler(this.EditFileOK_Click);
            //
            //groupBox1
            //
            this.groupBox1.Controls.Add(this.textBox);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.BrowseFileButton);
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
            this.AddinCheckbox.Size = new System.Drawing.Size(124, 17);
            this.AddinCheckbox.TabIndex = 13;
            this.AddinCheckbox.Text = "Register Excel Addin";
            this.AddinCheckbox.UseVisualStyleBackColor = true;
            this.AddinCheckbox.Visible = false;
            //
            //EditFileForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(535, 195);
            this.Controls.Add(this.AddinCheckbox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.EditFileOK);
            this.Controls.Add(this.EditFileCancel);
            this.Controls.Add(this.IfFileExistsComboBox);
            this.Controls.Add(this.DestinationComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel2);
            this.Name = "EditFileForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit File";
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
        /// Editable destination text; a value not yet listed is added to the destination list on
        /// OK.
        /// </summary>
        private ComboBox DestinationComboBox;
        private ComboBox IfFileExistsComboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox;
        private System.Windows.Forms.Button BrowseFileButton;
        private System.Windows.Forms.Button EditFileCancel;
        private System.Windows.Forms.Button EditFileOK;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Hidden unless the path names an add-in; it is saved unchecked for every other file.
        /// </summary>
        private System.Windows.Forms.CheckBox AddinCheckbox;
    }
}
