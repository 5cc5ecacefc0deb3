/*
 * Shows the program's name and a given version in a small fixed dialog whose OK button closes it.
 * The constructor builds the controls first and then fills the two labels, so neither label text
 * changes after construction.
 */
using System;
using System.Windows.Forms;

namespace InstallerMaker
{
    /// <summary>
    /// Shows the program's name, from the company and product names of the executable's version
    /// resource as Form2's title reads them, and the version it is given.
    /// </summary>
    public class About : Form
    {
        private System.ComponentModel.IContainer components = null;

        private Label NameLabel;
        private Label VersionLabel;
        private Button AboutOK;

        public About(string version)
        {
            // NameLabel and VersionLabel are null until InitializeComponent creates them, so
            // setting their Text before this call would throw.
            this.InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            this.NameLabel.Text = Application.CompanyName + " " + Application.ProductName;
            // The version is shown as passed: "1.2" gives "Version 1.2".
            this.VersionLabel.Text = "Version " + version;
        }

        private void AboutOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so the controls are released by
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.NameLabel = new Label();
            this.VersionLabel = new Label();
            this.AboutOK = new Button();
            this.SuspendLayout();
            // 
            // NameLabel
            // 
            this.NameLabel.AutoSize = true;
            this.NameLabel.Location = new System.Drawing.Point(12, 15);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(120, 13);
            this.NameLabel.TabIndex = 0;
            // 
            // VersionLabel
            // 
            this.VersionLabel.AutoSize = true;
            this.VersionLabel.Location = new System.Drawing.Point(12, 38);
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.Size = new System.Drawing.Size(120, 13);
            this.VersionLabel.TabIndex = 1;
            // 
            // AboutOK
            // 
            this.AboutOK.Location = new System.Drawing.Point(172, 65);
            this.AboutOK.Name = "AboutOK";
            this.AboutOK.Size = new System.Drawing.Size(75, 23);
            this.AboutOK.TabIndex = 2;
            this.AboutOK.Text = "OK";
            this.AboutOK.UseVisualStyleBackColor = true;
            this.AboutOK.Click += new System.EventHandler(this.AboutOK_Click);
            // 
            // About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(259, 100);
            this.Controls.Add(this.AboutOK);
            this.Controls.Add(this.VersionLabel);
            this.Controls.Add(this.NameLabel);
            this.Name = "About";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "About";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
