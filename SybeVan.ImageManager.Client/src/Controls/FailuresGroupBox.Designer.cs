namespace SybeVan.ImageManager.Client.Controls
{
    partial class FailuresGroupBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Padding = new System.Windows.Forms.Padding(48, 0, 10, 0);
            this.ContentPanel.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.ContentPanel_ControlsChanged);
            this.ContentPanel.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.ContentPanel_ControlRemoved);
            // 
            // FailuresGroupBox
            // 
            this.HeaderIcon = global::SybeVan.ImageManager.Client.Properties.Resources.Failure_32x32;
            this.HeaderText = "[Errors & Warnings]";
            this.HeaderTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(94)))), ((int)(((byte)(169)))));
            this.Name = "FailuresGroupBox";
            this.ResumeLayout(false);

        }
    }
}
