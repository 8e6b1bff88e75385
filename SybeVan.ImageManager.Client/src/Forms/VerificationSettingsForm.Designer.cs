using SybeVan.ImageManager.Client.Support;
namespace SybeVan.ImageManager.Client.Forms
{
    partial class VerificationSettingsForm
    {
        private System.ComponentModel.IContainer components = null;
        private Controls.ThrottleTrackBar ThrottleOverrideTrackBar;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ThrottleOverrideCheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor VerifyExistingImagesCheckBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor VerifyNewImagesCheckBox;
        private Infragistics.Win.Misc.UltraLabel VerifyExistingImagesIntervalLabel;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor VerifyExistingImagesIntervalEditor;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) 
                components.Dispose();
            base.Dispose(disposing);
        }

        private void LocalizeComponent()
        {
            var loc = new Properties.Localizer();
            loc.Localize(this, "VerificationSettingsForm_Title");
            loc.Localize(VerifyNewImagesCheckBox, "VerificationSettingsForm_VerifyNew");
            loc.Localize(VerifyExistingImagesCheckBox, "VerificationSettingsForm_VerifyExisting");
            loc.Localize(VerifyExistingImagesIntervalLabel, "VerificationSettingsForm_DaysRange");
            loc.Localize(ThrottleOverrideCheckBox, "VerificationSettingsForm_ThrottleOverride");
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VerificationSettingsForm));
            this.ThrottleOverrideTrackBar = new SybeVan.ImageManager.Client.Controls.ThrottleTrackBar();
            this.ThrottleOverrideCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.VerifyExistingImagesCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.VerifyNewImagesCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.VerifyExistingImagesIntervalLabel = new Infragistics.Win.Misc.UltraLabel();
            this.VerifyExistingImagesIntervalEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ButtonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ThrottleOverrideCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VerifyExistingImagesCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VerifyNewImagesCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VerifyExistingImagesIntervalEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // CancelButton_
            // 
            this.CancelButton_.Location = new System.Drawing.Point(433, 12);
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(336, 12);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(4, 129);
            this.ButtonPanel.Size = new System.Drawing.Size(537, 50);
            // 
            // ThrottleOverrideTrackBar
            // 
            this.ThrottleOverrideTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.ThrottleOverrideTrackBar.Location = new System.Drawing.Point(32, 85);
            this.ThrottleOverrideTrackBar.MaximumSize = new System.Drawing.Size(0, 46);
            this.ThrottleOverrideTrackBar.MinimumSize = new System.Drawing.Size(432, 46);
            this.ThrottleOverrideTrackBar.Name = "ThrottleOverrideTrackBar";
            this.ThrottleOverrideTrackBar.Size = new System.Drawing.Size(483, 46);
            this.ThrottleOverrideTrackBar.TabIndex = 5;
            this.ThrottleOverrideTrackBar.Value = 50;
            // 
            // ThrottleOverrideCheckBox
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.ThrottleOverrideCheckBox.Appearance = appearance1;
            this.ThrottleOverrideCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.ThrottleOverrideCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.ThrottleOverrideCheckBox.Location = new System.Drawing.Point(17, 62);
            this.ThrottleOverrideCheckBox.Name = "ThrottleOverrideCheckBox";
            this.ThrottleOverrideCheckBox.Size = new System.Drawing.Size(510, 17);
            this.ThrottleOverrideCheckBox.TabIndex = 4;
            this.ThrottleOverrideCheckBox.Text = "Override default performance impact for image file verification:";
            this.ThrottleOverrideCheckBox.CheckedChanged += new System.EventHandler(this.ThrottleOverrideCheckBox_CheckedChanged);
            // 
            // VerifyExistingImagesCheckBox
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.VerifyExistingImagesCheckBox.Appearance = appearance2;
            this.VerifyExistingImagesCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.VerifyExistingImagesCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.VerifyExistingImagesCheckBox.Checked = true;
            this.VerifyExistingImagesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.VerifyExistingImagesCheckBox.Location = new System.Drawing.Point(17, 39);
            this.VerifyExistingImagesCheckBox.Name = "VerifyExistingImagesCheckBox";
            this.VerifyExistingImagesCheckBox.Size = new System.Drawing.Size(370, 17);
            this.VerifyExistingImagesCheckBox.TabIndex = 2;
            this.VerifyExistingImagesCheckBox.Text = "Periodically re-verify existing image files every:";
            this.VerifyExistingImagesCheckBox.CheckedChanged += new System.EventHandler(this.VerifyExistingImagesCheckBox_CheckedChanged);
            // 
            // VerifyNewImagesCheckBox
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.VerifyNewImagesCheckBox.Appearance = appearance3;
            this.VerifyNewImagesCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.VerifyNewImagesCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.VerifyNewImagesCheckBox.Checked = true;
            this.VerifyNewImagesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.VerifyNewImagesCheckBox.Location = new System.Drawing.Point(17, 16);
            this.VerifyNewImagesCheckBox.Name = "VerifyNewImagesCheckBox";
            this.VerifyNewImagesCheckBox.Size = new System.Drawing.Size(459, 17);
            this.VerifyNewImagesCheckBox.TabIndex = 1;
            this.VerifyNewImagesCheckBox.Text = "Immediately verify newly created image files";
            // 
            // VerifyExistingImagesIntervalLabel
            // 
            this.VerifyExistingImagesIntervalLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.TextVAlignAsString = "Middle";
            this.VerifyExistingImagesIntervalLabel.Appearance = appearance4;
            this.VerifyExistingImagesIntervalLabel.Location = new System.Drawing.Point(441, 37);
            this.VerifyExistingImagesIntervalLabel.Name = "VerifyExistingImagesIntervalLabel";
            this.VerifyExistingImagesIntervalLabel.Size = new System.Drawing.Size(92, 20);
            this.VerifyExistingImagesIntervalLabel.TabIndex = 103;
            this.VerifyExistingImagesIntervalLabel.Text = "Days ({0}-{1})";
            // 
            // VerifyExistingImagesIntervalEditor
            // 
            this.VerifyExistingImagesIntervalEditor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            appearance5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
            this.VerifyExistingImagesIntervalEditor.Appearance = appearance5;
            this.VerifyExistingImagesIntervalEditor.AutoSize = false;
            this.VerifyExistingImagesIntervalEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
            this.VerifyExistingImagesIntervalEditor.Location = new System.Drawing.Point(393, 37);
            this.VerifyExistingImagesIntervalEditor.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.VerifyExistingImagesIntervalEditor.MaskInput = "nn";
            this.VerifyExistingImagesIntervalEditor.MaxValue = 30;
            this.VerifyExistingImagesIntervalEditor.MinValue = 1;
            this.VerifyExistingImagesIntervalEditor.Name = "VerifyExistingImagesIntervalEditor";
            this.VerifyExistingImagesIntervalEditor.Size = new System.Drawing.Size(42, 20);
            this.VerifyExistingImagesIntervalEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.VerifyExistingImagesIntervalEditor.SpinIncrement = 1;
            this.VerifyExistingImagesIntervalEditor.TabIndex = 102;
            this.VerifyExistingImagesIntervalEditor.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.VerifyExistingImagesIntervalEditor.Value = 7;
            // 
            // VerificationSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(544, 182);
            this.Controls.Add(this.VerifyExistingImagesIntervalLabel);
            this.Controls.Add(this.VerifyExistingImagesIntervalEditor);
            this.Controls.Add(this.ThrottleOverrideTrackBar);
            this.Controls.Add(this.ThrottleOverrideCheckBox);
            this.Controls.Add(this.VerifyExistingImagesCheckBox);
            this.Controls.Add(this.VerifyNewImagesCheckBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "VerificationSettingsForm";
            this.Tag = "";
            this.Text = "Verification Settings";
            this.LoadSettings += new System.EventHandler(this.VerificationSettingsForm_LoadSettings);
            this.SaveSettings += new System.ComponentModel.CancelEventHandler(this.VerificationSettingsForm_SaveSettings);
            this.Controls.SetChildIndex(this.ButtonPanel, 0);
            this.Controls.SetChildIndex(this.VerifyNewImagesCheckBox, 0);
            this.Controls.SetChildIndex(this.VerifyExistingImagesCheckBox, 0);
            this.Controls.SetChildIndex(this.ThrottleOverrideCheckBox, 0);
            this.Controls.SetChildIndex(this.ThrottleOverrideTrackBar, 0);
            this.Controls.SetChildIndex(this.VerifyExistingImagesIntervalEditor, 0);
            this.Controls.SetChildIndex(this.VerifyExistingImagesIntervalLabel, 0);
            this.ButtonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ThrottleOverrideCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VerifyExistingImagesCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VerifyNewImagesCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VerifyExistingImagesIntervalEditor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
