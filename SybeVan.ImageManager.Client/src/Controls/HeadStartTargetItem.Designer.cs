using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Interface;

using Infragistics.Win;

namespace SybeVan.ImageManager.Client.Controls
{
    partial class HeadStartTargetItem
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label BracketIconLabel;
        private Infragistics.Win.Misc.UltraLabel TargetPromptLabel;
        private Infragistics.Win.Misc.UltraLabel SourcePromptLabel;
        private Infragistics.Win.Misc.UltraLabel PointInTimeLabel;
        private Infragistics.Win.Misc.UltraLabel StatusLabel;
        private System.Windows.Forms.Panel TargetPanel;
        private Infragistics.Win.Misc.UltraLabel SourceLabel;
        private Infragistics.Win.Misc.UltraLabel TargetLabel;
        private System.Windows.Forms.ToolTip ToolTip;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.BracketIconLabel = new System.Windows.Forms.Label();
            this.TargetPromptLabel = new Infragistics.Win.Misc.UltraLabel();
            this.SourcePromptLabel = new Infragistics.Win.Misc.UltraLabel();
            this.PointInTimeLabel = new Infragistics.Win.Misc.UltraLabel();
            this.StatusLabel = new Infragistics.Win.Misc.UltraLabel();
            this.TargetPanel = new System.Windows.Forms.Panel();
            this.SourceLabel = new Infragistics.Win.Misc.UltraLabel();
            this.TargetLabel = new Infragistics.Win.Misc.UltraLabel();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.TargetPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BracketIconLabel
            // 
            this.BracketIconLabel.BackColor = System.Drawing.Color.Transparent;
            this.BracketIconLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.BracketIconLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.BracketIconLabel.Image = global::SybeVan.ImageManager.Client.Properties.Resources.HeadStart_Target_Active_9x37;
            this.BracketIconLabel.Location = new System.Drawing.Point(0, 0);
            this.BracketIconLabel.Name = "BracketIconLabel";
            this.BracketIconLabel.Size = new System.Drawing.Size(9, 43);
            this.BracketIconLabel.TabIndex = 17;
            // 
            // TargetPromptLabel
            // 
            appearance3.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Activity_HeadStart_16x16;
            appearance3.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.TargetPromptLabel.Appearance = appearance3;
            this.TargetPromptLabel.Location = new System.Drawing.Point(12, 3);
            this.TargetPromptLabel.Name = "TargetPromptLabel";
            this.TargetPromptLabel.Size = new System.Drawing.Size(75, 16);
            this.TargetPromptLabel.StyleSetName = "Label_Footer_Data";
            this.TargetPromptLabel.TabIndex = 21;
            this.TargetPromptLabel.Text = " Target:";
            this.TargetPromptLabel.WrapText = false;
            // 
            // SourcePromptLabel
            // 
            appearance4.Image = global::SybeVan.ImageManager.Client.Properties.Resources.HeadStart_Source_16x16;
            appearance4.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.SourcePromptLabel.Appearance = appearance4;
            this.SourcePromptLabel.Location = new System.Drawing.Point(12, 24);
            this.SourcePromptLabel.Name = "SourcePromptLabel";
            this.SourcePromptLabel.Size = new System.Drawing.Size(75, 16);
            this.SourcePromptLabel.StyleSetName = "Label_Footer_Data";
            this.SourcePromptLabel.TabIndex = 22;
            this.SourcePromptLabel.Text = " Source:";
            this.SourcePromptLabel.WrapText = false;
            // 
            // PointInTimeLabel
            // 
            appearance16.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.PointInTimeLabel.Appearance = appearance16;
            this.PointInTimeLabel.Location = new System.Drawing.Point(353, 3);
            this.PointInTimeLabel.Name = "PointInTimeLabel";
            this.PointInTimeLabel.Size = new System.Drawing.Size(137, 16);
            this.PointInTimeLabel.StyleSetName = "Label_Footer_Data";
            this.PointInTimeLabel.TabIndex = 23;
            this.PointInTimeLabel.Text = "[12/25/2020 12:45 AM]";
            this.PointInTimeLabel.WrapText = false;
            // 
            // StatusLabel
            // 
            this.StatusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance17.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.StatusLabel.Appearance = appearance17;
            this.StatusLabel.Location = new System.Drawing.Point(496, 3);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(163, 16);
            this.StatusLabel.StyleSetName = "Label_Footer_Data";
            this.StatusLabel.TabIndex = 24;
            this.StatusLabel.Text = "[HSR Target Status Text]";
            this.StatusLabel.WrapText = false;
            // 
            // TargetPanel
            // 
            this.TargetPanel.Controls.Add(this.SourceLabel);
            this.TargetPanel.Controls.Add(this.TargetLabel);
            this.TargetPanel.Controls.Add(this.BracketIconLabel);
            this.TargetPanel.Controls.Add(this.StatusLabel);
            this.TargetPanel.Controls.Add(this.TargetPromptLabel);
            this.TargetPanel.Controls.Add(this.PointInTimeLabel);
            this.TargetPanel.Controls.Add(this.SourcePromptLabel);
            this.TargetPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TargetPanel.Location = new System.Drawing.Point(0, 0);
            this.TargetPanel.Name = "TargetPanel";
            this.TargetPanel.Size = new System.Drawing.Size(657, 43);
            this.TargetPanel.TabIndex = 25;
            // 
            // SourceLabel
            // 
            appearance18.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.SourceLabel.Appearance = appearance18;
            this.SourceLabel.Location = new System.Drawing.Point(93, 24);
            this.SourceLabel.Name = "SourceLabel";
            this.SourceLabel.Size = new System.Drawing.Size(254, 16);
            this.SourceLabel.StyleSetName = "Label_Footer_Data";
            this.SourceLabel.TabIndex = 26;
            this.SourceLabel.Text = "[SourceBaseFilename]";
            this.SourceLabel.WrapText = false;
            // 
            // TargetLabel
            // 
            appearance5.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.TargetLabel.Appearance = appearance5;
            this.TargetLabel.Location = new System.Drawing.Point(93, 3);
            this.TargetLabel.Name = "TargetLabel";
            this.TargetLabel.Size = new System.Drawing.Size(254, 16);
            this.TargetLabel.StyleSetName = "Label_Footer_Data";
            this.TargetLabel.TabIndex = 25;
            this.TargetLabel.Text = "[DestinationPath]";
            this.TargetLabel.WrapText = false;
            // 
            // HeadStartTargetItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.TargetPanel);
            this.Name = "HeadStartTargetItem";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.Size = new System.Drawing.Size(657, 45);
            this.TargetPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
