using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using SybeVan.ImageManager.Client.Properties;

namespace SybeVan.ImageManager.Client.Controls
{
	partial class VerificationPanel
	{
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ContentPanel_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ContentPanel_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ContentPanel_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ContentPanel_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.Misc.UltraLabel WarningLabel;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components;
		private ListView FailuresListView;
		private System.Windows.Forms.Label SpacerLabel;

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			UltraListViewSubItemColumn ultraListViewSubItemColumn1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("Reason");
			UltraListViewSubItemColumn ultraListViewSubItemColumn2 = new UltraListViewSubItemColumn("FailureTime");
			UltraListViewSubItemColumn ultraListViewSubItemColumn3 = new UltraListViewSubItemColumn("LastSuccessTime");
			UltraToolbar ultraToolbar1 = new UltraToolbar("ActionsToolbar");
			LabelTool labelTool1 = new LabelTool("Caption");
			ButtonTool buttonTool1 = new ButtonTool("Repair");
			ButtonTool buttonTool2 = new ButtonTool("Settings");
			ButtonTool buttonTool3 = new ButtonTool("Repair");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			LabelTool labelTool2 = new LabelTool("Caption");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			ButtonTool buttonTool4 = new ButtonTool("Settings");
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			this.FailuresListView = new ListView();
			this.SpacerLabel = new System.Windows.Forms.Label();
			this.ToolbarsManager = new UltraToolbarsManager(this.components);
			this._ContentPanel_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
			this._ContentPanel_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
			this._ContentPanel_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
			this._ContentPanel_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
			this.WarningLabel = new Infragistics.Win.Misc.UltraLabel();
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
			this.ContentPanel.Controls.Add(this.WarningLabel);
			this.ContentPanel.Controls.Add(this._ContentPanel_Toolbars_Dock_Area_Left);
			this.ContentPanel.Controls.Add(this._ContentPanel_Toolbars_Dock_Area_Right);
			this.ContentPanel.Controls.Add(this._ContentPanel_Toolbars_Dock_Area_Top);
			this.ContentPanel.Controls.Add(this._ContentPanel_Toolbars_Dock_Area_Bottom);
			this.ContentPanel.Size = new System.Drawing.Size(604, 236);
			// 
			// TitleLabel
			// 
			this.TitleLabel.ForeColor = System.Drawing.Color.Green;
			this.TitleLabel.Size = new System.Drawing.Size(476, 16);
			this.TitleLabel.Text = "VerificationPanel_Title";
			// 
			// DetailsLabel
			// 
			this.DetailsLabel.Size = new System.Drawing.Size(32767, 14);
			// 
			// StatusLabel
			// 
			this.StatusLabel.Size = new System.Drawing.Size(32767, 14);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Text = "";
			// 
			// PanelIcon
			// 
			this.PanelIcon.Image = Resources.Verification_48x48;
			this.PanelIcon.Size = new System.Drawing.Size(64, 64);
			// 
			// FailuresListView
			// 
			appearance1.BackColor = System.Drawing.Color.White;
			appearance1.BackColor2 = System.Drawing.Color.Transparent;
			appearance1.BackGradientStyle = GradientStyle.Vertical;
			this.FailuresListView.Appearance = appearance1;
			this.FailuresListView.AutoSizedColumn = this.FailuresListView.MainColumn;
			this.FailuresListView.BorderStyle = UIElementBorderStyle.None;
			this.FailuresListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FailuresListView.HotTrackColumnHeaders = true;
			this.FailuresListView.ItemSettings.HideSelection = false;
			this.FailuresListView.ItemSettings.HotTracking = true;
			this.FailuresListView.Location = new System.Drawing.Point(4, 30);
			this.FailuresListView.MainColumn.AllowSizing = Infragistics.Win.DefaultableBoolean.False;
			this.FailuresListView.MainColumn.Key = "Filename";
			this.FailuresListView.MainColumn.Text = "VerificationPanel_Column_Filename";
			this.FailuresListView.MainColumn.VisiblePositionInDetailsView = 0;
			this.FailuresListView.MainColumn.Width = 211;
			this.FailuresListView.Name = "FailuresListView";
			this.FailuresListView.Size = new System.Drawing.Size(596, 182);
			ultraListViewSubItemColumn1.Key = "Reason";
			ultraListViewSubItemColumn1.Text = "VerificationPanel_Column_Reason";
			ultraListViewSubItemColumn1.VisiblePositionInDetailsView = 1;
			ultraListViewSubItemColumn1.Width = 110;
			ultraListViewSubItemColumn2.Key = "FailureTime";
			ultraListViewSubItemColumn2.Sorting = Sorting.Ascending;
			ultraListViewSubItemColumn2.Text = "VerificationPanel_Column_FailureTime";
			ultraListViewSubItemColumn2.VisiblePositionInDetailsView = 2;
			ultraListViewSubItemColumn2.Width = 125;
			ultraListViewSubItemColumn3.Key = "LastSuccessTime";
			ultraListViewSubItemColumn3.Text = "VerificationPanel_Column_LastSuccess";
			ultraListViewSubItemColumn3.VisiblePositionInDetailsView = 3;
			ultraListViewSubItemColumn3.Width = 150;
			this.FailuresListView.SubItemColumns.AddRange(new UltraListViewSubItemColumn[] {
            ultraListViewSubItemColumn1,
            ultraListViewSubItemColumn2,
            ultraListViewSubItemColumn3});
			this.FailuresListView.TabIndex = 0;
			this.FailuresListView.View = UltraListViewStyle.Details;
			this.FailuresListView.ViewSettingsDetails.AllowColumnMoving = false;
			this.FailuresListView.ViewSettingsDetails.ColumnAutoSizeMode = ColumnAutoSizeMode.FillWidth;
			this.FailuresListView.ViewSettingsDetails.FullRowSelect = true;
			// 
			// SpacerLabel
			// 
			this.SpacerLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.SpacerLabel.Location = new System.Drawing.Point(4, 29);
			this.SpacerLabel.Name = "SpacerLabel";
			this.SpacerLabel.Size = new System.Drawing.Size(596, 1);
			this.SpacerLabel.TabIndex = 1;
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
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            labelTool1,
            buttonTool1,
            buttonTool2});
			this.ToolbarsManager.Toolbars.AddRange(new UltraToolbar[] {
            ultraToolbar1});
			this.ToolbarsManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			this.ToolbarsManager.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			this.ToolbarsManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			this.ToolbarsManager.ToolbarSettings.PaddingLeft = 0;
			this.ToolbarsManager.ToolbarSettings.PaddingRight = 3;
			appearance2.Image = Resources.Toolbar_Hammer;
			buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance2;
			buttonTool3.SharedProps.ToolTipText = "VerificationPanel_Toolbar_Repair_Tooltip";
			buttonTool3.SharedProps.Visible = false;
			appearance3.TextHAlignAsString = "Left";
			appearance3.TextVAlignAsString = "Bottom";
			labelTool2.SharedProps.AppearancesSmall.Appearance = appearance3;
			labelTool2.SharedProps.Caption = "VerificationPanel_Toolbar_Caption";
			labelTool2.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
			labelTool2.SharedProps.Spring = true;
			appearance4.Image = Resources.Settings_16x16;
			buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance4;
			buttonTool4.SharedProps.ToolTipText = "VerificationPanel_Toolbar_Settings_Tooltip";
			this.ToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            labelTool2,
            buttonTool4});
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
			// WarningLabel
			// 
			appearance5.BackColor = System.Drawing.Color.Transparent;
			appearance5.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			appearance5.Image = Resources.Warning_16x16;
			appearance5.TextVAlignAsString = "Middle";
			this.WarningLabel.Appearance = appearance5;
			this.WarningLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.WarningLabel.Location = new System.Drawing.Point(4, 212);
			this.WarningLabel.Name = "WarningLabel";
			this.WarningLabel.Size = new System.Drawing.Size(596, 22);
			this.WarningLabel.TabIndex = 1;
			this.WarningLabel.Text = "VerificationPanel_Warning";
			// 
			// VerificationPanel
			// 
			this.Name = "VerificationPanel";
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
