using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Interface;

using Infragistics.Win.UltraWinExplorerBar;

namespace SybeVan.ImageManager.Client.Controls
{
    partial class HelpTasksExplorerBar
    {
        private void InitializeComponent()
        {
            UltraExplorerBarGroup ultraExplorerBarGroup1 = new UltraExplorerBarGroup();
			UltraExplorerBarItem ultraExplorerBarItem1 = new UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraExplorerBarItem1
            // 
            ultraExplorerBarItem1.Key = "Contents";
            appearance1.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Help_16x16;
            ultraExplorerBarItem1.Settings.AppearancesSmall.Appearance = appearance1;
            ultraExplorerBarItem1.Text = "View &Help Contents";
            ultraExplorerBarItem1.ToolTipText = "View Help Contents";
            // 
            // ultraExplorerBarGroup1
            // 
            ultraExplorerBarGroup1.Items.AddRange(new UltraExplorerBarItem[] {
            ultraExplorerBarItem1});
            ultraExplorerBarGroup1.Key = "Help";
            ultraExplorerBarGroup1.Text = "Help Tasks";
            this.Groups.AddRange(new UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1});
            // 
            // GroupSettings
            // 
            appearance2.TextHAlignAsString = "Left";
            this.GroupSettings.AppearancesSmall.HeaderAppearance = appearance2;
            this.GroupSettings.ItemAreaOuterMargins.Top = 0;
            this.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.SmallImagesWithText;
            // 
            // ItemSettings
            // 
            this.ItemSettings.AllowDragCopy = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            this.ItemSettings.AllowDragMove = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            this.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.ItemSettings.Height = 22;
            this.ItemSettings.HotTrackStyle = Infragistics.Win.UltraWinExplorerBar.ItemHotTrackStyle.HighlightEntireItem;
            this.ItemSettings.Indent = 0;
            this.ItemSettings.UseMnemonics = Infragistics.Win.DefaultableBoolean.True;
            // 
            // HelpTasksExplorerBar
            // 
            this.Size = new System.Drawing.Size(123, 56);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
