using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace SybeVan.ImageManager.Client.Forms
{
    /// <summary>
    /// Asks for the password of an encrypted source image; the caller reads it from Password once
    /// the form closes with OK.
    /// </summary>
    public class HeadStartImagePasswordForm : SettingsForm
    {
        private UltraLabel PasswordLabel;
        private UltraTextEditor PasswordTextEditor;

        public HeadStartImagePasswordForm()
        {
            InitializeComponent();
        }

        public string Password
        {
            get { return PasswordTextEditor.Text; }
        }

        private void HeadStartImagePasswordForm_ValidateSettings(object sender, EventArgs e)
        {
            if (PasswordTextEditor.Text == string.Empty)
            {
                PasswordTextEditor.Focus();
                throw new ApplicationException("Enter the password of the image.");
            }
        }

        private void InitializeComponent()
        {
            this.PasswordLabel = new Infragistics.Win.Misc.UltraLabel();
            this.PasswordTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            ((System.ComponentModel.ISupportInitialize)(this.PasswordTextEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.Location = new System.Drawing.Point(12, 16);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new System.Drawing.Size(90, 21);
            this.PasswordLabel.TabIndex = 0;
            this.PasswordLabel.Text = "Password:";
            // 
            // PasswordTextEditor
            // 
            this.PasswordTextEditor.Location = new System.Drawing.Point(108, 14);
            this.PasswordTextEditor.Name = "PasswordTextEditor";
            this.PasswordTextEditor.PasswordChar = '*';
            this.PasswordTextEditor.Size = new System.Drawing.Size(220, 21);
            this.PasswordTextEditor.TabIndex = 1;
            // 
            // HeadStartImagePasswordForm
            // 
            this.ClientSize = new System.Drawing.Size(344, 104);
            // The button panel takes its docked width first, so the buttons keep where they are put.
            this.ButtonPanel.Width = this.ClientSize.Width - this.Padding.Horizontal;
            this.OkButton.Location = new System.Drawing.Point(168, 12);
            this.CancelButton_.Location = new System.Drawing.Point(249, 12);
            this.Controls.Add(this.PasswordLabel);
            this.Controls.Add(this.PasswordTextEditor);
            this.Name = "HeadStartImagePasswordForm";
            this.Text = "Image Password";
            this.ValidateSettings += new System.EventHandler(this.HeadStartImagePasswordForm_ValidateSettings);
            ((System.ComponentModel.ISupportInitialize)(this.PasswordTextEditor)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
