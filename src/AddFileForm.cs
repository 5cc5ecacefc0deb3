/*
 * A Windows Forms dialog that collects one source file, a destination directory and an overwrite
 * rule, then adds that file to the group at currentindex. Destination choices come from the shared
 * Buffer, which also remembers the last folder browsed. On OK the dialog checks that the source
 * exists and rejects duplicates found in any group of the buffer. It then registers a new
 * destination if needed and updates both Form2's list and the buffer before closing. A source path
 * ending in an Excel add-in extension shows and ticks a checkbox, whose state is stored with the
 * file.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace InstallerMaker
{
    public class AddFileForm : Form
    {
        Form2 form2;
        Buffer buffer;
        /// <summary>
        /// Index of the group the new file joins. It is passed unchanged to both form2.AddFile and
        /// buffer.AddFileListElement.
        /// </summary>
        int currentindex;

        private System.ComponentModel.IContainer components = null;

        private Panel panel2;
        private Label label1;
        private Label label2;
        private ComboBox DestinationComboBox;
        private ComboBox IfFileExistsComboBox;
        private Label label3;
        private TextBox textBox;
        private Button BrowseFileButton;
        private Button AddFileCancel;
        private Button AddFileOK;
        private GroupBox groupBox1;
        private CheckBox AddinCheckbox;

        public AddFileForm(Form2 Form, Buffer b, int index)
        {
            form2 = Form;
            buffer = b;
            currentindex = index;
            
            // InitializeComponent must run first, because InitializeCombobox fills a combo box
            // that it creates.
            this.InitializeComponent();
            this.InitializeCombobox();
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // Selects the first rule, "Always overwrite", as the default.
            this.IfFileExistsComboBox.SelectedIndex = 0;
            this.textBox.TextChanged += TextBox_TextChanged;

            // Replaces the designer's DropDownList style so the user can type a destination that
            // is not yet in the list.
            this.DestinationComboBox.DropDownStyle = ComboBoxStyle.DropDown;
        }

        /// <summary>
        /// Checks the last four characters of the path for "xla" in any case. For example,
        /// "C:\b\tools.XLAM" ends in "XLAM", which lowers to "xlam", so the box is shown and
        /// ticked. "a.xls" ends in ".xls", so it is hidden and cleared. Paths of three characters
        /// or fewer also hide it.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (this.textBox.Text.ToString().Length > 3) { 
                var extensionname = this.textBox.Text.ToString().Substring(this.textBox.Text.ToString().Length - 4);
                if (extensionname.ToLower().Contains("xla"))
                {
                    AddinCheckbox.Checked = true;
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

        private void InitializeCombobox()
        {
            this.DestinationComboBox.Items.Clear();
            for (var i = 0; i < this.buffer.GetDestinationListLength(); i++)
            {
                this.DestinationComboBox.Items.Add(this.buffer.GetDestinationListElement(i));
            }
            // Index -1 leaves nothing selected, so the destination text starts empty and OK
            // refuses it until one is chosen or typed.
            this.DestinationComboBox.SelectedIndex = -1;
        }

        private void DestinationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.DestinationComboBox.SelectedIndex == 0)
            {
                this.DestinationComboBox.DropDownStyle = ComboBoxStyle.DropDown;
            }
            else
            {
                this.DestinationComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }

        private void BrowseFileButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            // Opens in the folder saved by the last successful browse, or in the root of drive C
            // if none is saved.
            if (!string.IsNullOrEmpty(buffer.GetFolderSave()))
            {
                openFileDialog.InitialDirectory = buffer.GetFolderSave();
            }
            else
            {
                openFileDialog.InitialDirectory = @"c:\";
            }

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Saves the chosen file's directory so the next browse, even from a new dialog
                // sharing this buffer, starts there.
                buffer.SetFolderSave(Path.GetDirectoryName(openFileDialog.FileName));
                this.textBox.Text = openFileDialog.FileName;
            }
        }

        private void AddFileCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void AddFileOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.DestinationComboBox.Text.ToString()))
            {
                MessageBox.Show("Destination directory cannot be empty.", "Error", MessageBoxButtons.OK);
                return;
            }

            // Declared outside the loops so that after a break it still holds the index of the
            // group with the match, which the messages below name.
            var i = 0;
            if (File.Exists(this.textBox.Text.ToString()))
            {
                var exactMatch = false;
                var locationMatch = false;
                for (; i < this.buffer.GetGroupListLength(); i++)
                {
                    for (var j = 0; j < this.buffer.GetFileListLength(i); j++)
                    {
                        // Exact match means the same source path and destination, compared
                        // case-sensitively.
                        if(this.buffer.GetFileListElement(i, j) == this.textBox.Text.ToString() && this.buffer.GetFileFolderElement(i, j) == this.DestinationComboBox.Text.ToString())
                        {
                            exactMatch = true;
                            break;
                        }

                        // The folder and the file name are joined with no separator and compared
                        // case-insensitively. For example, "C:\App\" + "a.dll" matches
                        // "c:\app\A.DLL".
                        string bufferFile = this.buffer.GetFileFolderElement(i, j) + Path.GetFileName(this.buffer.GetFileListElement(i, j));
                        string addFile = this.DestinationComboBox.Text.ToString() + Path.GetFileName(this.textBox.Text.ToString());

                        if (bufferFile.ToLower() == addFile.ToLower())
                        {
                            locationMatch = true;
                            break;
                        }
                    }
                    // Leaves the outer loop as well, so i is not advanced past the matching group.
                    if(exactMatch | locationMatch)
                    {
                        break;
                    }
                }

                if(exactMatch)
                {
                    MessageBox.Show("This file is already listed in " + this.buffer.GetGroupListElement(i).GetGroupName() + ".", "Confirm", MessageBoxButtons.OK);
                    return;
                }

                if(locationMatch)
                {
                    MessageBox.Show(Path.GetFileName(this.textBox.Text.ToString()) + " is already listed under " + this.DestinationComboBox.Text.ToString() + " in " + this.buffer.GetGroupListElement(i).GetGroupName() + ".", "Confirm", MessageBoxButtons.OK);
                    return;
                }

                // A negative result is taken to mean the typed destination is not yet in the
                // buffer's list.
                if (this.buffer.GetDestinationListElement(this.DestinationComboBox.Text.ToString()) < 0)
                {
                    this.buffer.AddDestinationListElement(this.DestinationComboBox.Text.ToString());
                }

                // Form2's list and the buffer are updated with the same values. Only the buffer
                // also receives the add-in flag. Page1Check then runs on Form2 after both updates.
                this.form2.AddFile(this.currentindex, this.textBox.Text, this.DestinationComboBox.Text.ToString(), this.IfFileExistsComboBox.Text.ToString());
                this.buffer.AddFileListElement(this.currentindex, this.textBox.Text, this.DestinationComboBox.Text.ToString(), this.IfFileExistsComboBox.Text.ToString(), AddinCheckbox.Checked);
                this.form2.Page1Check();
                this.Close();
            }
            else
            {
                MessageBox.Show("Source file path must lead to a valid file.", "Error", MessageBoxButtons.OK);
            }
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
        /// Lays out the controls. The add-in checkbox starts ticked but hidden until
        /// TextBox_TextChanged decides otherwise. The DropDownList style set here is replaced in
        /// the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new Panel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.textBox = new TextBox();
            this.BrowseFileButton = new Button();
            this.AddFileCancel = new Button();
            this.AddFileOK = new Button();
            this.groupBox1 = new GroupBox();
            this.AddinCheckbox = new CheckBox();
            this.IfFileExistsComboBox = new ComboBox();
            this.DestinationComboBox = new ComboBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(853, 234);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(8, 8);
            this.panel2.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 100);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Destination directory:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(54, 126);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "If file exists:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Source file:";
            // 
            // textBox
            // 
            this.textBox.Location = new System.Drawing.Point(6, 31);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(499, 20);
            this.textBox.TabIndex = 7;
            // 
            // BrowseFileButton
            // 
            this.BrowseFileButton.Location = new System.Drawing.Point(430, 55);
            this.BrowseFileButton.Name = "BrowseFileButton";
            this.BrowseFileButton.Size = new System.Drawing.Size(75, 23);
            this.BrowseFileButton.TabIndex = 8;
            this.BrowseFileButton.Text = "Browse";
            this.BrowseFileButton.UseVisualStyleBackColor = true;
            this.BrowseFileButton.Click += new System.EventHandler(this.BrowseFileButton_Click);
            // 
            // AddFileCancel
            // 
            this.AddFileCancel.Location = new System.Drawing.Point(448, 161);
            this.AddFileCancel.Name = "AddFileCancel";
            this.AddFileCancel.Size = new System.Drawing.Size(75, 23);
            this.AddFileCancel.TabIndex = 9;
            this.AddFileCancel.Text = "Cancel";
            this.AddFileCancel.UseVisualStyleBackColor = true;
            this.AddFileCancel.Click += new System.EventHandler(this.AddFileCancel_Click);
            // 
            // AddFileOK
            // 
            this.AddFileOK.Location = new System.Drawing.Point(12, 161);
            this.AddFileOK.Name = "AddFileOK";
            this.AddFileOK.Size = new System.Drawing.Size(75, 23);
            this.AddFileOK.TabIndex = 10;
            this.AddFileOK.Text = "OK";
            this.AddFileOK.UseVisualStyleBackColor = true;
            this.AddFileOK.Click += new System.EventHandler(this.AddFileOK_Click);
            // 
            // groupBox1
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
            // AddinCheckbox
            // 
            this.AddinCheckbox.AutoSize = true;
            this.AddinCheckbox.Checked = true;
            this.AddinCheckbox.CheckState = CheckState.Checked;
            this.AddinCheckbox.Location = new System.Drawing.Point(121, 161);
            this.AddinCheckbox.Name = "AddinCheckbox";
            this.AddinCheckbox.Size = new System.Drawing.Size(124, 17);
            this.AddinCheckbox.TabIndex = 12;
            this.AddinCheckbox.Text = "Register Excel Addin";
            this.AddinCheckbox.UseVisualStyleBackColor = true;
            this.AddinCheckbox.Visible = false;
            // 
            // IfFileExistsComboBox
            // 
            this.IfFileExistsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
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
            // DestinationComboBox
            // 
            this.DestinationComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DestinationComboBox.FormattingEnabled = true;
            this.DestinationComboBox.Location = new System.Drawing.Point(121, 96);
            this.DestinationComboBox.Name = "DestinationComboBox";
            this.DestinationComboBox.Size = new System.Drawing.Size(402, 21);
            this.DestinationComboBox.TabIndex = 4;
            // 
            // AddFileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(535, 195);
            this.Controls.Add(this.AddinCheckbox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.AddFileOK);
            this.Controls.Add(this.AddFileCancel);
            this.Controls.Add(this.IfFileExistsComboBox);
            this.Controls.Add(this.DestinationComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel2);
            this.Name = "AddFileForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Add File";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
