/*
 * Builds an explorer bar with one group of six folder tasks and enables or disables them from the
 * state of a folders list view. The constructor first creates the items with English text, then
 * replaces their text and tooltips with localized strings, and then sets which items are enabled.
 * RefreshContents can be called again whenever the list or its selection changes. Each item
 * property looks its item up by key in Groups[0], so that group must stay first.
 */
using System.Collections.Generic;
using Infragistics.Win.UltraWinExplorerBar;
using SybeVan.ImageManager.Client.Properties;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win;

namespace SybeVan.ImageManager.Client.Controls
{
    public class FolderTasksExplorerBar : TasksExplorerBar
    {
        /// <summary>
        /// Must run after InitializeComponent, because Groups[0] and the keyed items have to exist
        /// before they can be localized.
        /// </summary>
        private void LocalizeComponent()
        {
            Localizer localizer = new Localizer();

            localizer.Localize(Groups[0],
                "FolderTasksExplorerBar_Title");

            localizer.Localize(ManageItem,
                "FolderTasksExplorerBar_Manage", "FolderTasksExplorerBar_Manage_Tooltip");

            localizer.Localize(UnmanageItem,
                "FolderTasksExplorerBar_Unmanage", "FolderTasksExplorerBar_Unmanage_Tooltip");

            localizer.Localize(VerificationSettingsItem,
                "FolderTasksExplorerBar_VerificationSettings", "FolderTasksExplorerBar_VerificationSettings_Tooltip");

            localizer.Localize(ConsolidationSettingsItem,
                "FolderTasksExplorerBar_ConsolidationSettings", "FolderTasksExplorerBar_ConsolidationSettings_Tooltip");

            localizer.Localize(RetentionSettingsItem,
                "FolderTasksExplorerBar_RetentionSettings", "FolderTasksExplorerBar_RetentionSettings_Tooltip");

            localizer.Localize(FolderSettingsItem,
                "FolderTasksExplorerBar_FolderSettings", "FolderTasksExplorerBar_FolderSettings_Tooltip");
        }


        /// <summary>
        /// The Key strings assigned here are the ones the item properties look up, so renaming a
        /// key here breaks the matching property.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup foldersGroup;
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem manageFolderItem;
            Infragistics.Win.Appearance manageFolderImage;
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem unmanageFolderItem;
            Infragistics.Win.Appearance unmanageFolderImage;
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem verificationSettingsItem;
            Infragistics.Win.Appearance verificationSettingsIcon;
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem consolidationSettingsItem;
            Infragistics.Win.Appearance consolidationSettingsIcon;
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem retentionSettingsItem;
            Infragistics.Win.Appearance retentionSettingsIcon;
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem folderSettingsItem;
            Infragistics.Win.Appearance folderSettingsIcon;
            Infragistics.Win.Appearance headerBarAppearance;

            foldersGroup = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            manageFolderItem = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            manageFolderImage = new Infragistics.Win.Appearance();
            unmanageFolderItem = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            unmanageFolderImage = new Infragistics.Win.Appearance();
            verificationSettingsItem = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            verificationSettingsIcon = new Infragistics.Win.Appearance();
            consolidationSettingsItem = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            consolidationSettingsIcon = new Infragistics.Win.Appearance();
            retentionSettingsItem = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            retentionSettingsIcon = new Infragistics.Win.Appearance();
            folderSettingsItem = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            folderSettingsIcon = new Infragistics.Win.Appearance();
            headerBarAppearance = new Infragistics.Win.Appearance();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();

            // manageFolderItem
            manageFolderItem.Key = "Manage";
            manageFolderImage.Image = Resources.Folder_Manage_16x16;
            manageFolderItem.Settings.AppearancesSmall.Appearance = manageFolderImage;
            manageFolderItem.Text = "&Start Managing Folder...";
            manageFolderItem.ToolTipText = "Start managing folder containing ShadowProtect image files";
            // unmanageFolderItem
            unmanageFolderItem.Key = "Unmanage";
            unmanageFolderImage.Image = Resources.Folder_Unmanage_16x16;
            unmanageFolderItem.Settings.AppearancesSmall.Appearance = unmanageFolderImage;
            unmanageFolderItem.Text = "S&top Managing Folder";
            unmanageFolderItem.ToolTipText = "Stop managing selected folder";
            // verificationSettingsItem
            verificationSettingsItem.Key = "VerificationSettings";
            verificationSettingsIcon.Image = Resources.Folder_Verification_16x16;
            verificationSettingsItem.Settings.AppearancesSmall.Appearance = verificationSettingsIcon;
            verificationSettingsItem.Text = "&Verification Settings...";
            verificationSettingsItem.ToolTipText = "Edit selected folder's verification settings";
            // consolidationSettingsItem
            consolidationSettingsItem.Key = "ConsolidationSettings";
            consolidationSettingsIcon.Image = Resources.Folder_Consolidation_16x16;
            consolidationSettingsItem.Settings.AppearancesSmall.Appearance = consolidationSettingsIcon;
            consolidationSettingsItem.Text = "C&onsolidation Settings...";
            consolidationSettingsItem.ToolTipText = "Edit selected folder's consolidation schedule";
            // retentionSettingsItem
            retentionSettingsItem.Key = "RetentionSettings";
            retentionSettingsIcon.Image = Resources.Folder_Retention_16x16;
            retentionSettingsItem.Settings.AppearancesSmall.Appearance = retentionSettingsIcon;
            retentionSettingsItem.Text = "R&etention Settings...";
            retentionSettingsItem.ToolTipText = "Edit selected folder's retention policy";
            // folderSettingsItem
            folderSettingsItem.Key = "FolderSettings";
            folderSettingsIcon.Image = Resources.Settings_16x16;
            folderSettingsItem.Settings.AppearancesSmall.Appearance = folderSettingsIcon;
            folderSettingsItem.Text = "&Folder Settings...";
            folderSettingsItem.ToolTipText = "Edit selected folder's settings";
            // foldersGroup
            foldersGroup.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            manageFolderItem,
            unmanageFolderItem,
            verificationSettingsItem,
            consolidationSettingsItem,
            retentionSettingsItem,
            folderSettingsItem});
            foldersGroup.Key = "FolderTasks";
            foldersGroup.Text = "Managed Folder Tasks";
            // this
            this.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {foldersGroup});
            headerBarAppearance.TextHAlignAsString = "Left";
            this.GroupSettings.AppearancesSmall.HeaderAppearance = headerBarAppearance;
            this.GroupSettings.ItemAreaOuterMargins.Top = 0;
            this.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.SmallImagesWithText;
            this.ItemSettings.AllowDragCopy = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            this.ItemSettings.AllowDragMove = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            this.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.ItemSettings.Height = 22;
            this.ItemSettings.HotTrackStyle = Infragistics.Win.UltraWinExplorerBar.ItemHotTrackStyle.HighlightEntireItem;
            this.ItemSettings.Indent = 0;
            this.ItemSettings.UseMnemonics = Infragistics.Win.DefaultableBoolean.True;
            this.Size = new System.Drawing.Size(123, 169);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }


        public FolderTasksExplorerBar(UltraListView foldersListView)
        {
            InitializeComponent();

            LocalizeComponent();

            RefreshContents(foldersListView);
        }


        public UltraExplorerBarItem ManageItem
        {
            get { return Groups[0].Items["Manage"]; }
        }


        public UltraExplorerBarItem UnmanageItem
        {
            get { return Groups[0].Items["Unmanage"]; }
        }


        public UltraExplorerBarItem VerificationSettingsItem
        {
            get { return Groups[0].Items["VerificationSettings"]; }
        }


        public UltraExplorerBarItem ConsolidationSettingsItem
        {
            get { return Groups[0].Items["ConsolidationSettings"]; }
        }


        public UltraExplorerBarItem RetentionSettingsItem
        {
            get { return Groups[0].Items["RetentionSettings"]; }
        }


        public UltraExplorerBarItem FolderSettingsItem
        {
            get { return Groups[0].Items["FolderSettings"]; }
        }


        /// <summary>
        /// A null list view disables all items. Otherwise Manage is always enabled, and the other
        /// five items need at least one selected row. For example, a list with 0 selected rows
        /// enables Manage and disables the rest.
        /// </summary>
        public void RefreshContents(UltraListView foldersListView)
        {
            ManageItem.Settings.Enabled = foldersListView == null ? DefaultableBoolean.False : DefaultableBoolean.True;

            UnmanageItem.Settings.Enabled = foldersListView == null ||
                foldersListView.SelectedItems.Count == 0 ? DefaultableBoolean.False : DefaultableBoolean.True;

            FolderSettingsItem.Settings.Enabled = foldersListView == null ||
                foldersListView.SelectedItems.Count == 0 ? DefaultableBoolean.False : DefaultableBoolean.True;

            // The three settings items copy FolderSettingsItem's value, so that value must be
            // assigned first.
            VerificationSettingsItem.Settings.Enabled =
            ConsolidationSettingsItem.Settings.Enabled =
            RetentionSettingsItem.Settings.Enabled = FolderSettingsItem.Settings.Enabled;
        }
    }
}
