/*
 * Creates a group from a non-blank name. OK checks the text, then appends the name first to
 * Form2's list and then to the buffer, and closes.
 */
using System;
using System.Windows.Forms;

namespace InstallerMaker
{
    /// <summary>
    /// Dialog that names a new group. The group is appended to both the list and the buffer, so
    /// their indices stay aligned.
    /// </summary>
    public class NewGroupForm : Form
    {
        Form2 form2;
        Buffer buffer;
        int currentindex;

        private System.ComponentModel.IContainer components = null;

        private Label label1;
        private TextBox textBox;
        private Button NewGroupOK;
        private Button NewGroupCancel;

        public NewGroupForm(Form2 Form, Buffer b, int index)
        {
            form2 = Form;
            buffer = b;
            currentindex = index;

            // Unlike the edit dialog, nothing is preloaded, so the text box starts empty.
            this.InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }

        private void NewGroupCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void NewGroupOK_Click(object sender, EventArgs e)
        {
            // Both "" and "   " are rejected and the dialog stays open; a name such as " Docs " is
            // kept untrimmed.
            if (string.IsNullOrWhiteSpace(this.textBox.Text))
            {
                MessageBox.Show("Group name cannot be empty.", "Error", MessageBoxButtons.OK);
                return;
            }

            // Both calls receive the same text, so the new list row and the new buffer group carry
            // the same name. No duplicate check is made, so two groups can share a name.
            this.form2.AddGroup(this.textBox.Text);
            this.buffer.AddGroupListElement(this.textBox.Text);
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
            this.NewGroupOK = new Button();
            this.NewGroupCancel = new Button();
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
            // NewGroupOK
            // 
            this.NewGroupOK.Location = new System.Drawing.Point(12, 45);
            this.NewGroupOK.Name = "NewGroupOK";
            this.NewGroupOK.Size = new System.Drawing.Size(75, 23);
            this.NewGroupOK.TabIndex = 2;
            this.NewGroupOK.Text = "OK";
            this.NewGroupOK.UseVisualStyleBackColor = true;
            this.NewGroupOK.Click += new System.EventHandler(this.NewGroupOK_Click);
            // 
            // NewGroupCancel
            // 
            this.NewGroupCancel.Location = new System.Drawing.Point(248, 45);
            this.NewGroupCancel.Name = "NewGroupCancel";
            this.NewGroupCancel.Size = new System.Drawing.Size(75, 23);
            this.NewGroupCancel.TabIndex = 3;
            this.NewGroupCancel.Text = "Cancel";
            this.NewGroupCancel.UseVisualStyleBackColor = true;
            this.NewGroupCancel.Click += new System.EventHandler(this.NewGroupCancel_Click);
            // 
            // NewGroupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 80);
            this.Controls.Add(this.NewGroupCancel);
            this.Controls.Add(this.NewGroupOK);
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.label1);
            this.Name = "NewGroupForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "New Group";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
