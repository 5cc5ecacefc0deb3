/*
 * Shows a fixed notice with a Close button that shuts the window. No result or DialogResult is
 * set, so Close and the window's own close box end the same way.
 */
using System;
using System.Windows.Forms;

namespace InstallerMaker
{
    /// <summary>
    /// Shown by Program.Main instead of the wizard when no NSIS is registered; the program ends when
    /// it closes.
    /// </summary>
    public class Form1 : Form
    {
        private System.ComponentModel.IContainer components = null;

        private Label MessageLabel;
        private Button CloseButton;

        public Form1()
        {
            this.InitializeComponent();
            // A fixed border and no maximize or minimize keep the 384 by 103 client area.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Closing is the button's only action.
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
            this.MessageLabel = new Label();
            this.CloseButton = new Button();
            this.SuspendLayout();
            // 
            // MessageLabel
            // 
            this.MessageLabel.Location = new System.Drawing.Point(12, 15);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(360, 45);
            this.MessageLabel.TabIndex = 0;
            this.MessageLabel.Text = "InstallerMaker needs NSIS (Nullsoft Install System) installed, and cannot go on without it.";
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(297, 68);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 103);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.MessageLabel);
            this.Name = "Form1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "NSIS is needed";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
