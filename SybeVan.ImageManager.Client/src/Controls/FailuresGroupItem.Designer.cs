namespace SybeVan.ImageManager.Client.Controls
{
    partial class FailuresGroupItem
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
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance MessageLabelAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance FailedLabelAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance FailedTimeLabelAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance LastSucceededTimeLabelAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance LastSucceededLabelAppearance = new Infragistics.Win.Appearance();
            this.IconLabel = new System.Windows.Forms.Label();
            this.MessageLabel = new Infragistics.Win.Misc.UltraLabel();
            this.FailedLabel = new Infragistics.Win.Misc.UltraLabel();
            this.FailedTimeLabel = new Infragistics.Win.Misc.UltraLabel();
            this.LastSucceededTimeLabel = new Infragistics.Win.Misc.UltraLabel();
            this.LastSucceededLabel = new Infragistics.Win.Misc.UltraLabel();
            this.ToolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.SuspendLayout();
            // 
            // IconLabel
            // 
            this.IconLabel.BackColor = System.Drawing.Color.Transparent;
            this.IconLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.IconLabel.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.IconLabel.Location = new System.Drawing.Point(0, 0);
            this.IconLabel.Name = "IconLabel";
            this.IconLabel.Size = new System.Drawing.Size(36, 38);
            this.IconLabel.TabIndex = 2;
            // 
            // MessageLabel
            // 
            MessageLabelAppearance.ForeColor = System.Drawing.Color.Maroon;
            MessageLabelAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            MessageLabelAppearance.TextVAlignAsString = "Top";
            this.MessageLabel.Appearance = MessageLabelAppearance;
            this.MessageLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MessageLabel.Location = new System.Drawing.Point(36, 0);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Padding = new System.Drawing.Size(0, 1);
            this.MessageLabel.Size = new System.Drawing.Size(470, 16);
            this.MessageLabel.TabIndex = 3;
            this.MessageLabel.Text = "Cannot consolidate {0}:  {1}";
            this.MessageLabel.UseAppStyling = false;
            // 
            // FailedLabel
            // 
            FailedLabelAppearance.ForeColor = System.Drawing.Color.Gray;
            FailedLabelAppearance.TextVAlignAsString = "Middle";
            this.FailedLabel.Appearance = FailedLabelAppearance;
            this.FailedLabel.Location = new System.Drawing.Point(36, 17);
            this.FailedLabel.Name = "FailedLabel";
            this.FailedLabel.Size = new System.Drawing.Size(64, 16);
            this.FailedLabel.TabIndex = 4;
            this.FailedLabel.Text = "Failed:";
            this.FailedLabel.UseAppStyling = false;
            // 
            // FailedTimeLabel
            // 
            FailedTimeLabelAppearance.TextVAlignAsString = "Middle";
            this.FailedTimeLabel.Appearance = FailedTimeLabelAppearance;
            this.FailedTimeLabel.Location = new System.Drawing.Point(112, 17);
            this.FailedTimeLabel.Name = "FailedTimeLabel";
            this.FailedTimeLabel.Size = new System.Drawing.Size(136, 16);
            this.FailedTimeLabel.TabIndex = 6;
            this.FailedTimeLabel.Text = "12/30/2010 12:39 PM";
            // 
            // LastSucceededTimeLabel
            // 
            LastSucceededTimeLabelAppearance.TextVAlignAsString = "Middle";
            this.LastSucceededTimeLabel.Appearance = LastSucceededTimeLabelAppearance;
            this.LastSucceededTimeLabel.Location = new System.Drawing.Point(366, 17);
            this.LastSucceededTimeLabel.Name = "LastSucceededTimeLabel";
            this.LastSucceededTimeLabel.Size = new System.Drawing.Size(136, 16);
            this.LastSucceededTimeLabel.TabIndex = 8;
            this.LastSucceededTimeLabel.Text = "6/3/2010 7:39 AM";
            // 
            // LastSucceededLabel
            // 
            LastSucceededLabelAppearance.ForeColor = System.Drawing.Color.Gray;
            LastSucceededLabelAppearance.TextVAlignAsString = "Middle";
            this.LastSucceededLabel.Appearance = LastSucceededLabelAppearance;
            this.LastSucceededLabel.Location = new System.Drawing.Point(254, 17);
            this.LastSucceededLabel.Name = "LastSucceededLabel";
            this.LastSucceededLabel.Size = new System.Drawing.Size(106, 16);
            this.LastSucceededLabel.TabIndex = 7;
            this.LastSucceededLabel.Text = "Last Succeeded:";
            this.LastSucceededLabel.UseAppStyling = false;
            // 
            // ToolTipManager
            // 
            this.ToolTipManager.AutoPopDelay = 8000;
            this.ToolTipManager.ContainingControl = this;
            this.ToolTipManager.InitialDelay = 250;
            // 
            // FailuresGroupItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.LastSucceededTimeLabel);
            this.Controls.Add(this.LastSucceededLabel);
            this.Controls.Add(this.FailedTimeLabel);
            this.Controls.Add(this.FailedLabel);
            this.Controls.Add(this.MessageLabel);
            this.Controls.Add(this.IconLabel);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Name = "FailuresGroupItem";
            this.Size = new System.Drawing.Size(506, 38);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label IconLabel;
        private Infragistics.Win.Misc.UltraLabel MessageLabel;
        private Infragistics.Win.Misc.UltraLabel FailedLabel;
        private Infragistics.Win.Misc.UltraLabel FailedTimeLabel;
        private Infragistics.Win.Misc.UltraLabel LastSucceededTimeLabel;
        private Infragistics.Win.Misc.UltraLabel LastSucceededLabel;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ToolTipManager;
    }
}
