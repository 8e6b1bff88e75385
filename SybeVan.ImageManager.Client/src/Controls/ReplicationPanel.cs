/*
 * Shows the replication targets of a service in a details list, with a toolbar to add, remove,
 * edit, enable and disable them, inside the header and content layout that ServicePanel provides.
 * A caller passes the service and folder to RefreshContents(service, folder), which stores them
 * and rebuilds the rows from service.Targets. The parameterless RefreshContents reuses those
 * stored values, and RefreshStatus only updates rows already in the list. Each toolbar handler
 * runs inside HandleExceptions and acts on the first selected row. It changes the target through
 * the settings dialog, Save or Delete, then updates that row and either the header (RefreshState)
 * or the button states (RefreshToolbar). RefreshState works out the panel state from the rows, and
 * RefreshToolbar works out the button states from the selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using SybeVan.ImageManager.Client.Forms;
using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// Panel listing replication targets; rows are ReplicationTargetListViewItem objects, which
    /// every handler casts back to reach their Target.
    /// </summary>
    public class ReplicationPanel : ServicePanel
    {
        // Toolbar buttons.
        private readonly ButtonTool AddButton;
        /// <summary>
        /// Assigned in the constructor from the "ActionsToolbar" tools by key, so these keys must
        /// match the tool keys created in InitializeComponent, or the lookup or the ButtonTool cast
        /// fails.
        /// </summary>
        private readonly ButtonTool RemoveButton;
        private readonly ButtonTool EditButton;
        private readonly ButtonTool EnableButton;
        private readonly ButtonTool DisableButton;

        // Current parameters.
        private IReplicationService m_service;
        /// <summary>
        /// Stored only by RefreshContents(service, folder) and handed to each
        /// ReplicationTargetSettingsForm; m_service is also what new targets are created against.
        /// </summary>
        private ManagedFolder m_folder;
        #region Designer Code Region
        /// <summary>
        /// Owns ToolbarsManager, which is constructed with it, and is disposed in Dispose.
        /// </summary>
        private IContainer components;

        private UltraListView TargetsListView;
        private UltraToolbarsManager ToolbarsManager;

        private UltraToolbarsDockArea _ContentPanel_Toolbars_Dock_Area_Left;

        private UltraToolbarsDockArea _ContentPanel_Toolbars_Dock_Area_Right;

        private UltraToolbarsDockArea _ContentPanel_Toolbars_Dock_Area_Top;

        private UltraToolbarsDockArea _ContentPanel_Toolbars_Dock_Area_Bottom;
        /// <summary>
        /// One-pixel-high label docked to the top of ContentPanel, between the toolbar and the
        /// list.
        /// </summary>
        private Label SpacerLabel;
        
        #endregion



        #region Init and Cleanup


        /// <summary>
        /// Order matters here: InitializeComponent creates the toolbar tools, the button fields are
        /// then fetched from it, and LocalizeComponent runs last because it writes tooltips through
        /// those fields.
        /// </summary>
        public ReplicationPanel()
        {
            // Design surface support.
            InitializeComponent();


            // Fetch and setup toolbar buttons.
            AddButton = (ButtonTool)ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Add"];
            // Each click handler reads SelectedItems.First, so it relies on RefreshToolbar keeping
            // the button disabled while nothing is selected.
            AddButton.ToolClick += ActionsToolbar_AddClick;

            RemoveButton = (ButtonTool)ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Remove"];
            RemoveButton.ToolClick += ActionsToolbar_RemoveClick;

            EditButton = (ButtonTool)ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Edit"];
            EditButton.ToolClick += ActionsToolbar_EditClick;

            EnableButton = (ButtonTool)ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Enable"];
            EnableButton.ToolClick += ActionsToolbar_EnableClick;

            DisableButton = (ButtonTool)ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Disable"];
            DisableButton.ToolClick += ActionsToolbar_DisableClick;


            // Localize component.
            LocalizeComponent();
        }

        #endregion


        #region Accessors


        /// <summary>
        /// True when the list holds at least one row; this reflects the rows last loaded, not a
        /// fresh query of the service.
        /// </summary>
        public bool HasTargets
        {
            get { return TargetsListView.Items.Count > 0; }
        }


        #endregion


        #region Gets


        /// <summary>
        /// Must be called before the parameterless overload, which dereferences m_service.
        /// </summary>
        public void RefreshContents(IReplicationService service, ManagedFolder folder)
        {
            // Remember parameters.
            m_service = service;
            m_folder = folder;

            // Refresh contents.
            RefreshContents();
        }


        /// <summary>
        /// Discards every row and builds one row per target, in the order the service returns them.
        /// With zero targets the list ends up empty and RefreshState reports the no-targets text.
        /// </summary>
        public void RefreshContents()
        {
            // Get the targets.
            List<ReplicationTarget> targets = m_service.Targets;

            // Fill the list.
            new SelectionPreserver(TargetsListView, delegate
                                                            {
                                                                // Prevent updating until done.
                                                                TargetsListView.SuspendLayout();


                                                                // Clear the list.
                                                                TargetsListView.Items.Clear();


                                                                // Add the items.
                                                                TargetsListView.Items.AddRange(
                                                                    targets.ConvertAll(
                                                                        new Converter<ReplicationTarget,
                                                                            ReplicationTargetListViewItem>(
                                                                            delegate(ReplicationTarget t)
                                                                            {
                                                                                // One new row object per target; the old rows were
                                                                                // cleared above, so row objects held elsewhere are
                                                                                // no longer contained in the list afterwards.
                                                                                return
                                                                                    new ReplicationTargetListViewItem(t);
                                                                            })).ToArray());


                                                                // Resume layour.
                                                                TargetsListView.ResumeLayout();
                                                            });


            // Refresh state and toolbar.
            RefreshState();
            // The rebuild may leave a different row selected, or none, so the button states are
            // recomputed here.
            RefreshToolbar();
        }


        /// <summary>
        /// Only asks each existing row to update its status display; it does not refetch targets,
        /// and it does not change the panel State or the toolbar.
        /// </summary>
        public void RefreshStatus()
        {
            // Just refresh the items.
            foreach (ReplicationTargetListViewItem item in TargetsListView.Items)
                item.RefreshStatus();
        }


        #endregion






        #region Private Code Region

        /// <summary>
        /// Chooses one of three cases, with failures taking priority. Example: three rows with one
        /// failing give Failure, a status built from that failing row's LastEventTime, and a
        /// failure count of 1 in the details.
        /// </summary>
        private void RefreshState()
        {
            // Fail if any failed.
            List<ReplicationTargetListViewItem> fail = ReplicationTargetListViewItem.FindAllFailures(TargetsListView);
            if (fail.Count > 0)
            {
                State = PanelState.Failure;
                // The time shown comes from the first failing row in the list's order, not
                // necessarily the most recent failure.
                StatusLabel.Text = string.Format(Strings.Status_Failing,
                                                 DateTimeFormatter.FormatFull(fail[0].Target.LastEventTime));
                DetailsLabel.Text = string.Format(Strings.ReplicationPanel_Failures, fail.Count);
            }
            else if (TargetsListView.Items.Count == 0)
            {
                // An empty list counts as Success, with the no-targets text.
                State = PanelState.Success;
                StatusLabel.Text = Strings.ReplicationPanel_NoTargets;
                DetailsLabel.Text = Strings.Status_None;
            }
            else
            {
                State = PanelState.Success;
                // The succeeded time is taken from the first row in the list, Items[0], whatever
                // its event time relative to the other rows.
                StatusLabel.Text = string.Format(Strings.Status_Succeeded,
                                                 DateTimeFormatter.FormatFull(((ReplicationTargetListViewItem) TargetsListView.Items[0]).Target.LastEventTime));
                DetailsLabel.Text = Strings.Status_None;
            }
        }

        /// <summary>
        /// Add is always available; the other buttons depend on the first selected row.
        /// </summary>
        private void RefreshToolbar()
        {
            // Get th elighlighted item.
            ReplicationTargetListViewItem selected = (ReplicationTargetListViewItem)TargetsListView.SelectedItems.First;


            // Determine which ones should be enabled.
            AddButton.SharedProps.Enabled = true;
            RemoveButton.SharedProps.Enabled = selected != null;
            EditButton.SharedProps.Enabled = selected != null;
            // Enable and Disable are mutually exclusive. With an enabled target selected, only
            // Disable is on; with nothing selected, both are off.
            EnableButton.SharedProps.Enabled = selected != null && !selected.Target.IsEnabled;
            DisableButton.SharedProps.Enabled = selected != null && selected.Target.IsEnabled;
        }

        #endregion





        #region Event Handlers



        /// <summary>
        /// The new target is only added to the list if the dialog returns OK. Example: cancelling
        /// leaves the list untouched, and so does OK when a row with the same key already exists.
        /// </summary>
        private void ActionsToolbar_AddClick(object sender, EventArgs e)
        {
            // Handle exceptions.
            HandleExceptions(delegate
                                 {
                                     // Create a new target and show the settings dialog.
                                     ReplicationTarget target = new ReplicationTarget(m_service);
                                     // The using block disposes the modal form once the dialog
                                     // closes, whatever the result.
                                     using (
                                         ReplicationTargetSettingsForm f = new ReplicationTargetSettingsForm(target,
                                                                                                             m_service,
                                                                                                             m_folder))
                                     {
                                         // Only RefreshState follows the add, so the toolbar keeps
                                         // reflecting the previous selection.
                                         if (f.ShowDialog(ParentForm) == DialogResult.OK)
                                         {
                                             // Make sure it isn't already there.
                                             if (!TargetsListView.Items.Exists(target.Id.ToString()))
                                             {
                                                 // Add it to the list.
                                                 new SelectionPreserver(TargetsListView,
                                                                        delegate
                                                                        {
                                                                            TargetsListView.Items.Add(
                                                                                new ReplicationTargetListViewItem(
                                                                                    target));
                                                                        });

                                                 // Refresh state.
                                                 RefreshState();
                                             }
                                         }
                                     }
                                 });
        }


        /// <summary>
        /// The target is deleted only after a Yes answer and only if the row is still in the list.
        /// If RefreshContents rebuilt the list while the box was open, the old row is gone and
        /// nothing is deleted.
        /// </summary>
        private void ActionsToolbar_RemoveClick(object sender, EventArgs e)
        {
            // Handle exceptions.
            HandleExceptions(delegate
                                 {
                                     // Get the highlighted item.
                                     ReplicationTargetListViewItem item =
                                         (ReplicationTargetListViewItem)TargetsListView.SelectedItems.First;


                                     // Make sure they mean it.
                                     if (
                                         System.Windows.Forms.MessageBox.Show(ParentForm,
                                                         string.Format(Strings.ReplicationPanel_ConfirmRemove,
                                                                       item.Target.FullPath), ParentForm.Text,
                                                         MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                                         DialogResult.Yes &&
                                         TargetsListView.Items.Contains(item))
                                     {
                                         // Remove it.
                                         item.Target.Delete();


                                         // Remove the item from the list.
                                         new SelectionPreserver(TargetsListView, delegate
                                                                                     {
                                                                                         // Runs after Delete returns, so an exception from
                                                                                         // Delete leaves the row in place.
                                                                                         TargetsListView.Items.Remove(
                                                                                             item);
                                                                                     });


                                         // Refresh state.
                                         RefreshState();
                                     }
                                 });
        }


        /// <summary>
        /// The dialog edits the existing Target object directly. On OK, the row is redrawn only if
        /// it is still in the list, as in the remove case.
        /// </summary>
        private void ActionsToolbar_EditClick(object sender, EventArgs e)
        {
            // Handle exceptions.
            HandleExceptions(delegate
                                 {
                                     // Get the highlighted item.
                                     ReplicationTargetListViewItem item =
                                         (ReplicationTargetListViewItem)TargetsListView.SelectedItems.First;


                                     // Show the settings dialog.
                                     using (
                                         ReplicationTargetSettingsForm f = new ReplicationTargetSettingsForm(item.Target,
                                                                                                             m_service,
                                                                                                             m_folder))
                                     {
                                         // Contains is checked after the dialog closes because the
                                         // list may have been rebuilt while it was open.
                                         if (f.ShowDialog(ParentForm) == DialogResult.OK &&
                                             TargetsListView.Items.Contains(item))
                                         {
                                             // Refresh the item.
                                             item.RefreshContents();


                                             // Refresh state.
                                             RefreshState();
                                         }
                                     }
                                 });
        }


        /// <summary>
        /// Acts on the selected row without a confirmation step; the button is only enabled when
        /// that row's target is disabled.
        /// </summary>
        private void ActionsToolbar_EnableClick(object sender, EventArgs e)
        {
            // Handle exceptions.
            HandleExceptions(delegate
                                 {
                                     // Get the highlighted item.
                                     ReplicationTargetListViewItem item =
                                         (ReplicationTargetListViewItem)TargetsListView.SelectedItems.First;


                                     // Set enabled state.
                                     item.Target.IsEnabled = true;
                                     // Saved before the row is redrawn, so an exception from Save
                                     // skips both the redraw and the toolbar update below.
                                     item.Target.Save();


                                     // Refresh the item.
                                     item.RefreshContents();


                                     // Refresh toolbar.
                                     RefreshToolbar();
                                 });
        }


        /// <summary>
        /// Mirror of the enable handler, with the flag set to false.
        /// </summary>
        private void ActionsToolbar_DisableClick(object sender, EventArgs e)
        {
            // Handle exceptions.
            HandleExceptions(delegate
                                 {
                                     // Get the highlighted item.
                                     ReplicationTargetListViewItem item =
                                         (ReplicationTargetListViewItem)TargetsListView.SelectedItems.First;


                                     // Set disabled state.
                                     item.Target.IsEnabled = false;
                                     // Saved before the row is redrawn, so an exception from Save
                                     // skips both the redraw and the toolbar update below.
                                     item.Target.Save();


                                     // Refresh the item.
                                     item.RefreshContents();


                                     // Refresh toolbar.
                                     RefreshToolbar();
                                 });
        }


        /// <summary>
        /// The toolbar depends on the selection, so it is recomputed on every selection change.
        /// </summary>
        private void TargetsListView_ItemSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            // Handle exceptions.
            HandleExceptions(delegate { RefreshToolbar(); });
        }


        /// <summary>
        /// Double-clicking a row has the same effect as selecting it and pressing Edit.
        /// </summary>
        private void TargetsListView_ItemDoubleClick(object sender, ItemDoubleClickEventArgs e)
        {
            // Handle exceptions.
            HandleExceptions(delegate
                                 {
                                     // Select the item they double-clicked on, if it isn't already.
                                     if (TargetsListView.SelectedItems.First != e.Item)
                                     {
                                         // Clearing before adding leaves exactly one selected row,
                                         // because the edit handler reads only
                                         // SelectedItems.First.
                                         TargetsListView.SelectedItems.Clear();
                                         TargetsListView.SelectedItems.Add(e.Item);
                                     }


                                     // Fire the edit button.
                                     ActionsToolbar_EditClick(sender, e);
                                 });
        }


        #endregion





        #region Dispose code

        /// <summary>
        /// Releases the designer container and the components it owns, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only components need to be disposed.
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Replaces the designer's placeholder texts with text from the Strings resources. It is
        /// called once, from the constructor.
        /// </summary>
        private void LocalizeComponent()
        {
            // Internationalize the UI components.
            TitleLabel.Text = Strings.ReplicationPanel_Title;
            // The caption tool is looked up by key here because no field holds it.
            ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Caption"].SharedProps.Caption =
                Strings.ReplicationPanel_Toolbar_Caption;
            AddButton.SharedProps.ToolTipText = Strings.ReplicationPanel_Toolbar_Add_Tooltip;
            RemoveButton.SharedProps.ToolTipText = Strings.ReplicationPanel_Toolbar_Remove_Tooltip;
            EditButton.SharedProps.ToolTipText = Strings.ReplicationPanel_Toolbar_Edit_Tooltip;
            EnableButton.SharedProps.ToolTipText = Strings.ReplicationPanel_Toolbar_Enable_Tooltip;
            DisableButton.SharedProps.ToolTipText = Strings.ReplicationPanel_Toolbar_Disable_Tooltip;
            // The main column gets a fixed resource string, while the sub-item columns below are
            // handled by key.
            TargetsListView.MainColumn.Text = Strings.ReplicationPanel_Column_Name;
            // Each column's designer text, such as "ReplicationPanel_Column_Path", is used as the
            // resource name. A second pass would look up the already-translated text instead, and
            // ResourceManager.GetString returns null for a name it does not find.
            foreach (UltraListViewSubItemColumn column in TargetsListView.SubItemColumns)
                column.Text = Strings.ResourceManager.GetString(column.Text, Strings.Culture);
        }
        #endregion




        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            UltraListViewSubItemColumn Status = new UltraListViewSubItemColumn("Status");
            UltraListViewSubItemColumn Path = new UltraListViewSubItemColumn("Path");
            UltraListViewSubItemColumn Files = new UltraListViewSubItemColumn("Files");
            UltraToolbar ActionsToolbar = new UltraToolbar("ActionsToolbar");
            LabelTool Caption = new LabelTool("Caption");
            ButtonTool Add = new ButtonTool("Add");
            ButtonTool Remove = new ButtonTool("Remove");
            ButtonTool Edit = new ButtonTool("Edit");
            ButtonTool Enable = new ButtonTool("Enable");
            ButtonTool Disable = new ButtonTool("Disable");
            LabelTool tool1 = new LabelTool("Caption");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            ButtonTool tool2 = new ButtonTool("Add");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            ButtonTool tool3 = new ButtonTool("Remove");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            ButtonTool tool4 = new ButtonTool("Edit");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            ButtonTool tool5 = new ButtonTool("Enable");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            ButtonTool tool6 = new ButtonTool("Disable");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            ButtonTool tool7 = new ButtonTool("Settings");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            TargetsListView = new UltraListView();
            ToolbarsManager = new UltraToolbarsManager(components);
            _ContentPanel_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
            _ContentPanel_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
            _ContentPanel_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
            _ContentPanel_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
            SpacerLabel = new Label();
            ContentPanel.SuspendLayout();
            HeaderPanel.ClientArea.SuspendLayout();
            HeaderPanel.SuspendLayout();
            ((ISupportInitialize)TargetsListView).BeginInit();
            ((ISupportInitialize)ToolbarsManager).BeginInit();
            SuspendLayout();
            // 
            // ContentPanel
            // 
            ContentPanel.Controls.Add(TargetsListView);
            ContentPanel.Controls.Add(SpacerLabel);
            ContentPanel.Controls.Add(_ContentPanel_Toolbars_Dock_Area_Left);
            ContentPanel.Controls.Add(_ContentPanel_Toolbars_Dock_Area_Right);
            ContentPanel.Controls.Add(_ContentPanel_Toolbars_Dock_Area_Top);
            ContentPanel.Controls.Add(_ContentPanel_Toolbars_Dock_Area_Bottom);
            ContentPanel.Size = new Size(604, 236);
            // 
            // TitleLabel
            // 
            TitleLabel.Size = new Size(476, 16);
            TitleLabel.Text = "ReplicationPanel_Title";
            // 
            // DetailsLabel
            // 
            DetailsLabel.Size = new Size(31051, 14);
            DetailsLabel.Text = "This feature is unavailable because it is not installed.";
            // 
            // StatusLabel
            // 
            StatusLabel.Size = new Size(31051, 14);
            StatusLabel.Text = "Not Installed";
            // 
            // PanelIcon
            // 
            PanelIcon.Image = Resources.Replication_48x48;
            PanelIcon.Size = new Size(64, 64);
            // 
            // TargetsListView
            // 
            Status.Key = "Status";
            Status.Text = "ReplicationPanel_Column_Status";
            Status.VisiblePositionInDetailsView = 3;
            Status.Width = 147;
            TargetsListView.AutoSizedColumn = Status;
            TargetsListView.BorderStyle = UIElementBorderStyle.None;
            TargetsListView.Dock = DockStyle.Fill;
            TargetsListView.HotTrackColumnHeaders = true;
            TargetsListView.ItemSettings.HideSelection = false;
            TargetsListView.ItemSettings.HotTracking = true;
            TargetsListView.Location = new Point(4, 30);
            TargetsListView.MainColumn.Key = "Name";
            TargetsListView.MainColumn.Text = "ReplicationPanel_Column_Name";
            TargetsListView.MainColumn.VisiblePositionInDetailsView = 0;
            TargetsListView.MainColumn.Width = 149;
            TargetsListView.Name = "TargetsListView";
            TargetsListView.Size = new Size(596, 204);
            Path.Key = "Path";
            Path.Text = "ReplicationPanel_Column_Path";
            Path.VisiblePositionInDetailsView = 1;
            Path.Width = 200;
            Files.Key = "Files";
            Files.Sorting = Sorting.Ascending;
            Files.Text = "ReplicationPanel_Column_Files";
            Files.VisiblePositionInDetailsView = 2;
            Files.Width = 100;
            TargetsListView.SubItemColumns.AddRange(
                new UltraListViewSubItemColumn[]{
                                                    Path,
                                                    Status,
                                                    Files});
            TargetsListView.TabIndex = 0;
            TargetsListView.View = UltraListViewStyle.Details;
            TargetsListView.ViewSettingsDetails.AllowColumnMoving = false;
            TargetsListView.ViewSettingsDetails.ColumnAutoSizeMode =
                ColumnAutoSizeMode.VisibleItems | ColumnAutoSizeMode.AllItems;
            TargetsListView.ViewSettingsDetails.FullRowSelect = true;
            TargetsListView.ItemSelectionChanged +=
                new ItemSelectionChangedEventHandler(TargetsListView_ItemSelectionChanged);
            TargetsListView.ItemDoubleClick += new ItemDoubleClickEventHandler(TargetsListView_ItemDoubleClick);
            // 
            // ToolbarsManager
            // 
            ToolbarsManager.DesignerFlags = 1;
            ToolbarsManager.DockWithinContainer = ContentPanel;
            ToolbarsManager.LockToolbars = true;
            ToolbarsManager.RuntimeCustomizationOptions = RuntimeCustomizationOptions.None;
            ToolbarsManager.ShowFullMenusDelay = 500;
            ToolbarsManager.ShowQuickCustomizeButton = false;
            ToolbarsManager.StyleSetName = "Toolbar_Panels";
            ActionsToolbar.DockedColumn = 0;
            ActionsToolbar.DockedRow = 0;
            ActionsToolbar.NonInheritedTools.AddRange(
                new ToolBase[]{
                                  Caption,
                                  Add,
                                  Remove,
                                  Edit,
                                  Enable,
                                  Disable});
            ActionsToolbar.Text = "ActionsToolbar";
            ToolbarsManager.Toolbars.AddRange(new UltraToolbar[]{ActionsToolbar});
            ToolbarsManager.ToolbarSettings.AllowFloating = DefaultableBoolean.False;
            ToolbarsManager.ToolbarSettings.AllowHiding = DefaultableBoolean.False;
            ToolbarsManager.ToolbarSettings.FillEntireRow = DefaultableBoolean.True;
            ToolbarsManager.ToolbarSettings.PaddingLeft = 0;
            ToolbarsManager.ToolbarSettings.PaddingRight = 3;
            appearance2.TextHAlignAsString = "Left";
            appearance2.TextVAlignAsString = "Bottom";
            tool1.SharedProps.AppearancesSmall.Appearance = appearance2;
            tool1.SharedProps.Caption = "ReplicationPanel_Toolbar_Caption";
            tool1.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
            tool1.SharedProps.Spring = true;
            appearance3.Image = Resources.Volume_New_16x16;
            tool2.SharedProps.AppearancesSmall.Appearance = appearance3;
            tool2.SharedProps.ToolTipText = "ReplicationPanel_Toolbar_Add";
            appearance4.Image = Resources.Toolbar_Delete;
            tool3.SharedProps.AppearancesSmall.Appearance = appearance4;
            tool3.SharedProps.Caption = "Remove";
            tool3.SharedProps.ToolTipText = "ReplicationPanel_Toolbar_Remove";
            appearance5.Image = Resources.Toolbar_Pencil;
            tool4.SharedProps.AppearancesSmall.Appearance = appearance5;
            tool4.SharedProps.Caption = "Edit";
            tool4.SharedProps.ToolTipText = "ReplicationPanel_Toolbar_Edit";
            appearance6.Image = Resources.Toolbar_Play;
            tool5.SharedProps.AppearancesSmall.Appearance = appearance6;
            tool5.SharedProps.Caption = "Enable";
            tool5.SharedProps.ToolTipText = "ReplicationPanel_Toolbar_Enable";
            appearance7.Image = Resources.Toolbar_Stop;
            tool6.SharedProps.AppearancesSmall.Appearance = appearance7;
            tool6.SharedProps.Caption = "Disable";
            tool6.SharedProps.ToolTipText = "ReplicationPanel_Toolbar_Disable";
            appearance1.Image = Resources.Settings_16x16;
            tool7.SharedProps.AppearancesSmall.Appearance = appearance1;
            tool7.SharedProps.Caption = "Settings...";
            tool7.SharedProps.ToolTipText = "Edit replication settings";
            ToolbarsManager.Tools.AddRange(
                new ToolBase[]{
                                  tool1,
                                  tool2,
                                  tool3,
                                  tool4,
                                  tool5,
                                  tool6,
                                  tool7});
            // 
            // _ContentPanel_Toolbars_Dock_Area_Left
            // 
            _ContentPanel_Toolbars_Dock_Area_Left.AccessibleRole =
                AccessibleRole.Grouping;
            _ContentPanel_Toolbars_Dock_Area_Left.BackColor =
                SystemColors.Window;
            _ContentPanel_Toolbars_Dock_Area_Left.DockedPosition = DockedPosition.Left;
            _ContentPanel_Toolbars_Dock_Area_Left.ForeColor =
                SystemColors.ControlText;
            _ContentPanel_Toolbars_Dock_Area_Left.Location = new Point(
                4, 29);
            _ContentPanel_Toolbars_Dock_Area_Left.Name = "_ContentPanel_Toolbars_Dock_Area_Left";
            _ContentPanel_Toolbars_Dock_Area_Left.Size = new Size(0, 205);
            _ContentPanel_Toolbars_Dock_Area_Left.StyleSetName = "Toolbar_Panels";
            _ContentPanel_Toolbars_Dock_Area_Left.ToolbarsManager = ToolbarsManager;
            // 
            // _ContentPanel_Toolbars_Dock_Area_Right
            // 
            _ContentPanel_Toolbars_Dock_Area_Right.AccessibleRole =
                AccessibleRole.Grouping;
            _ContentPanel_Toolbars_Dock_Area_Right.BackColor =
                SystemColors.Window;
            _ContentPanel_Toolbars_Dock_Area_Right.DockedPosition = DockedPosition.Right;
            _ContentPanel_Toolbars_Dock_Area_Right.ForeColor =
                SystemColors.ControlText;
            _ContentPanel_Toolbars_Dock_Area_Right.Location = new Point(
                600, 29);
            _ContentPanel_Toolbars_Dock_Area_Right.Name = "_ContentPanel_Toolbars_Dock_Area_Right";
            _ContentPanel_Toolbars_Dock_Area_Right.Size = new Size(0, 205);
            _ContentPanel_Toolbars_Dock_Area_Right.StyleSetName = "Toolbar_Panels";
            _ContentPanel_Toolbars_Dock_Area_Right.ToolbarsManager = ToolbarsManager;
            // 
            // _ContentPanel_Toolbars_Dock_Area_Top
            // 
            _ContentPanel_Toolbars_Dock_Area_Top.AccessibleRole =
                AccessibleRole.Grouping;
            _ContentPanel_Toolbars_Dock_Area_Top.BackColor =
                SystemColors.Window;
            _ContentPanel_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
            _ContentPanel_Toolbars_Dock_Area_Top.ForeColor =
                SystemColors.ControlText;
            _ContentPanel_Toolbars_Dock_Area_Top.Location = new Point(
                4, 2);
            _ContentPanel_Toolbars_Dock_Area_Top.Name = "_ContentPanel_Toolbars_Dock_Area_Top";
            _ContentPanel_Toolbars_Dock_Area_Top.Size = new Size(596, 27);
            _ContentPanel_Toolbars_Dock_Area_Top.StyleSetName = "Toolbar_Panels";
            _ContentPanel_Toolbars_Dock_Area_Top.ToolbarsManager = ToolbarsManager;
            // 
            // _ContentPanel_Toolbars_Dock_Area_Bottom
            // 
            _ContentPanel_Toolbars_Dock_Area_Bottom.AccessibleRole =
                AccessibleRole.Grouping;
            _ContentPanel_Toolbars_Dock_Area_Bottom.BackColor =
                SystemColors.Window;
            _ContentPanel_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
            _ContentPanel_Toolbars_Dock_Area_Bottom.ForeColor =
                SystemColors.ControlText;
            _ContentPanel_Toolbars_Dock_Area_Bottom.Location = new Point(
                4, 234);
            _ContentPanel_Toolbars_Dock_Area_Bottom.Name = "_ContentPanel_Toolbars_Dock_Area_Bottom";
            _ContentPanel_Toolbars_Dock_Area_Bottom.Size = new Size(596, 0);
            _ContentPanel_Toolbars_Dock_Area_Bottom.StyleSetName = "Toolbar_Panels";
            _ContentPanel_Toolbars_Dock_Area_Bottom.ToolbarsManager = ToolbarsManager;
            // 
            // SpacerLabel
            // 
            SpacerLabel.Dock = DockStyle.Top;
            SpacerLabel.Location = new Point(4, 29);
            SpacerLabel.Name = "SpacerLabel";
            SpacerLabel.Size = new Size(596, 1);
            SpacerLabel.TabIndex = 1;
            // 
            // ReplicationPanel
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "ReplicationPanel";
            Size = new Size(604, 300);
            ContentPanel.ResumeLayout(false);
            HeaderPanel.ClientArea.ResumeLayout(false);
            HeaderPanel.ClientArea.PerformLayout();
            HeaderPanel.ResumeLayout(false);
            ((ISupportInitialize)TargetsListView).EndInit();
            ((ISupportInitialize)ToolbarsManager).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
