/*
 * Builds a single-group task bar of agent commands, translates its labels, and enables or disables
 * the commands depending on whether an agent is selected. The constructor runs
 * InitializeComponent, then LocalizeComponent, then RefreshContents. The accessors find items by
 * key in the first group, so the designer setup must come first. RefreshContents can be called
 * again later when the selection changes.
 */
using System.Collections.Generic;
using SybeVan.ImageManager.Interface;
using Infragistics.Win.UltraWinExplorerBar;
using SybeVan.ImageManager.Client.Properties;
using Infragistics.Win;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// Control containing links to common tasks a user may want to perform related to Agents
    /// </summary>
    public class AgentTasksExplorerBar : TasksExplorerBar
    {
        /// <summary>
        /// Create new instance of AgentTasksExplorerBar
        /// </summary>
        ///<param name="agent">Agent node</param>
        public AgentTasksExplorerBar(IAgent agent)
        {
            // Must run first: Groups is empty until this adds the group, and every accessor
            // indexes Groups[0].
            InitializeComponent();
            LocalizeComponent();
            RefreshContents(agent);
        }

        #region Accessors

        /// <summary>
        /// Get Connect agent button
        /// </summary>
        public UltraExplorerBarItem ConnectItem
        {
            // The key string has to match the Key assigned in InitializeComponent, or the lookup
            // will not find the item.
            get { return Groups[0].Items["Connect"]; }
        }

        /// <summary>
        /// Get Disconnect agent button
        /// </summary>
        public UltraExplorerBarItem DisconnectItem
        {
            get { return Groups[0].Items["Disconnect"]; }
        }

        /// <summary>
        /// Get Start Processing agent button
        /// </summary>
        public UltraExplorerBarItem StartProcessingItem
        {
            get { return Groups[0].Items["StartProcessing"]; }
        }

        /// <summary>
        /// Get Notification Settings button
        /// </summary>
        public UltraExplorerBarItem NotificationSettingsItem
        {
            get { return Groups[0].Items["NotificationSettings"]; }
        }

        /// <summary>
        /// Get Agent Licensing button
        /// </summary>
        public UltraExplorerBarItem AgentLicensingItem
        {
            get { return Groups[0].Items["Licensing"]; }
        }

        /// <summary>
        /// Get Agent Settings button
        /// </summary>
        public UltraExplorerBarItem AgentSettingsItem
        {
            get { return Groups[0].Items["AgentSettings"]; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Updates controls based on current selection
        /// </summary>
        /// <param name="agent">The currently selected agent</param>
        public void RefreshContents(IAgent agent)
        {
            // Example: a null agent leaves only Connect enabled and disables the other five
            // accessor items. A non-null agent enables all six.
            DefaultableBoolean isEnabled = agent == null ? DefaultableBoolean.False : DefaultableBoolean.True;
            // Connect stays enabled even without a selection, so the user can always open a
            // connection.
            ConnectItem.Settings.Enabled = DefaultableBoolean.True;
            DisconnectItem.Settings.Enabled = isEnabled;
            StartProcessingItem.Settings.Enabled = isEnabled;
            NotificationSettingsItem.Settings.Enabled = isEnabled;
            AgentLicensingItem.Settings.Enabled = isEnabled;
            // The item keyed "Refresh" has no accessor and is not changed here, so it keeps its
            // designer settings.
            AgentSettingsItem.Settings.Enabled = isEnabled;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Each call passes the item plus a text resource key and, for items, a tooltip resource
        /// key. The group gets only a title key.
        /// </summary>
        private void LocalizeComponent()
        {
            Localizer localizer = new Localizer();
            localizer.Localize(Groups[0], "AgentTasksExplorerBar_Title");
            localizer.Localize(ConnectItem, "AgentTasksExplorerBar_Connect",
                "AgentTasksExplorerBar_Connect_Tooltip");
            localizer.Localize(DisconnectItem, "AgentTasksExplorerBar_Disconnect",
                "AgentTasksExplorerBar_Disconnect_Tooltip");
            localizer.Localize(StartProcessingItem, "AgentTasksExplorerBar_Process",
                "AgentTasksExplorerBar_Process_Tooltip");
            localizer.Localize(NotificationSettingsItem, "AgentTasksExplorerBar_NotifySettings",
                "AgentTasksExplorerBar_NotifySettings_Tooltip");
            localizer.Localize(AgentLicensingItem, "AgentTasksExplorerBar_AgentLicensing",
                "AgentTasksExplorerBar_AgentLicensing_Tooltip");
            localizer.Localize(AgentSettingsItem, "AgentTasksExplorerBar_AgentSettings",
                "AgentTasksExplorerBar_AgentSettings_Tooltip");
        }

        /// <summary>
        /// Creates seven items in one group keyed "AgentTasks", each with a 16x16 image, mnemonic
        /// text and a tooltip. It also turns off drag and edit. BeginInit and EndInit, together
        /// with SuspendLayout and ResumeLayout, bracket the changes so they are applied together.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem connectTaskLink = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem disconnectTaskLink = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem refreshTaskLink = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem processTaskLink = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem notifySettingsTaskLink = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem agentLicensingTaskLink = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance92 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem agentSettingsLink = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance118 = new Infragistics.Win.Appearance();

            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // connectTaskLink
            // 
            connectTaskLink.Key = "Connect";
            appearance12.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Agent_Connect_16x16;
            connectTaskLink.Settings.AppearancesSmall.Appearance = appearance12;
            connectTaskLink.Text = "&Connect to Agent...";
            connectTaskLink.ToolTipText = "Connect to ImageManager agent...";
            // 
            // disconnectTaskLink
            // 
            disconnectTaskLink.Key = "Disconnect";
            appearance61.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Agent_Disconnect_16x16;
            disconnectTaskLink.Settings.AppearancesSmall.Appearance = appearance61;
            disconnectTaskLink.Text = "&Disconnect Agent";
            disconnectTaskLink.ToolTipText = "Disconnect selected agent";
            // 
            // refreshTaskLink
            // 
            refreshTaskLink.Key = "Refresh";
            appearance17.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Agent_Refresh_16x16;
            refreshTaskLink.Settings.AppearancesSmall.Appearance = appearance17;
            refreshTaskLink.Text = "&Refresh";
            refreshTaskLink.ToolTipText = "Retrieve selected agent's latest data";
            // 
            // processTaskLink
            // 
            processTaskLink.Key = "StartProcessing";
            appearance78.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Toolbar_Play;
            processTaskLink.Settings.AppearancesSmall.Appearance = appearance78;
            processTaskLink.Text = "Start &Processing";
            processTaskLink.ToolTipText = "Start selected agent's daily processing work now";
            // 
            // notifySettingsTaskLink
            // 
            notifySettingsTaskLink.Key = "NotificationSettings";
            appearance27.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Agent_Notification_16x16;
            notifySettingsTaskLink.Settings.AppearancesSmall.Appearance = appearance27;
            notifySettingsTaskLink.Text = "&Notification Settings...";
            notifySettingsTaskLink.ToolTipText = "Edit selected agent's notification settings";
            // 
            // agentLicensingTaskLink
            // 
            agentLicensingTaskLink.Key = "Licensing";
            appearance92.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Agent_ComponentLicense_16x16;
            agentLicensingTaskLink.Settings.AppearancesSmall.Appearance = appearance92;
            agentLicensingTaskLink.Text = "&Licensing...";
            agentLicensingTaskLink.ToolTipText = "Assign and release this agent's job licenses";
            // 
            // agentSettingsLink
            // 
            agentSettingsLink.Key = "AgentSettings";
            appearance118.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Settings_16x16;
            agentSettingsLink.Settings.AppearancesSmall.Appearance = appearance118;
            agentSettingsLink.Text = "&Agent Settings...";
            agentSettingsLink.ToolTipText = "Edit selected agent's general settings";
            // 
            // ultraExplorerBarGroup1
            // 
            ultraExplorerBarGroup1.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            connectTaskLink,
            disconnectTaskLink,
            refreshTaskLink,
            processTaskLink,
            notifySettingsTaskLink,
            agentLicensingTaskLink,
            agentSettingsLink});
            ultraExplorerBarGroup1.Key = "AgentTasks";
            ultraExplorerBarGroup1.Text = "Agent Tasks";
            this.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1});
            // 
            // AgentTasksExplorerBar
            // 
            appearance11.TextHAlignAsString = "Left";
            this.GroupSettings.AppearancesSmall.HeaderAppearance = appearance11;
            this.GroupSettings.ItemAreaOuterMargins.Top = 0;
            this.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.SmallImagesWithText;
            this.ItemSettings.AllowDragCopy = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            this.ItemSettings.AllowDragMove = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            this.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.ItemSettings.Height = 22;
            this.ItemSettings.HotTrackStyle = Infragistics.Win.UltraWinExplorerBar.ItemHotTrackStyle.HighlightEntireItem;
            this.ItemSettings.Indent = 0;
            this.ItemSettings.UseMnemonics = Infragistics.Win.DefaultableBoolean.True;
            this.Size = new System.Drawing.Size(123, 192);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
