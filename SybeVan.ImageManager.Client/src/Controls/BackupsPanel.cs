/*
 * Shows the backups recorded on one calendar day and the volumes inside each of them. The date in
 * the calendar combo drives everything. A date change asks the service for that day's snapshot
 * sets and fills the list of backup times. Selecting a time fills the volume list, header and
 * comments. Selecting a volume fills the detail labels and sets which toolbar buttons are enabled.
 * RefreshContents(service) must run first, because every handler reads the stored service.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Interface;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win;

namespace SybeVan.ImageManager.Client.Controls
{
    public class BackupsPanel : ServicePanel
    {
        /// <summary>
        /// Looked up by tool key in the constructor, so the keys "ActionsToolbar", "Mount" and
        /// "Dismount" must match the tools built in InitializeComponent.
        /// </summary>
        readonly ButtonTool MountButton;
        readonly ButtonTool DismountButton;

        /// <summary>
        /// Assigned only by RefreshContents(service). The date, list and refresh handlers read it
        /// without a null check, so it must be set before the date changes.
        /// </summary>
        IVolumeImagingService m_service;

        System.ComponentModel.IContainer components;
        UltraToolbarsManager ToolbarsManager;
        UltraToolbarsDockArea _ContentPanel_Toolbars_Dock_Area_Left;
        UltraToolbarsDockArea _ContentPanel_Toolbars_Dock_Area_Right;
        UltraToolbarsDockArea _ContentPanel_Toolbars_Dock_Area_Top;
        UltraToolbarsDockArea _ContentPanel_Toolbars_Dock_Area_Bottom;
        Infragistics.Win.UltraWinSchedule.UltraCalendarCombo CalendarComboEditor;
        PanelControl SnapshotPanel;
        UltraLabel SnapshotHeaderLabel;
        System.Windows.Forms.Panel PointsInTimePanel;
        UltraListView BackupTimesListView;
        UltraListView VolumesListView;
        System.Windows.Forms.Label SpacerLabel1;
        System.Windows.Forms.Panel panel1;
        UltraLabel CommentsLabel;
        UltraLabel CommentsPromptLabel;
        UltraLabel CreationFlagsLabel;
        UltraLabel CreationMethodLabel;
        UltraLabel CreationMethodPromptLabel;
        UltraLabel CollapseTypeLabel;
        UltraLabel CollapseTypePromptLabel;
        UltraLabel CreationFlagsPromptLabel;
        System.Windows.Forms.Label SpacerLabel2;
        UltraButton DateLeftButton;
        UltraButton DateRightButton;

        public BackupsPanel()
        {
            InitializeComponent();

            // Runs after InitializeComponent, because the toolbar and its tools do not exist
            // before then.
            this.MountButton = (ButtonTool)this.ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Mount"];
            this.MountButton.ToolClick += new ToolClickEventHandler(this.ActionsToolbar_MountClick);

            this.DismountButton = (ButtonTool)this.ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Dismount"];
            this.DismountButton.ToolClick += new ToolClickEventHandler(this.ActionsToolbar_DismountClick);

            // Runs after both buttons are fetched, because it writes their tooltips.
            this.LocalizeComponent();
        }

        public void RefreshContents(IVolumeImagingService service)
        {
            m_service = service;

            this.RefreshContents();
        }

        public void RefreshContents()
        {
            // If the combo already shows the day of the latest backup, the handler is called
            // directly so the lists still reload. Otherwise assigning Value raises ValueChanged.
            // For example, a latest backup at 10:30 on the day already shown takes the direct
            // path.
            new RedrawOptimizer(this, delegate
            {
                DateTime latestBackupTime = m_service.LatestBackupTime;

				// A cleared combo has a null Value, so it is checked before the cast.
				if (this.CalendarComboEditor.Value != null && latestBackupTime.Date == ((DateTime)this.CalendarComboEditor.Value).Date)
				{
                    this.CalendarCombo_ValueChanged(this, EventArgs.Empty);
				}
				else
				{
                    this.CalendarComboEditor.Value = m_service.LatestBackupTime;
				}
			});
        }

        void RefreshToolbar()
        {
            // The list allows only single selection, so the first selected item is the selection.
            // Null means nothing is selected.
            VolumeSnapshot snapshot = (this.VolumesListView.SelectedItems.First == null) ? null : ((BackupVolumeListViewItem)this.VolumesListView.SelectedItems.First).Snapshot;

            // With no volume selected, both buttons are disabled. Otherwise exactly one is
            // enabled, chosen by the mount state.
            this.MountButton.SharedProps.Enabled = ((snapshot != null) && !snapshot.IsMounted);
            this.DismountButton.SharedProps.Enabled = ((snapshot != null) && snapshot.IsMounted);
        }

        void CalendarCombo_ValueChanged(object sender, EventArgs e)
        {
            this.HandleExceptions(delegate
            {
                List<VolumeSnapshotSet>
                    snapshotSets = new List<VolumeSnapshotSet>();

                // Empty text means no date is chosen: the service is not queried and the list is
                // emptied.
                if (this.CalendarComboEditor.Text != string.Empty)
				{
                    snapshotSets = m_service.FindAllSnapshotSetsOn(
                       (DateTime)this.CalendarComboEditor.Value);
				}

                new SelectionPreserver(this.BackupTimesListView, delegate
				{
                    this.BackupTimesListView.SuspendLayout();
                    // Clearing and refilling rebuilds one list item per snapshot set, in the order
                    // the service returned them.
                    this.BackupTimesListView.Items.Clear();

                    this.BackupTimesListView.Items.AddRange(
                       snapshotSets.ConvertAll(
                       delegate(VolumeSnapshotSet s)
					   {	return new BackupTimeListViewItem(s);   }
                    ).ToArray());

                    this.BackupTimesListView.ResumeLayout();
				});
                
                // Update panel state information
                //

                if (snapshotSets.Count == 0)
                {
					// When the list is empty, the selection handler is invoked by hand with
					// arguments built from the empty list. This hides the snapshot panel and
					// clears the volumes and toolbar state.
					this.State = PanelState.Success;
					this.StatusLabel.Text = Strings.BackupsPanel_Status_NoSnapshots;
                    this.DetailsLabel.Text = Strings.Status_None;

                    BackupTimesListView_ItemSelectionChanged(this,
                        new ItemSelectionChangedEventArgs(this.BackupTimesListView));
                }
                else
                {
					// Warning is shown when the service reports the chosen day as unsuccessful,
					// even though snapshots exist.
					this.State = (m_service.IsSuccessfulOn(
                        (DateTime)this.CalendarComboEditor.Value)) ? PanelState.Success : PanelState.Warning;

					// The status text names the latest backup overall, not the chosen day.
					this.StatusLabel.Text = string.Format(Strings.BackupsPanel_Status_LatestImage,
						DateTimeFormatter.FormatFull(m_service.LatestBackupTime));
					this.DetailsLabel.Text = Strings.Status_None;
                }
            });
        }

        void DateLeftButton_Click(object sender, EventArgs e)
        {
            // A cleared date picker has no day to step from.
            if (this.CalendarComboEditor.Value != null)
                this.CalendarComboEditor.Value = ((DateTime)this.CalendarComboEditor.Value).AddDays(-1.0);
        }

        /// <summary>
        /// The time of day in Value is kept; only the date moves by one.
        /// </summary>
        void DateRightButton_Click(object sender, EventArgs e)
        {
            if (this.CalendarComboEditor.Value != null)
                this.CalendarComboEditor.Value = ((DateTime)this.CalendarComboEditor.Value).AddDays(1.0);
        }

        void BackupTimesListView_ItemSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            this.HandleExceptions(delegate
            {
                // The detail area is visible only while a backup time is selected.
                this.SnapshotPanel.Visible = 
                    (e.SelectedItems.Count > 0);

                new SelectionPreserver(this.VolumesListView, delegate
				{
					this.VolumesListView.Items.Clear();

					if (e.SelectedItems.Count == 0)
					{
						// Cascades to the volume handler so the toolbar buttons are disabled
						// again.
						this.VolumesListView_ItemSelectionChanged(this,
                            new ItemSelectionChangedEventArgs(
                            this.VolumesListView));
					}
					else
					{
						VolumeSnapshotSet snapshotSet = ((BackupTimeListViewItem)e.SelectedItems.First).SnapshotSet;

						// The header combines the set's computer name with its formatted snapshot
						// time.
						this.SnapshotHeaderLabel.Text = string.Format(Strings.BackupsPanel_SnapshotHeader,
                            snapshotSet.ComputerName, DateTimeFormatter.FormatTime(snapshotSet.SnapshotTime));
						this.CommentsLabel.Text = snapshotSet.Comments;

						this.VolumesListView.Items.AddRange(
                            snapshotSet.Snapshots.ConvertAll(
                            delegate(VolumeSnapshot s)
						    {	return new BackupVolumeListViewItem(s);   }
                        ).ToArray());
					}
				});
			});
        }

        void VolumesListView_ItemSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            this.HandleExceptions(delegate
            {
		        // With no volume selected, the three detail labels keep their previous text; only
		        // the toolbar is updated.
		        if (e.SelectedItems.Count > 0)
		        {
                    VolumeSnapshot snapshot = ((BackupVolumeListViewItem)e.SelectedItems.First).Snapshot;

                    // Format "G" yields the enum member name, or the number when no member
                    // matches.
                    this.CollapseTypeLabel.Text = Enum.Format(typeof(CollapseType), snapshot.CollapseType, "G");
                    this.CreationMethodLabel.Text = Enum.Format(typeof(CreationMethod), snapshot.CreationMethod, "G");
                    this.CreationFlagsLabel.Text = Enum.Format(typeof(CreationFlags), snapshot.CreationFlags, "G");
                }

                this.RefreshToolbar();
			});
        }

        void ActionsToolbar_MountClick(object sender, EventArgs e)
        {
            this.HandleExceptions(delegate
            {
		        System.Windows.Forms.MessageBox.Show(this.ParentForm, "This feature is not yet implemented.");
			});
        }

        void ActionsToolbar_DismountClick(object sender, EventArgs e)
        {
            this.HandleExceptions(delegate
            {
		        System.Windows.Forms.MessageBox.Show(this.ParentForm, "This feature is not yet implemented.");
			});
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns ToolbarsManager, so disposing it releases the toolbar.
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Replaces the resource-key placeholder texts set in InitializeComponent with localized
        /// strings. It is called once, from the constructor.
        /// </summary>
        private void LocalizeComponent()
        {
            this.TitleLabel.Text = Strings.BackupsPanel_Title;
            this.ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Caption"].SharedProps.Caption = Strings.BackupsPanel_Toolbar_Caption;
            this.MountButton.SharedProps.ToolTipText = Strings.BackupsPanel_Toolbar_Mount_Tooltip;
            this.DismountButton.SharedProps.ToolTipText = Strings.BackupsPanel_Toolbar_Dismount_Tooltip;

            this.VolumesListView.MainColumn.Text = Strings.BackupsPanel_Column_Volume;
            foreach (UltraListViewSubItemColumn column in this.VolumesListView.SubItemColumns)
            {
                // The design-time column text is used as the resource key, for example
                // "BackupsPanel_Column_Type". Running this a second time would look up the
                // translated text as a key instead.
                column.Text = Strings.ResourceManager.GetString(column.Text, Strings.Culture);
            }

            this.CollapseTypePromptLabel.Text = Strings.BackupsPanel_CollapseType;
            this.CreationMethodPromptLabel.Text = Strings.BackupsPanel_CreationMethod;
            this.CreationFlagsPromptLabel.Text = Strings.BackupsPanel_CreationFlags;
            this.CommentsPromptLabel.Text = Strings.BackupsPanel_Comments;
        }

        /// <summary>
        /// Builds the layout. The Mount and Dismount instances are hidden on the toolbar, and the
        /// calendar and arrow buttons are hosted in container tools. ValueChanged is attached after
        /// the initial Value is set, so construction does not query the service.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            UltraToolbar actionsToolbar = new UltraToolbar("ActionsToolbar");
            LabelTool captionLabelTool1 = new LabelTool("Caption");
            LabelTool spacerLabelTool1 = new LabelTool("Spacer");
            ControlContainerTool leftContainerTool1 = new ControlContainerTool("Left");
            ControlContainerTool dateContainerTool1 = new ControlContainerTool("Date");
            ControlContainerTool rightContainerTool1 = new ControlContainerTool("Right");
            LabelTool spacerLabelTool2 = new LabelTool("Spacer");
            ButtonTool mountButtonTool1 = new ButtonTool("Mount");
            ButtonTool dismountButtonTool1 = new ButtonTool("Dismount");
            ButtonTool mountButtonTool2 = new ButtonTool("Mount");
            Infragistics.Win.Appearance mountAppearance = new Infragistics.Win.Appearance();
            LabelTool captionLabelTool2 = new LabelTool("Caption");
            Infragistics.Win.Appearance captionAppearance = new Infragistics.Win.Appearance();
            ControlContainerTool dateContainerTool2 = new ControlContainerTool("Date");
            LabelTool spacerLabelTool3 = new LabelTool("Spacer");
            ButtonTool dismountButtonTool2 = new ButtonTool("Dismount");
            Infragistics.Win.Appearance dismountAppearance = new Infragistics.Win.Appearance();
            ButtonTool removeButtonTool = new ButtonTool("Remove");
            Infragistics.Win.Appearance removeAppearance = new Infragistics.Win.Appearance();
            ControlContainerTool leftContainerTool2 = new ControlContainerTool("Left");
            ControlContainerTool rightContainerTool2 = new ControlContainerTool("Right");
            Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
            UltraListViewSubItemColumn filenameColumn = new UltraListViewSubItemColumn("Filename");
            UltraListViewSubItemColumn typeColumn = new UltraListViewSubItemColumn("Type");
            Infragistics.Win.Appearance snapshotHeaderAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance commentsAppearance = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupsPanel));
            Infragistics.Win.Appearance commentsPromptAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance creationFlagsAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance creationMethodAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance creationMethodPromptAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance collapseTypeAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance collapseTypePromptAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance creationFlagsPromptAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance dateLeftAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance dateRightAppearance = new Infragistics.Win.Appearance();
            this.ToolbarsManager = new UltraToolbarsManager(this.components);
            this._ContentPanel_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
            this._ContentPanel_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
            this._ContentPanel_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
            this._ContentPanel_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
            this.CalendarComboEditor = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
            this.BackupTimesListView = new UltraListView();
            this.SnapshotPanel = new PanelControl();
            this.VolumesListView = new UltraListView();
            this.SnapshotHeaderLabel = new UltraLabel();
            this.SpacerLabel2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.CommentsLabel = new UltraLabel();
            this.CommentsPromptLabel = new UltraLabel();
            this.CreationFlagsLabel = new UltraLabel();
            this.CreationMethodLabel = new UltraLabel();
            this.CreationMethodPromptLabel = new UltraLabel();
            this.CollapseTypeLabel = new UltraLabel();
            this.CollapseTypePromptLabel = new UltraLabel();
            this.CreationFlagsPromptLabel = new UltraLabel();
            this.PointsInTimePanel = new System.Windows.Forms.Panel();
            this.SpacerLabel1 = new System.Windows.Forms.Label();
            this.DateLeftButton = new UltraButton();
            this.DateRightButton = new UltraButton();
            this.ContentPanel.SuspendLayout();
            this.HeaderPanel.ClientArea.SuspendLayout();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToolbarsManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CalendarComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackupTimesListView)).BeginInit();
            this.SnapshotPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VolumesListView)).BeginInit();
            this.panel1.SuspendLayout();
            this.PointsInTimePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.DateRightButton);
            this.ContentPanel.Controls.Add(this.DateLeftButton);
            this.ContentPanel.Controls.Add(this.SnapshotPanel);
            this.ContentPanel.Controls.Add(this.CalendarComboEditor);
            this.ContentPanel.Controls.Add(this.PointsInTimePanel);
            this.ContentPanel.Controls.Add(this.SpacerLabel1);
            this.ContentPanel.Controls.Add(this._ContentPanel_Toolbars_Dock_Area_Left);
            this.ContentPanel.Controls.Add(this._ContentPanel_Toolbars_Dock_Area_Right);
            this.ContentPanel.Controls.Add(this._ContentPanel_Toolbars_Dock_Area_Top);
            this.ContentPanel.Controls.Add(this._ContentPanel_Toolbars_Dock_Area_Bottom);
            this.ContentPanel.Padding = new System.Windows.Forms.Padding(4, 2, 4, 4);
            this.ContentPanel.Size = new System.Drawing.Size(604, 246);
            // 
            // TitleLabel
            // 
            this.TitleLabel.Size = new System.Drawing.Size(476, 16);
            this.TitleLabel.Text = "BackupsPanel_Title";
            // 
            // DetailsLabel
            // 
            this.DetailsLabel.Size = new System.Drawing.Size(32767, 14);
            this.DetailsLabel.TabIndex = 4;
            this.DetailsLabel.Text = "None.";
            // 
            // StatusLabel
            // 
            this.StatusLabel.Size = new System.Drawing.Size(32767, 14);
            this.StatusLabel.TabIndex = 2;
            this.StatusLabel.Text = "Unknown";
            // 
            // DetailsPromptLabel
            // 
            this.DetailsPromptLabel.TabIndex = 3;
            // 
            // StatusPromptLabel
            // 
            this.StatusPromptLabel.TabIndex = 1;
            // 
            // PanelIcon
            // 
            this.PanelIcon.Image = Resources.Backups_48x48;
            this.PanelIcon.Size = new System.Drawing.Size(64, 64);
            this.PanelIcon.TabIndex = 0;
            // 
            // ToolbarsManager
            // 
            this.ToolbarsManager.DesignerFlags = 1;
            this.ToolbarsManager.DockWithinContainer = this.ContentPanel;
            this.ToolbarsManager.LockToolbars = true;
            this.ToolbarsManager.RuntimeCustomizationOptions = RuntimeCustomizationOptions.None;
            this.ToolbarsManager.ShowFullMenusDelay = 500;
            this.ToolbarsManager.ShowQuickCustomizeButton = false;
            this.ToolbarsManager.StyleSetName = "Toolbar_Panels";
            actionsToolbar.DockedColumn = 0;
            actionsToolbar.DockedRow = 0;
            captionLabelTool1.InstanceProps.Width = 179;
            leftContainerTool1.ControlName = "DateLeftButton";
            dateContainerTool1.CanSetWidth = true;
            dateContainerTool1.ControlName = "CalendarComboEditor";
            dateContainerTool1.InstanceProps.Width = 190;
            rightContainerTool1.ControlName = "DateRightButton";
            mountButtonTool1.InstanceProps.Visible = DefaultableBoolean.False;
            dismountButtonTool1.InstanceProps.Visible = DefaultableBoolean.False;
            actionsToolbar.NonInheritedTools.AddRange(new ToolBase[] {
                captionLabelTool1,
                spacerLabelTool1,
                leftContainerTool1,
                dateContainerTool1,
                rightContainerTool1,
                spacerLabelTool2,
                mountButtonTool1,
                dismountButtonTool1});
            actionsToolbar.Text = "ActionsToolbar";
            this.ToolbarsManager.Toolbars.AddRange(new UltraToolbar[] {
                actionsToolbar});
            this.ToolbarsManager.ToolbarSettings.AllowFloating = DefaultableBoolean.False;
            this.ToolbarsManager.ToolbarSettings.AllowHiding = DefaultableBoolean.False;
            this.ToolbarsManager.ToolbarSettings.FillEntireRow = DefaultableBoolean.True;
            this.ToolbarsManager.ToolbarSettings.PaddingLeft = 2;
            this.ToolbarsManager.ToolbarSettings.PaddingRight = 3;
            mountAppearance.Image = resources.GetObject("appearance27.Image");
            mountButtonTool2.SharedProps.AppearancesSmall.Appearance = mountAppearance;
            mountButtonTool2.SharedProps.ToolTipText = "BackupsPanel_Toolbar_Mount_Tooltip";
            captionAppearance.TextHAlignAsString = "Left";
            captionAppearance.TextVAlignAsString = "Bottom";
            captionLabelTool2.SharedProps.AppearancesSmall.Appearance = captionAppearance;
            captionLabelTool2.SharedProps.Caption = "BackupsPanel_Toolbar_Caption";
            captionLabelTool2.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
            captionLabelTool2.SharedProps.Width = 180;
            dateContainerTool2.CanSetWidth = true;
            dateContainerTool2.ControlName = "CalendarComboEditor";
            dateContainerTool2.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnToolbars;
            dateContainerTool2.SharedProps.Width = 190;
            spacerLabelTool3.SharedProps.Spring = true;
            dismountAppearance.Image = Resources.Toolbar_Unmount;
            dismountButtonTool2.SharedProps.AppearancesSmall.Appearance = dismountAppearance;
            dismountButtonTool2.SharedProps.ToolTipText = "BackupsPanel_Toolbar_Dismount_Tooltip";
            removeAppearance.Image = Resources.Toolbar_Delete;
            removeButtonTool.SharedProps.AppearancesSmall.Appearance = removeAppearance;
            removeButtonTool.SharedProps.ToolTipText = "Remove selected backup image";
            leftContainerTool2.ControlName = "DateLeftButton";
            rightContainerTool2.ControlName = "DateRightButton";
            this.ToolbarsManager.Tools.AddRange(new ToolBase[] {
                mountButtonTool2,
                captionLabelTool2,
                dateContainerTool2,
                spacerLabelTool3,
                dismountButtonTool2,
                removeButtonTool,
                leftContainerTool2,
                rightContainerTool2});
            // 
            // _ContentPanel_Toolbars_Dock_Area_Left
            // 
            this._ContentPanel_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ContentPanel_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Window;
            this._ContentPanel_Toolbars_Dock_Area_Left.DockedPosition = DockedPosition.Left;
            this._ContentPanel_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ContentPanel_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(4, 24);
            this._ContentPanel_Toolbars_Dock_Area_Left.Name = "_ContentPanel_Toolbars_Dock_Area_Left";
            this._ContentPanel_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 218);
            this._ContentPanel_Toolbars_Dock_Area_Left.StyleSetName = "Toolbar_Panels";
            this._ContentPanel_Toolbars_Dock_Area_Left.ToolbarsManager = this.ToolbarsManager;
            // 
            // _ContentPanel_Toolbars_Dock_Area_Right
            // 
            this._ContentPanel_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ContentPanel_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Window;
            this._ContentPanel_Toolbars_Dock_Area_Right.DockedPosition = DockedPosition.Right;
            this._ContentPanel_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ContentPanel_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(600, 24);
            this._ContentPanel_Toolbars_Dock_Area_Right.Name = "_ContentPanel_Toolbars_Dock_Area_Right";
            this._ContentPanel_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 218);
            this._ContentPanel_Toolbars_Dock_Area_Right.StyleSetName = "Toolbar_Panels";
            this._ContentPanel_Toolbars_Dock_Area_Right.ToolbarsManager = this.ToolbarsManager;
            // 
            // _ContentPanel_Toolbars_Dock_Area_Top
            // 
            this._ContentPanel_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ContentPanel_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Window;
            this._ContentPanel_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
            this._ContentPanel_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ContentPanel_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(4, 2);
            this._ContentPanel_Toolbars_Dock_Area_Top.Name = "_ContentPanel_Toolbars_Dock_Area_Top";
            this._ContentPanel_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(596, 22);
            this._ContentPanel_Toolbars_Dock_Area_Top.StyleSetName = "Toolbar_Panels";
            this._ContentPanel_Toolbars_Dock_Area_Top.ToolbarsManager = this.ToolbarsManager;
            // 
            // _ContentPanel_Toolbars_Dock_Area_Bottom
            // 
            this._ContentPanel_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ContentPanel_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Window;
            this._ContentPanel_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
            this._ContentPanel_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ContentPanel_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(4, 242);
            this._ContentPanel_Toolbars_Dock_Area_Bottom.Name = "_ContentPanel_Toolbars_Dock_Area_Bottom";
            this._ContentPanel_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(596, 0);
            this._ContentPanel_Toolbars_Dock_Area_Bottom.StyleSetName = "Toolbar_Panels";
            this._ContentPanel_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ToolbarsManager;
            // 
            // CalendarComboEditor
            // 
            this.CalendarComboEditor.AutoSelectionUpdate = true;
            this.CalendarComboEditor.BackColor = System.Drawing.SystemColors.Window;
            this.CalendarComboEditor.DateButtons.Add(dateButton);
            this.CalendarComboEditor.Format = "D";
            this.CalendarComboEditor.Location = new System.Drawing.Point(260, 8);
            this.CalendarComboEditor.Name = "CalendarComboEditor";
            this.CalendarComboEditor.NonAutoSizeHeight = 21;
            this.CalendarComboEditor.Size = new System.Drawing.Size(190, 21);
            this.CalendarComboEditor.StyleSetName = "CalendarCombo_Backups";
            this.CalendarComboEditor.TabIndex = 0;
            this.CalendarComboEditor.Value = new System.DateTime(2010, 9, 25, 0, 0, 0, 0);
            this.CalendarComboEditor.ValueChanged += new System.EventHandler(this.CalendarCombo_ValueChanged);
            // 
            // BackupTimesListView
            // 
            this.BackupTimesListView.BorderStyle = UIElementBorderStyle.None;
            this.BackupTimesListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BackupTimesListView.ItemSettings.HideSelection = false;
            this.BackupTimesListView.ItemSettings.HotTracking = true;
            this.BackupTimesListView.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
            this.BackupTimesListView.Location = new System.Drawing.Point(5, 0);
            this.BackupTimesListView.Name = "BackupTimesListView";
            this.BackupTimesListView.Size = new System.Drawing.Size(96, 212);
            this.BackupTimesListView.TabIndex = 0;
            this.BackupTimesListView.View = UltraListViewStyle.List;
            this.BackupTimesListView.ViewSettingsList.MultiColumn = false;
            this.BackupTimesListView.ItemSelectionChanged += new ItemSelectionChangedEventHandler(this.BackupTimesListView_ItemSelectionChanged);
            // 
            // SnapshotPanel
            // 
            this.SnapshotPanel.BackColor = System.Drawing.SystemColors.Window;
            this.SnapshotPanel.BorderStyle = PanelControl.PanelBorderStyle.Gradient;
            this.SnapshotPanel.Controls.Add(this.VolumesListView);
            this.SnapshotPanel.Controls.Add(this.SnapshotHeaderLabel);
            this.SnapshotPanel.Controls.Add(this.SpacerLabel2);
            this.SnapshotPanel.Controls.Add(this.panel1);
            this.SnapshotPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SnapshotPanel.ForeColor = System.Drawing.Color.FromArgb(167, 186, 197);
            this.SnapshotPanel.Location = new System.Drawing.Point(111, 28);
            this.SnapshotPanel.Name = "SnapshotPanel";
            this.SnapshotPanel.Padding = new System.Windows.Forms.Padding(8, 6, 8, 0);
            this.SnapshotPanel.Size = new System.Drawing.Size(489, 214);
            this.SnapshotPanel.TabIndex = 2;
            // 
            // VolumesListView
            // 
            filenameColumn.Key = "Filename";
            filenameColumn.Text = "BackupsPanel_Column_Filename";
            filenameColumn.Width = 356;
            this.VolumesListView.AutoSizedColumn = filenameColumn;
            this.VolumesListView.BorderStyle = UIElementBorderStyle.None;
            this.VolumesListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VolumesListView.HotTrackColumnHeaders = true;
            this.VolumesListView.ItemSettings.HideSelection = false;
            this.VolumesListView.ItemSettings.HotTracking = true;
            this.VolumesListView.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
            this.VolumesListView.Location = new System.Drawing.Point(8, 26);
            this.VolumesListView.MainColumn.Key = "Volume";
            this.VolumesListView.MainColumn.Text = "BackupsPanel_Column_Volume";
            this.VolumesListView.MainColumn.Width = 50;
            this.VolumesListView.Name = "VolumesListView";
            this.VolumesListView.Size = new System.Drawing.Size(473, 80);
            typeColumn.Key = "Type";
            typeColumn.Text = "BackupsPanel_Column_Type";
            typeColumn.Width = 50;
            this.VolumesListView.SubItemColumns.AddRange(new UltraListViewSubItemColumn[] {
                typeColumn,
                filenameColumn});
            this.VolumesListView.TabIndex = 1;
            this.VolumesListView.View = UltraListViewStyle.Details;
            this.VolumesListView.ViewSettingsDetails.AllowColumnMoving = false;
            this.VolumesListView.ViewSettingsDetails.AllowColumnSizing = false;
            this.VolumesListView.ViewSettingsDetails.AllowColumnSorting = false;
            this.VolumesListView.ViewSettingsDetails.ColumnAutoSizeMode = ColumnAutoSizeMode.Header | ColumnAutoSizeMode.AllItems;
            this.VolumesListView.ViewSettingsDetails.FullRowSelect = true;
            this.VolumesListView.ItemSelectionChanged += new ItemSelectionChangedEventHandler(this.VolumesListView_ItemSelectionChanged);
            // 
            // SnapshotHeaderLabel
            // 
            snapshotHeaderAppearance.BackColor = System.Drawing.Color.Transparent;
            snapshotHeaderAppearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SnapshotHeaderLabel.Appearance = snapshotHeaderAppearance;
            this.SnapshotHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SnapshotHeaderLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SnapshotHeaderLabel.Location = new System.Drawing.Point(8, 6);
            this.SnapshotHeaderLabel.Name = "SnapshotHeaderLabel";
            this.SnapshotHeaderLabel.Size = new System.Drawing.Size(473, 20);
            this.SnapshotHeaderLabel.TabIndex = 0;
            this.SnapshotHeaderLabel.Text = "BackupsPanel_SnapshotHeader";
            this.SnapshotHeaderLabel.UseAppStyling = false;
            // 
            // SpacerLabel2
            // 
            this.SpacerLabel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.SpacerLabel2.Location = new System.Drawing.Point(8, 106);
            this.SpacerLabel2.Name = "SpacerLabel2";
            this.SpacerLabel2.Size = new System.Drawing.Size(473, 8);
            this.SpacerLabel2.TabIndex = 11;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CommentsLabel);
            this.panel1.Controls.Add(this.CommentsPromptLabel);
            this.panel1.Controls.Add(this.CreationFlagsLabel);
            this.panel1.Controls.Add(this.CreationMethodLabel);
            this.panel1.Controls.Add(this.CreationMethodPromptLabel);
            this.panel1.Controls.Add(this.CollapseTypeLabel);
            this.panel1.Controls.Add(this.CollapseTypePromptLabel);
            this.panel1.Controls.Add(this.CreationFlagsPromptLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(8, 114);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(473, 100);
            this.panel1.TabIndex = 10;
            // 
            // CommentsLabel
            // 
            this.CommentsLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            commentsAppearance.BackColor = System.Drawing.Color.Transparent;
            commentsAppearance.ForeColor = System.Drawing.SystemColors.ControlText;
            commentsAppearance.TextTrimming = TextTrimming.EllipsisWordWithLineLimit;
            this.CommentsLabel.Appearance = commentsAppearance;
            this.CommentsLabel.Location = new System.Drawing.Point(119, 63);
            this.CommentsLabel.Name = "CommentsLabel";
            this.CommentsLabel.Size = new System.Drawing.Size(355, 36);
            this.CommentsLabel.TabIndex = 17;
            this.CommentsLabel.Text = resources.GetString("CommentsLabel.Text");
            // 
            // CommentsPromptLabel
            // 
            commentsPromptAppearance.BackColor = System.Drawing.Color.Transparent;
            commentsPromptAppearance.FontData.BoldAsString = "False";
            commentsPromptAppearance.ForeColor = System.Drawing.Color.Gray;
            commentsPromptAppearance.TextVAlignAsString = "Middle";
            this.CommentsPromptLabel.Appearance = commentsPromptAppearance;
            this.CommentsPromptLabel.Location = new System.Drawing.Point(0, 63);
            this.CommentsPromptLabel.Name = "CommentsPromptLabel";
            this.CommentsPromptLabel.Size = new System.Drawing.Size(113, 14);
            this.CommentsPromptLabel.TabIndex = 16;
            this.CommentsPromptLabel.Text = "BackupsPanel_Comments";
            this.CommentsPromptLabel.UseAppStyling = false;
            // 
            // CreationFlagsLabel
            // 
            this.CreationFlagsLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            creationFlagsAppearance.BackColor = System.Drawing.Color.Transparent;
            creationFlagsAppearance.ForeColor = System.Drawing.SystemColors.ControlText;
            creationFlagsAppearance.TextVAlignAsString = "Middle";
            this.CreationFlagsLabel.Appearance = creationFlagsAppearance;
            this.CreationFlagsLabel.Location = new System.Drawing.Point(119, 43);
            this.CreationFlagsLabel.Name = "CreationFlagsLabel";
            this.CreationFlagsLabel.Size = new System.Drawing.Size(354, 14);
            this.CreationFlagsLabel.TabIndex = 15;
            this.CreationFlagsLabel.Text = "Encrypted, DiffGen, Pruned, DynamicDisk";
            // 
            // CreationMethodLabel
            // 
            this.CreationMethodLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            creationMethodAppearance.BackColor = System.Drawing.Color.Transparent;
            creationMethodAppearance.ForeColor = System.Drawing.SystemColors.ControlText;
            creationMethodAppearance.TextVAlignAsString = "Middle";
            this.CreationMethodLabel.Appearance = creationMethodAppearance;
            this.CreationMethodLabel.Location = new System.Drawing.Point(119, 23);
            this.CreationMethodLabel.Name = "CreationMethodLabel";
            this.CreationMethodLabel.Size = new System.Drawing.Size(354, 14);
            this.CreationMethodLabel.TabIndex = 13;
            this.CreationMethodLabel.Text = "VSnapVSS";
            // 
            // CreationMethodPromptLabel
            // 
            creationMethodPromptAppearance.BackColor = System.Drawing.Color.Transparent;
            creationMethodPromptAppearance.FontData.BoldAsString = "False";
            creationMethodPromptAppearance.ForeColor = System.Drawing.Color.Gray;
            creationMethodPromptAppearance.TextVAlignAsString = "Middle";
            this.CreationMethodPromptLabel.Appearance = creationMethodPromptAppearance;
            this.CreationMethodPromptLabel.Location = new System.Drawing.Point(0, 23);
            this.CreationMethodPromptLabel.Name = "CreationMethodPromptLabel";
            this.CreationMethodPromptLabel.Size = new System.Drawing.Size(113, 14);
            this.CreationMethodPromptLabel.TabIndex = 12;
            this.CreationMethodPromptLabel.Text = "BackupsPanel_CreationMethod";
            this.CreationMethodPromptLabel.UseAppStyling = false;
            // 
            // CollapseTypeLabel
            // 
            this.CollapseTypeLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            collapseTypeAppearance.BackColor = System.Drawing.Color.Transparent;
            collapseTypeAppearance.ForeColor = System.Drawing.SystemColors.ControlText;
            collapseTypeAppearance.TextVAlignAsString = "Middle";
            this.CollapseTypeLabel.Appearance = collapseTypeAppearance;
            this.CollapseTypeLabel.Location = new System.Drawing.Point(119, 3);
            this.CollapseTypeLabel.Name = "CollapseTypeLabel";
            this.CollapseTypeLabel.Size = new System.Drawing.Size(354, 14);
            this.CollapseTypeLabel.TabIndex = 11;
            this.CollapseTypeLabel.Text = "Weekly";
            // 
            // CollapseTypePromptLabel
            // 
            collapseTypePromptAppearance.BackColor = System.Drawing.Color.Transparent;
            collapseTypePromptAppearance.FontData.BoldAsString = "False";
            collapseTypePromptAppearance.ForeColor = System.Drawing.Color.Gray;
            collapseTypePromptAppearance.TextVAlignAsString = "Middle";
            this.CollapseTypePromptLabel.Appearance = collapseTypePromptAppearance;
            this.CollapseTypePromptLabel.Location = new System.Drawing.Point(0, 3);
            this.CollapseTypePromptLabel.Name = "CollapseTypePromptLabel";
            this.CollapseTypePromptLabel.Size = new System.Drawing.Size(113, 14);
            this.CollapseTypePromptLabel.TabIndex = 10;
            this.CollapseTypePromptLabel.Text = "BackupsPanel_CollapseType";
            this.CollapseTypePromptLabel.UseAppStyling = false;
            // 
            // CreationFlagsPromptLabel
            // 
            creationFlagsPromptAppearance.BackColor = System.Drawing.Color.Transparent;
            creationFlagsPromptAppearance.FontData.BoldAsString = "False";
            creationFlagsPromptAppearance.ForeColor = System.Drawing.Color.Gray;
            creationFlagsPromptAppearance.TextVAlignAsString = "Middle";
            this.CreationFlagsPromptLabel.Appearance = creationFlagsPromptAppearance;
            this.CreationFlagsPromptLabel.Location = new System.Drawing.Point(0, 43);
            this.CreationFlagsPromptLabel.Name = "CreationFlagsPromptLabel";
            this.CreationFlagsPromptLabel.Size = new System.Drawing.Size(113, 14);
            this.CreationFlagsPromptLabel.TabIndex = 14;
            this.CreationFlagsPromptLabel.Text = "BackupsPanel_CreationFlags";
            this.CreationFlagsPromptLabel.UseAppStyling = false;
            // 
            // PointsInTimePanel
            // 
            this.PointsInTimePanel.Controls.Add(this.BackupTimesListView);
            this.PointsInTimePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.PointsInTimePanel.Location = new System.Drawing.Point(4, 28);
            this.PointsInTimePanel.Name = "PointsInTimePanel";
            this.PointsInTimePanel.Padding = new System.Windows.Forms.Padding(5, 0, 6, 2);
            this.PointsInTimePanel.Size = new System.Drawing.Size(107, 214);
            this.PointsInTimePanel.TabIndex = 107;
            // 
            // SpacerLabel1
            // 
            this.SpacerLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.SpacerLabel1.Location = new System.Drawing.Point(4, 24);
            this.SpacerLabel1.Name = "SpacerLabel1";
            this.SpacerLabel1.Size = new System.Drawing.Size(596, 4);
            this.SpacerLabel1.TabIndex = 1;
            // 
            // DateLeftButton
            // 
            dateLeftAppearance.Image = Resources.Toolbar_Left;
            dateLeftAppearance.ImageHAlign = HAlign.Center;
            dateLeftAppearance.ImageVAlign = VAlign.Middle;
            this.DateLeftButton.Appearance = dateLeftAppearance;
            this.DateLeftButton.ImageSize = new System.Drawing.Size(7, 7);
            this.DateLeftButton.Location = new System.Drawing.Point(240, 10);
            this.DateLeftButton.Name = "DateLeftButton";
            this.DateLeftButton.ShowFocusRect = false;
            this.DateLeftButton.Size = new System.Drawing.Size(17, 19);
            this.DateLeftButton.StyleSetName = "CalendarCombo_Backups";
            this.DateLeftButton.TabIndex = 112;
            this.DateLeftButton.Click += new System.EventHandler(this.DateLeftButton_Click);
            // 
            // DateRightButton
            // 
            dateRightAppearance.Image = Resources.Toolbar_Right;
            dateRightAppearance.ImageHAlign = HAlign.Center;
            dateRightAppearance.ImageVAlign = VAlign.Middle;
            this.DateRightButton.Appearance = dateRightAppearance;
            this.DateRightButton.ImageSize = new System.Drawing.Size(7, 7);
            this.DateRightButton.Location = new System.Drawing.Point(450, 10);
            this.DateRightButton.Name = "DateRightButton";
            this.DateRightButton.ShowFocusRect = false;
            this.DateRightButton.Size = new System.Drawing.Size(17, 19);
            this.DateRightButton.StyleSetName = "CalendarCombo_Backups";
            this.DateRightButton.TabIndex = 113;
            this.DateRightButton.Click += new System.EventHandler(this.DateRightButton_Click);
            // 
            // BackupsPanel
            // 
            this.Name = "BackupsPanel";
            this.Size = new System.Drawing.Size(604, 310);
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            this.HeaderPanel.ClientArea.ResumeLayout(false);
            this.HeaderPanel.ClientArea.PerformLayout();
            this.HeaderPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ToolbarsManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CalendarComboEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackupTimesListView)).EndInit();
            this.SnapshotPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.VolumesListView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.PointsInTimePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
