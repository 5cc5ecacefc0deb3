/*
 * Renames one group. The constructor preloads the text box with the buffer's name for the given
 * index, and OK passes a non-blank name to Form2.SetCurrentGroupName and closes.
 */
using System;
using System.Windows.Forms;

namespace InstallerMaker
{
    /// <summary>
    /// Dialog that renames the selected group, in both the list and the buffer.
    /// </summary>
    public class EditGroupForm : Form
    {
        Form2 form2;
        Buffer buffer;
        int currentindex;

        private System.ComponentModel.IContainer components = null;

        private Label label1;
        private TextBox textBox;
        private Button EditGroupOK;
        private Button EditGroupCancel;

        public EditGroupForm(Form2 Form, Buffer b, int index)
        {
            form2 = Form;
            buffer = b;
            currentindex = index;

            this.InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // The index must be a valid group index in the buffer; the read comes after
            // InitializeComponent so that textBox exists.
            this.textBox.Text = buffer.GetGroupListElement(index).GetGroupName();
        }

        private void EditGroupCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void EditGroupOK_Click(object sender, EventArgs e)
        {
            // Both "" and "   " are rejected and the dialog stays open; a name such as " Docs " is
            // passed untrimmed.
            if (string.IsNullOrWhiteSpace(this.textBox.Text))
            {
                MessageBox.Show("Group name cannot be empty.", "Error", MessageBoxButtons.OK);
                return;
            }

            // Unlike NewGroupForm, this dialog does not call the buffer itself.
            this.form2.SetCurrentGroupName(this.textBox.Text);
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
            this.textBox = new TextBox();
            this.EditGroupOK = new Button();
            this.EditGroupCancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Group name:";
            // 
            // textBox
            // 
            this.textBox.Location = new System.Drawing.Point(83, 12);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(240, 20);
            this.textBox.TabIndex = 1;
            // 
            // EditGroupOK
            // 
            this.EditGroupOK.Location = new System.Drawing.Point(12, 45);
            this.EditGroupOK.Name = "EditGroupOK";
            this.EditGroupOK.Size = new System.Drawing.Size(75, 23);
            this.EditGroupOK.TabIndex = 2;
            this.EditGroupOK.Text = "OK";
            this.EditGroupOK.UseVisualStyleBackColor = true;
            this.EditGroupOK.Click += new System.EventHandler(this.EditGroupOK_Click);
            // 
            // EditGroupCancel
            // 
            this.EditGroupCancel.Location = new System.Drawing.Point(248, 45);
            this.EditGroupCancel.Name = "EditGroupCancel";
            this.EditGroupCancel.Size = new System.Drawing.Size(75, 23);
            this.EditGroupCancel.TabIndex = 3;
            this.EditGroupCancel.Text = "Cancel";
            this.EditGroupCancel.UseVisualStyleBackColor = true;
            this.EditGroupCancel.Click += new System.EventHandler(this.EditGroupCancel_Click);
            // 
            // EditGroupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 80);
            this.Controls.Add(this.EditGroupCancel);
            this.Controls.Add(this.EditGroupOK);
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.label1);
            this.Name = "EditGroupForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Edit Group";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
