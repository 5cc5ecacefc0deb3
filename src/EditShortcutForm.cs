/*
 * Changes an existing shortcut's file and destination. The constructor builds both lists and then
 * preselects oFile and oDestination, so the dialog opens on the current values. OK requires a
 * selection in both lists, passes the chosen strings to Form2.EditCurrentShortcut and closes; the
 * buffer is not called from here.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace InstallerMaker
{
    /// <summary>
    /// Dialog that changes the selected shortcut's file and destination, in both the list and the
    /// buffer.
    /// </summary>
    public class EditShortcutForm : Form
    {
        Form2 form2;
        Buffer buffer;
        int shortcutindex;

        private System.ComponentModel.IContainer components = null;

        private Label label1;
        private Label label2;
        private ComboBox FileComboBox;
        private ComboBox DestinationComboBox;
        private Button EditShortcutOK;
        private Button EditShortcutCancel;

        public EditShortcutForm(Form2 Form, Buffer b, int index, string oFile, string oDestination)
        {
            form2 = Form;
            buffer = b;
            shortcutindex = index;

            this.InitializeComponent();
            // This must run before the SelectedItem assignments, which can match oFile only once
            // the items exist.
            this.InitializeCombobox();
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // If no item equals oFile, for example because that file has left the project,
            // SelectedIndex stays -1 and OK refuses until a file is chosen.
            this.FileComboBox.SelectedItem = oFile;
            this.DestinationComboBox.SelectedItem = oDestination;
        }

        /// <summary>
        /// Lists every group's files in the form Combobox1Load uses, which is also the form in which
        /// deleting a file removes its shortcuts.
        /// </summary>
        private void InitializeCombobox()
        {
            // Clearing first keeps a repeat call from adding duplicate entries.
            this.FileComboBox.Items.Clear();
            for (int l = 0; l < this.buffer.GetGroupListLength(); l++)
            {
                for (int m = 0; m < this.buffer.GetFileListLength(l); m++)
                {
                    // Folder "Bin" and source "C:\work\app.exe" give "Bin\app.exe", the same text
                    // the add dialog stores, so oFile can match it.
                    this.FileComboBox.Items.Add(this.buffer.GetFileFolderElement(l, m) + "\\" + Path.GetFileName(this.buffer.GetFileListElement(l, m)));
                }
            }
        }

        private void EditShortcutCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void EditShortcutOK_Click(object sender, EventArgs e)
        {
            // With DropDownList style, a selection of -1 is the only way Text can be empty.
            if (this.FileComboBox.SelectedIndex < 0 || this.DestinationComboBox.SelectedIndex < 0)
            {
                MessageBox.Show("Choose both a file and a shortcut destination.", "Error", MessageBoxButtons.OK);
                return;
            }

            this.form2.EditCurrentShortcut(this.FileComboBox.Text, this.DestinationComboBox.Text);
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.FileComboBox = new ComboBox();
            this.DestinationComboBox = new ComboBox();
            this.EditShortcutOK = new Button();
            this.EditShortcutCancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "File:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Shortcut destination:";
            // 
            // FileComboBox
            // 
            this.FileComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FileComboBox.FormattingEnabled = true;
            this.FileComboBox.Location = new System.Drawing.Point(121, 12);
            this.FileComboBox.Name = "FileComboBox";
            this.FileComboBox.Size = new System.Drawing.Size(402, 21);
            this.FileComboBox.TabIndex = 1;
            // 
            // DestinationComboBox
            // 
            this.DestinationComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DestinationComboBox.FormattingEnabled = true;
            this.DestinationComboBox.Items.AddRange(new object[] {
                "Folder inside Start Menu",
                "Publisher\\Product Name Folder in Start Menu",
                "Desktop",
                "Start Menu",
                "Quick Launch"});
            this.DestinationComboBox.Location = new System.Drawing.Point(121, 39);
            this.DestinationComboBox.Name = "DestinationComboBox";
            this.DestinationComboBox.Size = new System.Drawing.Size(402, 21);
            this.DestinationComboBox.TabIndex = 3;
            // 
            // EditShortcutOK
            // 
            this.EditShortcutOK.Location = new System.Drawing.Point(12, 75);
            this.EditShortcutOK.Name = "EditShortcutOK";
            this.EditShortcutOK.Size = new System.Drawing.Size(75, 23);
            this.EditShortcutOK.TabIndex = 4;
            this.EditShortcutOK.Text = "OK";
            this.EditShortcutOK.UseVisualStyleBackColor = true;
            this.EditShortcutOK.Click += new System.EventHandler(this.EditShortcutOK_Click);
            // 
            // EditShortcutCancel
            // 
            this.EditShortcutCancel.Location = new System.Drawing.Point(448, 75);
            this.EditShortcutCancel.Name = "EditShortcutCancel";
            this.EditShortcutCancel.Size = new System.Drawing.Size(75, 23);
            this.EditShortcutCancel.TabIndex = 5;
            this.EditShortcutCancel.Text = "Cancel";
            this.EditShortcutCancel.UseVisualStyleBackColor = true;
            this.EditShortcutCancel.Click += new System.EventHandler(this.EditShortcutCancel_Click);
            // 
            // EditShortcutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(535, 110);
            this.Controls.Add(this.EditShortcutCancel);
            this.Controls.Add(this.EditShortcutOK);
            this.Controls.Add(this.DestinationComboBox);
            this.Controls.Add(this.FileComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "EditShortcutForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Edit Shortcut";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
