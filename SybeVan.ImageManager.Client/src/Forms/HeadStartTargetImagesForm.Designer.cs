namespace SybeVan.ImageManager.Client.Forms
{
    partial class HeadStartTargetImagesForm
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
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("Filename");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn2 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("Type");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn3 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("Size");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HeadStartTargetImagesForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.ImagesListView = new SybeVan.ImageManager.Client.Controls.ListView();
            this.TopSpacerLabel = new Infragistics.Win.Misc.UltraLabel();
            this.PasswordPanel = new System.Windows.Forms.Panel();
            this.PasswordTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.PasswordLabel = new Infragistics.Win.Misc.UltraLabel();
            this.DescriptionLabel = new Infragistics.Win.Misc.UltraLabel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesListView)).BeginInit();
            this.PasswordPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PasswordTextEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // CancelButton_
            // 
            this.CancelButton_.Location = new System.Drawing.Point(345, 12);
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(263, 12);
            this.SaveButton.Text = "&OK";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ImagesListView);
            this.panel1.Controls.Add(this.TopSpacerLabel);
            this.panel1.Controls.Add(this.PasswordPanel);
            this.panel1.Controls.Add(this.DescriptionLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(8, 0, 9, 0);
            this.panel1.Size = new System.Drawing.Size(434, 245);
            this.panel1.TabIndex = 101;
            // 
            // ImagesListView
            // 
            ultraListViewSubItemColumn1.Key = "Filename";
            ultraListViewSubItemColumn1.Text = "HeadStartTargetImagesForm_Column_Filename";
            ultraListViewSubItemColumn1.VisiblePositionInDetailsView = 2;
            ultraListViewSubItemColumn1.Width = 190;
            this.ImagesListView.AutoSizedColumn = ultraListViewSubItemColumn1;
            this.ImagesListView.Dock = System.Windows.Forms.DockStyle.Fill;
            appearance1.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Backups_Point_16x16;
            this.ImagesListView.GroupAppearance = appearance1;
            this.ImagesListView.GroupHeaderMargins.Bottom = 5;
            this.ImagesListView.GroupHeaderMargins.Top = 15;
            this.ImagesListView.HotTrackColumnHeaders = true;
            this.ImagesListView.ItemSettings.HideSelection = false;
            this.ImagesListView.ItemSettings.HotTracking = true;
            this.ImagesListView.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
            this.ImagesListView.Location = new System.Drawing.Point(8, 25);
            this.ImagesListView.MainColumn.Key = "Volume";
            this.ImagesListView.MainColumn.Text = "HeadStartTargetImagesForm_Column_Volume";
            this.ImagesListView.MainColumn.VisiblePositionInDetailsView = 0;
            this.ImagesListView.MainColumn.Width = 75;
            this.ImagesListView.Name = "ImagesListView";
            this.ImagesListView.Size = new System.Drawing.Size(417, 183);
            ultraListViewSubItemColumn2.Key = "Type";
            ultraListViewSubItemColumn2.Text = "HeadStartTargetImagesForm_Column_Type";
            ultraListViewSubItemColumn2.VisiblePositionInDetailsView = 1;
            ultraListViewSubItemColumn2.Width = 60;
            ultraListViewSubItemColumn3.Key = "Size";
            ultraListViewSubItemColumn3.Text = "HeadStartTargetImagesForm_Column_FileSize";
            ultraListViewSubItemColumn3.VisiblePositionInDetailsView = 3;
            ultraListViewSubItemColumn3.Width = 90;
            this.ImagesListView.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            ultraListViewSubItemColumn1,
            ultraListViewSubItemColumn2,
            ultraListViewSubItemColumn3});
            this.ImagesListView.TabIndex = 103;
            this.ImagesListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.ImagesListView.ViewSettingsDetails.AllowColumnMoving = false;
            this.ImagesListView.ViewSettingsDetails.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.ImagesListView.ViewSettingsDetails.ColumnAutoSizeMode = Infragistics.Win.UltraWinListView.ColumnAutoSizeMode.DataContent;
            this.ImagesListView.ViewSettingsDetails.FullRowSelect = true;
            this.ImagesListView.ItemCheckStateChanged += new Infragistics.Win.UltraWinListView.ItemCheckStateChangedEventHandler(this.ImagesListView_ItemCheckStateChanged);
            // 
            // TopSpacerLabel
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.TextVAlignAsString = "Bottom";
            this.TopSpacerLabel.Appearance = appearance3;
            this.TopSpacerLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopSpacerLabel.Location = new System.Drawing.Point(8, 23);
            this.TopSpacerLabel.Name = "TopSpacerLabel";
            this.TopSpacerLabel.Size = new System.Drawing.Size(417, 2);
            this.TopSpacerLabel.TabIndex = 137;
            // 
            // PasswordPanel
            // 
            this.PasswordPanel.Controls.Add(this.PasswordTextEditor);
            this.PasswordPanel.Controls.Add(this.PasswordLabel);
            this.PasswordPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PasswordPanel.Location = new System.Drawing.Point(8, 208);
            this.PasswordPanel.Name = "PasswordPanel";
            this.PasswordPanel.Padding = new System.Windows.Forms.Padding(0, 14, 0, 3);
            this.PasswordPanel.Size = new System.Drawing.Size(417, 37);
            this.PasswordPanel.TabIndex = 105;
            // 
            // PasswordTextEditor
            // 
            this.PasswordTextEditor.AutoSize = false;
            this.PasswordTextEditor.Dock = System.Windows.Forms.DockStyle.Right;
            this.PasswordTextEditor.Location = new System.Drawing.Point(237, 14);
            this.PasswordTextEditor.Name = "PasswordTextEditor";
            this.PasswordTextEditor.PasswordChar = '●';
            this.PasswordTextEditor.Size = new System.Drawing.Size(180, 20);
            this.PasswordTextEditor.TabIndex = 112;
            // 
            // PasswordLabel
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.TextVAlignAsString = "Middle";
            this.PasswordLabel.Appearance = appearance4;
            this.PasswordLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.PasswordLabel.Location = new System.Drawing.Point(0, 14);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new System.Drawing.Size(233, 20);
            this.PasswordLabel.TabIndex = 111;
            this.PasswordLabel.Text = "HeadStartTargetImagesForm_Password";
            // 
            // DescriptionLabel
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            appearance5.TextVAlignAsString = "Bottom";
            this.DescriptionLabel.Appearance = appearance5;
            this.DescriptionLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.DescriptionLabel.Location = new System.Drawing.Point(8, 0);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(417, 23);
            this.DescriptionLabel.TabIndex = 106;
            this.DescriptionLabel.Text = "HeadStartTargetImagesForm_Description";
            // 
            // HeadStartTargetImagesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(441, 302);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = true;
            this.Name = "HeadStartTargetImagesForm";
            this.Text = "HeadStartTargetImagesForm_Title";
            this.ValidateSettings += new System.EventHandler(this.HeadStartTargetImagesForm_ValidateSettings);
            this.LoadSettings += new System.EventHandler(this.HeadStartTargetImagesForm_LoadSettings);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ImagesListView)).EndInit();
            this.PasswordPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PasswordTextEditor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private SybeVan.ImageManager.Client.Controls.ListView ImagesListView;
        private System.Windows.Forms.Panel PasswordPanel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor PasswordTextEditor;
        private Infragistics.Win.Misc.UltraLabel PasswordLabel;
        private Infragistics.Win.Misc.UltraLabel DescriptionLabel;
        private Infragistics.Win.Misc.UltraLabel TopSpacerLabel;
    }
}
