/*
 * A panel that lists head-start jobs from an IHeadStartService, shows a header status summarising
 * them, and lets the user add, remove, edit, enable, disable and finalize the selected job from an
 * Infragistics toolbar. RefreshContents(service, folder) must run first, because the full reload
 * and the toolbar handlers all use the stored service and folder. A full reload fetches every job,
 * rebuilds the view items, then recomputes the header state and the toolbar buttons from the
 * selected item. Each toolbar handler runs inside HandleExceptions, changes one job, and then
 * refreshes only that item plus either the header state or the toolbar.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SybeVan.ImageManager.Client.Forms;
using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;
using Infragistics.Win.UltraWinToolbars;

namespace SybeVan.ImageManager.Client.Controls
{
    public class HeadStartPanel : ServicePanel
    {
        #region Variables

        /// <summary>
        /// Service set by RefreshContents(service, folder); it supplies the job list and is handed
        /// to new jobs and the settings form, so it must be set before a reload or an Add.
        /// </summary>
        IHeadStartService m_service;
        /// <summary>
        /// Folder passed unchanged to the job settings form on Add and Edit.
        /// </summary>
        ManagedFolder     m_folder;
        /// <summary>
        /// The button fields are taken from the designer-built toolbar in the constructor, and
        /// RefreshToolbar drives their Enabled flags.
        /// </summary>
        ButtonTool        AddButton;
        ButtonTool        RemoveButton;
        ButtonTool        EditButton;
        ButtonTool        EnableButton;
        ButtonTool        DisableButton;
        ButtonTool        FinalizeButton;

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the HeadStartPanel class.
        /// </summary>
        public HeadStartPanel()
        {
            this.InitializeComponent();
            // The lookups rely on InitializeComponent having created "ActionsToolbar" with tools
            // keyed "Add", "Remove", "Edit", "Enable", "Disable" and "Finalize", so renaming a key
            // in the designer breaks these lines.
            this.AddButton      = (ButtonTool) this.ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Add"];
            this.AddButton.ToolClick += new ToolClickEventHandler(this.ActionsToolbar_AddClick);
            this.RemoveButton   = (ButtonTool) this.ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Remove"];
            this.RemoveButton.ToolClick += new ToolClickEventHandler(this.ActionsToolbar_RemoveClick);
            this.EditButton     = (ButtonTool) this.ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Edit"];
            this.EditButton.ToolClick += new ToolClickEventHandler(this.ActionsToolbar_EditClick);
            this.EnableButton   = (ButtonTool) this.ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Enable"];
            this.EnableButton.ToolClick += new ToolClickEventHandler(this.ActionsToolbar_EnableClick);
            this.DisableButton  = (ButtonTool) this.ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Disable"];
            this.DisableButton.ToolClick += new ToolClickEventHandler(this.ActionsToolbar_DisableClick);
            this.FinalizeButton = (ButtonTool) this.ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Finalize"];
            this.FinalizeButton.ToolClick += new ToolClickEventHandler(this.ActionsToolbar_FinalizeClick);
            // Runs after the button fields are assigned, because it sets their tooltips through
            // those fields.
            this.LocalizeComponent();
        }

        #endregion
        #region Properties

        /// <summary>
        /// Counts the items currently in the view, not the jobs on the service, so it is only as
        /// current as the last reload, add or remove.
        /// </summary>
        public bool HasJobs
        {
            get { return this.HeadStartJobView.Items.Count > 0; }
        }

        #endregion
        #region Operations

        public void RefreshContents(IHeadStartService service, ManagedFolder folder)
        {
            m_service = service;
            m_folder = folder;
            this.RefreshContents();
        }
        public void RefreshContents()
        {
            // Jobs are fetched before the view is cleared, so if FindAllJobs throws, the existing
            // items remain.
            new RedrawOptimizer(HeadStartJobView, delegate()
            {
                List<HeadStartJob> jobs = m_service.FindAllJobs();
                new SelectionPreserver(HeadStartJobView, delegate()
                {
                    this.HeadStartJobView.Items.Clear();
                    // Each job becomes one view item, in the order FindAllJobs returned them.
                    this.HeadStartJobView.Items.AddRange(jobs.ConvertAll<HeadStartJobViewItem>(delegate(HeadStartJob j) { return new HeadStartJobViewItem(j); }).ToArray());
                });
                // State and toolbar are recomputed after the rebuild, since both read the new
                // items and the preserved selection.
                this.RefreshState();
                this.RefreshToolbar();
            });
        }
        /// <summary>
        /// Updates each item's status display without refetching jobs and without touching the
        /// header labels.
        /// </summary>
        public void RefreshStatus()
        {
            foreach (HeadStartJobViewItem item in this.HeadStartJobView.Items)
                item.RefreshStatus();
        }
        /// <summary>
        /// Failures take precedence: with 3 jobs of which 2 fail, the panel shows Failure, the
        /// event time of the first failure found and the count 2. With no items it reports success
        /// with the "no jobs" text; otherwise it reports success using the last event time of the
        /// first item, Items[0].
        /// </summary>
        void RefreshState()
        {
            List<HeadStartJobViewItem> failures = HeadStartJobViewItem.FindAllFailures(HeadStartJobView);
            if (failures.Count > 0)
            {
                this.State = PanelState.Failure;
                this.StatusLabel.Text = string.Format(Strings.Status_Failing, DateTimeFormatter.FormatFull(failures[0].Job.LastEventTime));
                this.DetailsLabel.Text = string.Format(Strings.HeadStartPanel_Failures, failures.Count);
            }
            else
            {
                if (this.HeadStartJobView.Items.Count == 0)
                {
                    this.State = PanelState.Success;
                    this.StatusLabel.Text = Strings.HeadStartPanel_NoJobs;
                    this.DetailsLabel.Text = Strings.Status_None;
                }
                else
                {
                    this.State = PanelState.Success;
                    this.StatusLabel.Text = string.Format(Strings.Status_Succeeded, DateTimeFormatter.FormatFull(this.HeadStartJobView.Items[0].Job.LastEventTime));
                    this.DetailsLabel.Text = Strings.Status_None;
                }
            }
        }
        /// <summary>
        /// With nothing selected, state defaults to Failure, but every button except Add also
        /// requires a selection, so that default never enables anything. For an enabled job in
        /// Active, Disable and Finalize are on and Enable is off; in Starting or Mounted, Enable
        /// and Disable are both off.
        /// </summary>
        void RefreshToolbar()
        {
            HeadStartJobViewItem item = this.HeadStartJobView.SelectedItem;
            HeadStartState state = (item != null) ? item.Job.State : HeadStartState.Failure;
            bool enabled = (item != null && item.Job.IsEnabled);
            this.AddButton.SharedProps.Enabled = true;
            this.RemoveButton.SharedProps.Enabled = (item != null);
            this.EditButton.SharedProps.Enabled = (item != null);
            this.EnableButton.SharedProps.Enabled = (item != null && !enabled && state != HeadStartState.Starting && state != HeadStartState.Mounted);
            this.DisableButton.SharedProps.Enabled = (item != null && enabled && state != HeadStartState.Starting && state != HeadStartState.Mounted);
            this.FinalizeButton.SharedProps.Enabled = (item != null && enabled && state == HeadStartState.Active);
        }

        #region Event handlers

        /// <summary>
        /// The new job is bound to the service and is added to the view only after the settings
        /// dialog returns OK.
        /// </summary>
        void ActionsToolbar_AddClick(object sender, EventArgs e)
        {
            this.HandleExceptions(delegate()
            {
                HeadStartJob job = new HeadStartJob(m_service);
                using (HeadStartJobSettingsForm form = new HeadStartJobSettingsForm(job, m_service, m_folder))
                    if (form.ShowDialog(this.ParentForm) == DialogResult.OK)
                    {
                        // Guards against adding a second item for a job Id that the view already
                        // holds.
                        if (!this.HeadStartJobView.Items.ContainsKey(job.Id.ToString()))
                        {
                            new SelectionPreserver(HeadStartJobView, delegate() { this.HeadStartJobView.Items.Add(new HeadStartJobViewItem(job)); });
                            this.RefreshState();
                        }
                    }
            });
        }
        /// <summary>
        /// Delete runs before the item is removed from the view, so if Delete throws, the item
        /// stays listed.
        /// </summary>
        void ActionsToolbar_RemoveClick(object sender, EventArgs e)
        {
            this.HandleExceptions(delegate()
            {
                HeadStartJobViewItem item = this.HeadStartJobView.SelectedItem;
                if (System.Windows.Forms.MessageBox.Show(Strings.HeadStartPanel_ConfirmRemove, this.ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    if (this.HeadStartJobView.Items.ContainsKey(item.Job.Id.ToString()))
                    {
                        item.Job.Delete();
                        new SelectionPreserver(HeadStartJobView, delegate() { this.HeadStartJobView.Items.Remove(item); });
                        this.RefreshState();
                    }
            });
        }
        /// <summary>
        /// Also wired to the view's double-click on the selected item in InitializeComponent.
        /// </summary>
        void ActionsToolbar_EditClick(object sender, EventArgs e)
        {
            this.HandleExceptions(delegate()
            {
                HeadStartJobViewItem item = this.HeadStartJobView.SelectedItem;
                using (HeadStartJobSettingsForm form = new HeadStartJobSettingsForm(item.Job, m_service, m_folder))
                    if (form.ShowDialog(this.ParentForm) == DialogResult.OK)
                    {
                        // The item is refreshed only if its job Id is still present in the view
                        // after the dialog closes.
                        if (this.HeadStartJobView.Items.ContainsKey(item.Job.Id.ToString()))
                        {
                            item.RefreshContents();
                            this.RefreshState();
                        }
                    }
            });
        }
        /// <summary>
        /// Enable and Disable save the flag immediately, then refresh the item and the buttons; the
        /// header state is left unchanged.
        /// </summary>
        void ActionsToolbar_EnableClick(object sender, EventArgs e)
        {
            this.HandleExceptions(delegate()
            {
                HeadStartJobViewItem item = this.HeadStartJobView.SelectedItem;
                item.Job.IsEnabled = true;
                item.Job.Save();
                item.RefreshContents();
                this.RefreshToolbar();
            });
        }
        void ActionsToolbar_DisableClick(object sender, EventArgs e)
        {
            this.HandleExceptions(delegate()
            {
                HeadStartJobViewItem item = this.HeadStartJobView.SelectedItem;
                item.Job.IsEnabled = false;
                item.Job.Save();
                item.RefreshContents();
                this.RefreshToolbar();
            });
        }
        void ActionsToolbar_FinalizeClick(object sender, EventArgs e)
        {
            this.HandleExceptions(delegate()
            {
                HeadStartJobViewItem item = this.HeadStartJobView.SelectedItem;
                // The finalize dialog works on the selected job directly; on OK the item and
                // buttons are refreshed if the job is still listed.
                using (HeadStartFinalizeForm form = new HeadStartFinalizeForm(item.Job))
                    if (form.ShowDialog(this.ParentForm) == DialogResult.OK)
                    {
                        if (this.HeadStartJobView.Items.ContainsKey(item.Job.Id.ToString()))
                        {
                            item.RefreshContents();
                            this.RefreshToolbar();
                        }
                    }
            });
        }
        /// <summary>
        /// Selection changes only re-evaluate which buttons apply to the newly selected job.
        /// </summary>
        void HeadStartJobView_SelectedItemChanged(object sender, EventArgs e)
        {
            this.HandleExceptions(delegate()
            {
                this.RefreshToolbar();
            });
        }

        #endregion

        #endregion
        #region Internals

        /// <summary>
        /// Releases the unmanaged resources used by the HeadStartPanel, and optionally 
        /// release the managed resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the ToolbarsManager, which was created with
            // it.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Loads all of the component's strings from a resource table.
        /// </summary>
        private void LocalizeComponent()
        {
            // Replaces the resource-key placeholder texts set in InitializeComponent with
            // localized strings.
            this.TitleLabel                                 .Text                   = Strings.HeadStartPanel_Title;
            this.ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Caption"].SharedProps.Caption = Strings.HeadStartPanel_Toolbar_Caption;
            this.AddButton     .SharedProps                 .ToolTipText            = Strings.HeadStartPanel_Toolbar_Add_Tooltip;
            this.RemoveButton  .SharedProps                 .ToolTipText            = Strings.HeadStartPanel_Toolbar_Remove_Tooltip;
            this.EditButton    .SharedProps                 .ToolTipText            = Strings.HeadStartPanel_Toolbar_Edit_Tooltip;
            this.EnableButton  .SharedProps                 .ToolTipText            = Strings.HeadStartPanel_Toolbar_Enable_Tooltip;
            this.DisableButton .SharedProps                 .ToolTipText            = Strings.HeadStartPanel_Toolbar_Disable_Tooltip;
            this.FinalizeButton.SharedProps                 .ToolTipText            = Strings.HeadStartPanel_Toolbar_Finalize_Tooltip;
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this 
        /// method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar HeadStartStrip = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ActionsToolbar");
            Infragistics.Win.UltraWinToolbars.LabelTool HeadStartTitle = new Infragistics.Win.UltraWinToolbars.LabelTool("Caption");
            Infragistics.Win.UltraWinToolbars.ButtonTool AddActionButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add");
            Infragistics.Win.UltraWinToolbars.ButtonTool RemoveActionButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove");
            Infragistics.Win.UltraWinToolbars.ButtonTool EditJobButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit");
            Infragistics.Win.UltraWinToolbars.ButtonTool EnableJobButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("Enable");
            Infragistics.Win.UltraWinToolbars.ButtonTool DisableJobButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("Disable");
            Infragistics.Win.UltraWinToolbars.ButtonTool FinalizeJobButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("Finalize");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Enable");
            Infragistics.Win.Appearance Appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Disable");
            Infragistics.Win.Appearance Appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Finalize");
            Infragistics.Win.Appearance Appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add");
            Infragistics.Win.Appearance Appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove");
            Infragistics.Win.Appearance Appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit");
            Infragistics.Win.Appearance Appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.LabelTool ActionTitleTool = new Infragistics.Win.UltraWinToolbars.LabelTool("Caption");
            Infragistics.Win.Appearance Appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool JobSettingsButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("Settings");
            Infragistics.Win.Appearance Appearance12 = new Infragistics.Win.Appearance();
            this.ToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._ContentPanel_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ContentPanel_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ContentPanel_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ContentPanel_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.SpacerLabel = new System.Windows.Forms.Label();
            this.HeadStartJobView = new SybeVan.ImageManager.Client.Controls.HeadStartJobView();
            this.ContentPanel.SuspendLayout();
            this.HeaderPanel.ClientArea.SuspendLayout();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToolbarsManager)).BeginInit();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.HeadStartJobView);
            this.ContentPanel.Controls.Add(this.SpacerLabel);
            this.ContentPanel.Controls.Add(this._ContentPanel_Toolbars_Dock_Area_Left);
            this.ContentPanel.Controls.Add(this._ContentPanel_Toolbars_Dock_Area_Right);
            this.ContentPanel.Controls.Add(this._ContentPanel_Toolbars_Dock_Area_Top);
            this.ContentPanel.Controls.Add(this._ContentPanel_Toolbars_Dock_Area_Bottom);
            this.ContentPanel.Size = new System.Drawing.Size(604, 236);
            // 
            // TitleLabel
            // 
            this.TitleLabel.Size = new System.Drawing.Size(476, 16);
            this.TitleLabel.Text = "HeadStartPanel_Title";
            // 
            // DetailsLabel
            // 
            this.DetailsLabel.Size = new System.Drawing.Size(25823, 14);
            this.DetailsLabel.Text = "None.";
            // 
            // StatusLabel
            // 
            this.StatusLabel.Size = new System.Drawing.Size(25823, 14);
            this.StatusLabel.Text = "Unknown";
            // 
            // PanelIcon
            // 
            this.PanelIcon.Image = global::SybeVan.ImageManager.Client.Properties.Resources.HeadStart_48x48;
            this.PanelIcon.Size = new System.Drawing.Size(64, 64);
            // 
            // ToolbarsManager
            // 
            this.ToolbarsManager.DesignerFlags = 1;
            this.ToolbarsManager.DockWithinContainer = this.ContentPanel;
            this.ToolbarsManager.LockToolbars = true;
            this.ToolbarsManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ToolbarsManager.ShowFullMenusDelay = 500;
            this.ToolbarsManager.ShowQuickCustomizeButton = false;
            this.ToolbarsManager.StyleSetName = "Toolbar_Panels";
            HeadStartStrip.DockedColumn = 0;
            HeadStartStrip.DockedRow = 0;
            HeadStartStrip.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            HeadStartTitle,
            AddActionButton,
            RemoveActionButton,
            EditJobButton,
            EnableJobButton,
            DisableJobButton,
            FinalizeJobButton});
            HeadStartStrip.Text = "ActionsToolbar";
            this.ToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            HeadStartStrip});
            this.ToolbarsManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.ToolbarsManager.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            this.ToolbarsManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.ToolbarsManager.ToolbarSettings.PaddingLeft = 2;
            this.ToolbarsManager.ToolbarSettings.PaddingRight = 3;
            Appearance1.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Toolbar_Play;
            ButtonTool4.SharedProps.AppearancesSmall.Appearance = Appearance1;
            ButtonTool4.SharedProps.ToolTipText = "HeadStartPanel_Toolbar_Enable_Tooltip";
            Appearance2.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Toolbar_Stop;
            ButtonTool5.SharedProps.AppearancesSmall.Appearance = Appearance2;
            ButtonTool5.SharedProps.ToolTipText = "HeadStartPanel_Toolbar_Disable_Tooltip";
            Appearance3.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Toolbar_Check;
            ButtonTool6.SharedProps.AppearancesSmall.Appearance = Appearance3;
            ButtonTool6.SharedProps.ToolTipText = "HeadStartPanel_Toolbar_Finalize_Tooltip";
            Appearance7.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Toolbar_NewProgress;
            ButtonTool7.SharedProps.AppearancesSmall.Appearance = Appearance7;
            ButtonTool7.SharedProps.ToolTipText = "HeadStartPanel_Toolbar_Add_Tooltip";
            Appearance8.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Toolbar_Delete;
            ButtonTool8.SharedProps.AppearancesSmall.Appearance = Appearance8;
            ButtonTool8.SharedProps.ToolTipText = "HeadStartPanel_Toolbar_Remove_Tooltip";
            Appearance9.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Toolbar_Pencil;
            ButtonTool9.SharedProps.AppearancesSmall.Appearance = Appearance9;
            ButtonTool9.SharedProps.ToolTipText = "HeadStartPanel_Toolbar_Edit_Tooltip";
            Appearance10.TextHAlignAsString = "Left";
            Appearance10.TextVAlignAsString = "Bottom";
            ActionTitleTool.SharedProps.AppearancesSmall.Appearance = Appearance10;
            ActionTitleTool.SharedProps.Caption = "HeadStartPanel_Toolbar_Caption";
            ActionTitleTool.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            ActionTitleTool.SharedProps.Spring = true;
            Appearance12.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Settings_16x16;
            JobSettingsButton.SharedProps.AppearancesSmall.Appearance = Appearance12;
            JobSettingsButton.SharedProps.Caption = "Settings...";
            JobSettingsButton.SharedProps.ToolTipText = "Edit HeadStart Restore settings";
            this.ToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool4,
            ButtonTool5,
            ButtonTool6,
            ButtonTool7,
            ButtonTool8,
            ButtonTool9,
            ActionTitleTool,
            JobSettingsButton});
            // 
            // _ContentPanel_Toolbars_Dock_Area_Left
            // 
            this._ContentPanel_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ContentPanel_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Window;
            this._ContentPanel_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ContentPanel_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ContentPanel_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(4, 29);
            this._ContentPanel_Toolbars_Dock_Area_Left.Name = "_ContentPanel_Toolbars_Dock_Area_Left";
            this._ContentPanel_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 205);
            this._ContentPanel_Toolbars_Dock_Area_Left.StyleSetName = "Toolbar_Panels";
            this._ContentPanel_Toolbars_Dock_Area_Left.ToolbarsManager = this.ToolbarsManager;
            // 
            // _ContentPanel_Toolbars_Dock_Area_Right
            // 
            this._ContentPanel_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ContentPanel_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Window;
            this._ContentPanel_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ContentPanel_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ContentPanel_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(600, 29);
            this._ContentPanel_Toolbars_Dock_Area_Right.Name = "_ContentPanel_Toolbars_Dock_Area_Right";
            this._ContentPanel_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 205);
            this._ContentPanel_Toolbars_Dock_Area_Right.StyleSetName = "Toolbar_Panels";
            this._ContentPanel_Toolbars_Dock_Area_Right.ToolbarsManager = this.ToolbarsManager;
            // 
            // _ContentPanel_Toolbars_Dock_Area_Top
            // 
            this._ContentPanel_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ContentPanel_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Window;
            this._ContentPanel_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._ContentPanel_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ContentPanel_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(4, 2);
            this._ContentPanel_Toolbars_Dock_Area_Top.Name = "_ContentPanel_Toolbars_Dock_Area_Top";
            this._ContentPanel_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(596, 27);
            this._ContentPanel_Toolbars_Dock_Area_Top.StyleSetName = "Toolbar_Panels";
            this._ContentPanel_Toolbars_Dock_Area_Top.ToolbarsManager = this.ToolbarsManager;
            // 
            // _ContentPanel_Toolbars_Dock_Area_Bottom
            // 
            this._ContentPanel_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ContentPanel_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Window;
            this._ContentPanel_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ContentPanel_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ContentPanel_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(4, 234);
            this._ContentPanel_Toolbars_Dock_Area_Bottom.Name = "_ContentPanel_Toolbars_Dock_Area_Bottom";
            this._ContentPanel_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(596, 0);
            this._ContentPanel_Toolbars_Dock_Area_Bottom.StyleSetName = "Toolbar_Panels";
            this._ContentPanel_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ToolbarsManager;
            // 
            // SpacerLabel
            // 
            this.SpacerLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SpacerLabel.Location = new System.Drawing.Point(4, 29);
            this.SpacerLabel.Name = "SpacerLabel";
            this.SpacerLabel.Size = new System.Drawing.Size(596, 1);
            this.SpacerLabel.TabIndex = 57;
            // 
            // HeadStartJobView
            // 
            this.HeadStartJobView.AutoScroll = true;
            this.HeadStartJobView.BackColor = System.Drawing.Color.Transparent;
            this.HeadStartJobView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HeadStartJobView.Location = new System.Drawing.Point(4, 30);
            this.HeadStartJobView.Name = "HeadStartJobView";
            this.HeadStartJobView.SelectedIndex = -1;
            this.HeadStartJobView.SelectedItem = null;
            this.HeadStartJobView.Size = new System.Drawing.Size(596, 204);
            this.HeadStartJobView.TabIndex = 62;
            this.HeadStartJobView.SelectedItemDoubleClicked += new System.EventHandler(this.ActionsToolbar_EditClick);
            this.HeadStartJobView.SelectedItemChanged += new System.EventHandler(this.HeadStartJobView_SelectedItemChanged);
            // 
            // HeadStartPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HeadStartPanel";
            this.Size = new System.Drawing.Size(604, 300);
            this.ContentPanel.ResumeLayout(false);
            this.HeaderPanel.ClientArea.ResumeLayout(false);
            this.HeaderPanel.ClientArea.PerformLayout();
            this.HeaderPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ToolbarsManager)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Container that owns the toolbar manager; released in Dispose.
        /// </summary>
        System.ComponentModel.IContainer components;
        Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager;
        Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ContentPanel_Toolbars_Dock_Area_Left;
        Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ContentPanel_Toolbars_Dock_Area_Right;
        Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ContentPanel_Toolbars_Dock_Area_Top;
        Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ContentPanel_Toolbars_Dock_Area_Bottom;
        Label SpacerLabel;
        /// <summary>
        /// List of job items that every refresh and handler reads for its items and its selection.
        /// </summary>
        HeadStartJobView HeadStartJobView;

        #endregion

        #endregion
    }
}
