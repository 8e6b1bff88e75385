/*
 * Lists the consolidation service's current failures and sums them up as a success or failure
 * state with status and details text. A caller passes the service to RefreshContents(service),
 * which stores it and rebuilds the list; the parameterless overload and the Settings button both
 * use that stored service. The constructor builds the controls, hooks up the Settings button, and
 * then replaces the resource keys left in captions and column headers with localized strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;
using SybeVan.ImageManager.Client.Properties;

namespace SybeVan.ImageManager.Client.Controls
{
    public class ConsolidationPanel : ServicePanel
    {
        #region Private Members

        /// <summary>
        /// Null until RefreshContents(service) is first called, and both the parameterless
        /// RefreshContents and the Settings handler dereference it.
        /// </summary>
        IConsolidationService m_service;

        #endregion

        #region Constructors

        public ConsolidationPanel()
        {
            InitializeComponent();

            ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Settings"].ToolClick += ActionsToolbar_SettingsClick;

            LocalizeComponent();
        }

        #endregion

        #region Public Methods

        public void RefreshContents(IConsolidationService service)
        {
            m_service = service;
            RefreshContents();
        }

        public void RefreshContents()
        {
            // The list is read once, so the rows and the summary below are built from the same set
            // of failures.
            List<ConsolidationFailure> failures = m_service.Failures;

            // The list is cleared and refilled inside a SelectionPreserver, with layout suspended
            // so the control is not laid out again for each row that is removed or added.
            new SelectionPreserver(FailuresListView, delegate()
            {
                FailuresListView.SuspendLayout();
                FailuresListView.Items.Clear();
                FailuresListView.Items.AddRange(failures.ConvertAll<ConsolidationFailureListViewItem>(delegate(ConsolidationFailure f)
                {
                    return new ConsolidationFailureListViewItem(f);
                }).ToArray());
                FailuresListView.ResumeLayout();
            });

            // An empty list means success, so the status shows LastSuccessTime and the details
            // show LastSuccessMessage. Otherwise the status uses the FailureTime of the first
            // failure in the service's list, and the details report how many failures there are.
            if (failures.Count == 0)
            {
                State = PanelState.Success;
                StatusLabel.Text = String.Format(Properties.Strings.Status_Succeeded, DateTimeFormatter.FormatFull(m_service.LastSuccessTime));
                DetailsLabel.Text = m_service.LastSuccessMessage;
            }
            else
            {
                State = PanelState.Failure;
                StatusLabel.Text = String.Format(Properties.Strings.Status_Failing, DateTimeFormatter.FormatFull(failures[0].FailureTime));
                DetailsLabel.Text = String.Format(Properties.Strings.ConsolidationPanel_StatusDetails_Failures, failures.Count);
            }
        }

        #endregion

        #region Public Events

        void ActionsToolbar_SettingsClick(object sender, EventArgs e)
        {
            HandleExceptions(delegate()
            {
                // The settings form is given the service's Policy, and the using block disposes
                // the form once the modal dialog closes.
                using (var form = new SybeVan.ImageManager.Client.Forms.ConsolidationSettingsForm(m_service.Policy))
                    form.ShowDialog(ParentForm);
            });
        }

        #endregion

        #region Localization

        /// <summary>
        /// This must run once and after InitializeComponent. The designer stores resource keys in
        /// each column's Text, and the loop looks up each key in the Strings resources. A second
        /// run would use already translated text as keys, and ResourceManager.GetString returns
        /// null for a key it does not find.
        /// </summary>
        private void LocalizeComponent()
        {
            TitleLabel.Text = Properties.Strings.ConsolidationPanel_Title;

            ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Caption"].SharedProps.Caption = Properties.Strings.ConsolidationPanel_Toolbar_Caption;
            ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Settings"].SharedProps.ToolTipText = Properties.Strings.ConsolidationPanel_Toolbar_Settings_Tooltip;

            FailuresListView.MainColumn.Text = Properties.Strings.ConsolidationPanel_Column_Volume;

            foreach (UltraListViewSubItemColumn c in FailuresListView.SubItemColumns)
            {
                c.Text = Properties.Strings.ResourceManager.GetString(c.Text, Properties.Strings.Culture);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinListView.UltraListView FailuresListView;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ContentPanel_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ContentPanel_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ContentPanel_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ContentPanel_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.Label SpacerLabel;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn reasonColumn = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("Reason");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn failureTimeColumn = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("FailureTime");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn filenameColumn = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("Filename");
            Infragistics.Win.UltraWinToolbars.UltraToolbar actionsToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ActionsToolbar");
            Infragistics.Win.UltraWinToolbars.LabelTool captionTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("Caption");
            Infragistics.Win.UltraWinToolbars.ButtonTool settingsTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Settings");
            Infragistics.Win.UltraWinToolbars.ButtonTool settingsTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Settings");
            Infragistics.Win.Appearance settingsAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.LabelTool captionTool2 = new Infragistics.Win.UltraWinToolbars.LabelTool("Caption");
            Infragistics.Win.Appearance captionAppearance = new Infragistics.Win.Appearance();
            this.FailuresListView = new Infragistics.Win.UltraWinListView.UltraListView();
            this.ToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._ContentPanel_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ContentPanel_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ContentPanel_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ContentPanel_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.SpacerLabel = new System.Windows.Forms.Label();
            this.ContentPanel.SuspendLayout();
            this.HeaderPanel.ClientArea.SuspendLayout();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FailuresListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToolbarsManager)).BeginInit();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.FailuresListView);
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
            this.TitleLabel.Text = "ConsolidationPanel_Title";
            // 
            // DetailsLabel
            // 
            this.DetailsLabel.Size = new System.Drawing.Size(22602, 14);
            this.DetailsLabel.TabIndex = 4;
            this.DetailsLabel.Text = "Cannot collapse file \\\"C_VOL.spi\\\"";
            // 
            // StatusLabel
            // 
            this.StatusLabel.Size = new System.Drawing.Size(22602, 14);
            this.StatusLabel.TabIndex = 2;
            this.StatusLabel.Text = "Failed on Saturday, July 4, 2009 at 12:01 AM";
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
            this.PanelIcon.Image = SybeVan.ImageManager.Client.Properties.Resources.Consolidation_48x48;
            this.PanelIcon.Size = new System.Drawing.Size(64, 64);
            this.PanelIcon.TabIndex = 0;
            this.PanelIcon.Text = "`";
            // 
            // FailuresListView
            // 
            reasonColumn.Key = "Reason";
            reasonColumn.Text = "ConsolidationPanel_Column_Reason";
            reasonColumn.VisiblePositionInDetailsView = 3;
            reasonColumn.Width = 251;
            this.FailuresListView.AutoSizedColumn = reasonColumn;
            this.FailuresListView.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.FailuresListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FailuresListView.HotTrackColumnHeaders = true;
            this.FailuresListView.ItemSettings.HideSelection = false;
            this.FailuresListView.ItemSettings.HotTracking = true;
            this.FailuresListView.Location = new System.Drawing.Point(4, 30);
            this.FailuresListView.MainColumn.Key = "Volume";
            this.FailuresListView.MainColumn.Text = "ConsolidationPanel_Column_Volume";
            this.FailuresListView.MainColumn.VisiblePositionInDetailsView = 0;
            this.FailuresListView.MainColumn.Width = 70;
            this.FailuresListView.Name = "FailuresListView";
            this.FailuresListView.Size = new System.Drawing.Size(596, 204);
            failureTimeColumn.Key = "FailureTime";
            failureTimeColumn.Sorting = Infragistics.Win.UltraWinListView.Sorting.Ascending;
            failureTimeColumn.Text = "ConsolidationPanel_Column_FailureTime";
            failureTimeColumn.VisiblePositionInDetailsView = 1;
            failureTimeColumn.Width = 125;
            filenameColumn.Key = "Filename";
            filenameColumn.Text = "ConsolidationPanel_Column_Filename";
            filenameColumn.VisiblePositionInDetailsView = 2;
            filenameColumn.Width = 150;
            this.FailuresListView.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            failureTimeColumn,
            filenameColumn,
            reasonColumn});
            this.FailuresListView.TabIndex = 1;
            this.FailuresListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.FailuresListView.ViewSettingsDetails.AllowColumnMoving = false;
            this.FailuresListView.ViewSettingsDetails.ColumnAutoSizeMode = ((Infragistics.Win.UltraWinListView.ColumnAutoSizeMode)((Infragistics.Win.UltraWinListView.ColumnAutoSizeMode.VisibleItems | Infragistics.Win.UltraWinListView.ColumnAutoSizeMode.AllItems)));
            this.FailuresListView.ViewSettingsDetails.FullRowSelect = true;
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
            actionsToolbar.DockedColumn = 0;
            actionsToolbar.DockedRow = 0;
            actionsToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            captionTool1,
            settingsTool1});
            this.ToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            actionsToolbar});
            this.ToolbarsManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.ToolbarsManager.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            this.ToolbarsManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.ToolbarsManager.ToolbarSettings.PaddingLeft = 0;
            this.ToolbarsManager.ToolbarSettings.PaddingRight = 3;
            settingsAppearance.Image = SybeVan.ImageManager.Client.Properties.Resources.Settings_16x16;
            settingsTool2.SharedProps.AppearancesSmall.Appearance = settingsAppearance;
            settingsTool2.SharedProps.ToolTipText = "ConsolidationPanel_Toolbar_Settings_Tooltip";
            captionAppearance.TextHAlignAsString = "Left";
            captionAppearance.TextVAlignAsString = "Bottom";
            captionTool2.SharedProps.AppearancesSmall.Appearance = captionAppearance;
            captionTool2.SharedProps.Caption = "ConsolidationPanel_Toolbar_Caption";
            captionTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            captionTool2.SharedProps.Spring = true;
            this.ToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            settingsTool2,
            captionTool2});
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
            // SpacerLabel
            // 
            this.SpacerLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SpacerLabel.Location = new System.Drawing.Point(4, 29);
            this.SpacerLabel.Name = "SpacerLabel";
            this.SpacerLabel.Size = new System.Drawing.Size(596, 1);
            this.SpacerLabel.TabIndex = 0;
            // 
            // ConsolidationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConsolidationPanel";
            this.Size = new System.Drawing.Size(604, 300);
            this.ContentPanel.ResumeLayout(false);
            this.HeaderPanel.ClientArea.ResumeLayout(false);
            this.HeaderPanel.ClientArea.PerformLayout();
            this.HeaderPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FailuresListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToolbarsManager)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
