namespace SybeVan.ImageManager.Client.Controls
{
    partial class HeadStartJobViewItem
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
        ///    Localize non-injected strings in this component.
        /// </summary>
        private void LocalizeComponent()
        {
            this.TargetsListView.MainColumn.Text = Properties.Strings.HeadStartJobViewItem_Column_Source;
            foreach(Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn C in this.TargetsListView.SubItemColumns)
                C.Text = Properties.Strings.ResourceManager.GetString(C.Text, Properties.Strings.Culture);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("Status");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn3 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("Destination");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn2 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("LastApplied");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            this.TargetsPanel = new System.Windows.Forms.Panel();
            this.TargetsListView = new ListView();
            this.HeaderLabel = new Infragistics.Win.Misc.UltraLabel();
            this.SpacerLeftLabel = new Infragistics.Win.Misc.UltraLabel();
            this.SpacerRightLabel = new Infragistics.Win.Misc.UltraLabel();
            this.SpacerTopLabel = new Infragistics.Win.Misc.UltraLabel();
            this.SpacerBottomLabel = new Infragistics.Win.Misc.UltraLabel();
            this.TargetsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TargetsListView)).BeginInit();
            this.SuspendLayout();
            // 
            // TargetsPanel
            // 
            this.TargetsPanel.AutoScroll = true;
            this.TargetsPanel.BackColor = System.Drawing.Color.Transparent;
            this.TargetsPanel.Controls.Add(this.TargetsListView);
            this.TargetsPanel.Controls.Add(this.HeaderLabel);
            this.TargetsPanel.Controls.Add(this.SpacerLeftLabel);
            this.TargetsPanel.Controls.Add(this.SpacerRightLabel);
            this.TargetsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TargetsPanel.Location = new System.Drawing.Point(0, 2);
            this.TargetsPanel.Name = "TargetsPanel";
            this.TargetsPanel.Padding = new System.Windows.Forms.Padding(1);
            this.TargetsPanel.Size = new System.Drawing.Size(587, 126);
            this.TargetsPanel.TabIndex = 9;
            // 
            // TargetsListView
            // 
            appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.TargetsListView.Appearance = appearance25;
            ultraListViewSubItemColumn1.Key = "Status";
            ultraListViewSubItemColumn1.Text = "HeadStartJobViewItem_Column_Status";
            ultraListViewSubItemColumn1.Width = 111;
            this.TargetsListView.AutoSizedColumn = ultraListViewSubItemColumn1;
            this.TargetsListView.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.TargetsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TargetsListView.HotTrackColumnHeaders = true;
            appearance27.Image = Properties.Resources.Volume_16x16;
            this.TargetsListView.ItemSettings.Appearance = appearance27;
            this.TargetsListView.ItemSettings.HideSelection = false;
            this.TargetsListView.ItemSettings.HotTracking = true;
            this.TargetsListView.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.None;
            this.TargetsListView.Location = new System.Drawing.Point(3, 25);
            this.TargetsListView.MainColumn.Key = "Source";
            this.TargetsListView.MainColumn.Sorting = Infragistics.Win.UltraWinListView.Sorting.None;
            this.TargetsListView.MainColumn.Text = "HeadStartJobViewItem_Column_Source";
            this.TargetsListView.MainColumn.Width = 155;
            this.TargetsListView.Name = "TargetsListView";
            this.TargetsListView.Size = new System.Drawing.Size(581, 100);
            ultraListViewSubItemColumn3.Key = "Destination";
            ultraListViewSubItemColumn3.Text = "HeadStartJobViewItem_Column_Destination";
            ultraListViewSubItemColumn3.Width = 155;
            ultraListViewSubItemColumn2.Key = "LastApplied";
            ultraListViewSubItemColumn2.Text = "HeadStartJobViewItem_Column_LastApplied";
            ultraListViewSubItemColumn2.Width = 160;
            this.TargetsListView.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            ultraListViewSubItemColumn3,
            ultraListViewSubItemColumn2,
            ultraListViewSubItemColumn1});
            this.TargetsListView.TabIndex = 5;
            this.TargetsListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.TargetsListView.ViewSettingsDetails.AllowColumnMoving = false;
            this.TargetsListView.ViewSettingsDetails.ColumnAutoSizeMode = Infragistics.Win.UltraWinListView.ColumnAutoSizeMode.VisibleItemsAndHeader;
            this.TargetsListView.ViewSettingsDetails.FullRowSelect = true;
            this.TargetsListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChildControl_KeyDown);
            this.TargetsListView.DoubleClick += new System.EventHandler(this.ChildControl_DoubleClick);
            this.TargetsListView.MouseEnter += new System.EventHandler(this.ChildControl_MouseEnter);
            this.TargetsListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChildControl_MouseDown);
            this.TargetsListView.MouseLeave += new System.EventHandler(this.ChildControl_MouseLeave);
            // 
            // HeaderLabel
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.TextVAlignAsString = "Middle";
            this.HeaderLabel.Appearance = appearance1;
            this.HeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderLabel.Location = new System.Drawing.Point(3, 1);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(581, 24);
            this.HeaderLabel.TabIndex = 6;
            this.HeaderLabel.Text = "  [JobName]";
            this.HeaderLabel.DoubleClick += new System.EventHandler(this.ChildControl_DoubleClick);
            this.HeaderLabel.MouseLeave += new System.EventHandler(this.ChildControl_MouseLeave);
            this.HeaderLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChildControl_MouseDown);
            this.HeaderLabel.MouseEnter += new System.EventHandler(this.ChildControl_MouseEnter);
            this.HeaderLabel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChildControl_KeyDown);
            // 
            // SpacerLeftLabel
            // 
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.SpacerLeftLabel.Appearance = appearance2;
            this.SpacerLeftLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.SpacerLeftLabel.Location = new System.Drawing.Point(1, 1);
            this.SpacerLeftLabel.Name = "SpacerLeftLabel";
            this.SpacerLeftLabel.Size = new System.Drawing.Size(2, 124);
            this.SpacerLeftLabel.TabIndex = 7;
            this.SpacerLeftLabel.DoubleClick += new System.EventHandler(this.ChildControl_DoubleClick);
            this.SpacerLeftLabel.MouseLeave += new System.EventHandler(this.ChildControl_MouseLeave);
            this.SpacerLeftLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChildControl_MouseDown);
            this.SpacerLeftLabel.MouseEnter += new System.EventHandler(this.ChildControl_MouseEnter);
            this.SpacerLeftLabel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChildControl_KeyDown);
            // 
            // SpacerRightLabel
            // 
            appearance24.BackColor = System.Drawing.SystemColors.Window;
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.SpacerRightLabel.Appearance = appearance24;
            this.SpacerRightLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.SpacerRightLabel.Location = new System.Drawing.Point(584, 1);
            this.SpacerRightLabel.Name = "SpacerRightLabel";
            this.SpacerRightLabel.Size = new System.Drawing.Size(2, 124);
            this.SpacerRightLabel.TabIndex = 8;
            this.SpacerRightLabel.DoubleClick += new System.EventHandler(this.ChildControl_DoubleClick);
            this.SpacerRightLabel.MouseLeave += new System.EventHandler(this.ChildControl_MouseLeave);
            this.SpacerRightLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChildControl_MouseDown);
            this.SpacerRightLabel.MouseEnter += new System.EventHandler(this.ChildControl_MouseEnter);
            this.SpacerRightLabel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChildControl_KeyDown);
            // 
            // SpacerTopLabel
            // 
            appearance26.BackColor = System.Drawing.SystemColors.Window;
            appearance26.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            this.SpacerTopLabel.Appearance = appearance26;
            this.SpacerTopLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SpacerTopLabel.Location = new System.Drawing.Point(0, 0);
            this.SpacerTopLabel.Name = "SpacerTopLabel";
            this.SpacerTopLabel.Size = new System.Drawing.Size(587, 2);
            this.SpacerTopLabel.TabIndex = 10;
            this.SpacerTopLabel.DoubleClick += new System.EventHandler(this.ChildControl_DoubleClick);
            this.SpacerTopLabel.MouseLeave += new System.EventHandler(this.ChildControl_MouseLeave);
            this.SpacerTopLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChildControl_MouseDown);
            this.SpacerTopLabel.MouseEnter += new System.EventHandler(this.ChildControl_MouseEnter);
            this.SpacerTopLabel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChildControl_KeyDown);
            // 
            // SpacerBottomLabel
            // 
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            this.SpacerBottomLabel.Appearance = appearance23;
            this.SpacerBottomLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.SpacerBottomLabel.Location = new System.Drawing.Point(0, 128);
            this.SpacerBottomLabel.Name = "SpacerBottomLabel";
            this.SpacerBottomLabel.Size = new System.Drawing.Size(587, 2);
            this.SpacerBottomLabel.TabIndex = 11;
            this.SpacerBottomLabel.DoubleClick += new System.EventHandler(this.ChildControl_DoubleClick);
            this.SpacerBottomLabel.MouseLeave += new System.EventHandler(this.ChildControl_MouseLeave);
            this.SpacerBottomLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChildControl_MouseDown);
            this.SpacerBottomLabel.MouseEnter += new System.EventHandler(this.ChildControl_MouseEnter);
            this.SpacerBottomLabel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChildControl_KeyDown);
            // 
            // HeadStartJobViewItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.TargetsPanel);
            this.Controls.Add(this.SpacerTopLabel);
            this.Controls.Add(this.SpacerBottomLabel);
            this.DoubleBuffered = true;
            this.Name = "HeadStartJobViewItem";
            this.Size = new System.Drawing.Size(587, 130);
            this.TargetsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TargetsListView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Infragistics.Win.AppearanceBase m_normalAppearance;
        private Infragistics.Win.AppearanceBase m_hotTrackAppearance;
        private Infragistics.Win.AppearanceBase m_selectedAppearance;
        private System.Windows.Forms.Panel TargetsPanel;
        private ListView TargetsListView;
        private Infragistics.Win.Misc.UltraLabel HeaderLabel;
        private Infragistics.Win.Misc.UltraLabel SpacerRightLabel;
        private Infragistics.Win.Misc.UltraLabel SpacerLeftLabel;
        private Infragistics.Win.Misc.UltraLabel SpacerTopLabel;
        private Infragistics.Win.Misc.UltraLabel SpacerBottomLabel;
    }
}
