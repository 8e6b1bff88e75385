/*
 * Shows the failures reported by an IVerificationService as rows of a details list, and sums them
 * up in the inherited header labels and panel state. RefreshContents(service) stores the service
 * and must come before the parameterless RefreshContents or the Settings button, since both read
 * m_service. Each refresh rebuilds the list first. RefreshState then derives the header from the
 * list's items, and RefreshToolbar enables Repair from the current selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using SybeVan.ImageManager.Client.Forms;
using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
	public partial class VerificationPanel : ServicePanel
	{
		private readonly Infragistics.Win.UltraWinToolbars.ButtonTool RepairButton;
		private readonly Infragistics.Win.UltraWinToolbars.ButtonTool SettingsButton;

		/// <summary>
		/// Null until RefreshContents(service) is called.
		/// </summary>
		private IVerificationService m_service;

		public VerificationPanel()
		{
			InitializeComponent();

			// These keys must match the toolbar and tool keys set in InitializeComponent.
			RepairButton = (Infragistics.Win.UltraWinToolbars.ButtonTool) ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Repair"];
			RepairButton.ToolClick += ActionsToolbar_RepairClick;
			SettingsButton = (Infragistics.Win.UltraWinToolbars.ButtonTool)ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Settings"];
			SettingsButton.ToolClick += ActionsToolbar_SettingsClick;

			LocalizeComponent();

			// The list is still empty here, so Repair starts disabled.
			RefreshToolbar();
		}

		public void RefreshContents(IVerificationService service)
		{
			m_service = service;

			RefreshContents();
		}

		public void RefreshContents()
		{
			// An empty failure list yields an empty view, which RefreshState then reports as
			// success.
			List<VerificationFailure> failures = m_service.Failures;

			new SelectionPreserver(FailuresListView,
				new MethodInvoker(() =>
				{
					FailuresListView.SuspendLayout();

					FailuresListView.Items.Clear();
					FailuresListView.Items.AddRange(
						failures.ConvertAll(f => new VerificationFailureListViewItem(f)).ToArray());

					FailuresListView.ResumeLayout();
				}));

			RefreshState();
			RefreshToolbar();
		}

		private void RefreshState()
		{
			// The header reads the list rather than the service, so this must run after the
			// rebuild above.
			if (FailuresListView.Items.Count == 0)
			{
				State = PanelState.Success;
				StatusLabel.Text = string.Format(Strings.Status_Succeeded,
					DateTimeFormatter.FormatFull(m_service.LastSuccessTime));
				DetailsLabel.Text = Strings.Status_None;
			}
			else
			{
				State = PanelState.Failure;
				// When there are failures, the status time comes from the first list item's
				// FailureTime. The details line shows the item count; for example, three items put
				// 3 into the format string.
				StatusLabel.Text = string.Format(Strings.Status_Failing,
					DateTimeFormatter.FormatFull(((VerificationFailureListViewItem) FailuresListView.Items[0]).Failure.FailureTime));
				DetailsLabel.Text = string.Format(Strings.VerificationPanel_Failures, FailuresListView.Items.Count);
			}
		}

		private void RefreshToolbar()
		{
			RepairButton.SharedProps.Enabled = (FailuresListView.SelectedItems.First != null);
		}

		private void ActionsToolbar_RepairClick(object sender, EventArgs e)
		{
			HandleExceptions(new MethodInvoker(() =>
			{
				System.Windows.Forms.MessageBox.Show(ParentForm, "This feature is not yet implemented.");
			}));
		}

		private void ActionsToolbar_SettingsClick(object sender, EventArgs e)
		{
			HandleExceptions(new MethodInvoker(() =>
			{
				// The agent reports no default throttle, so the form shows full speed (100%) when there is no override.
				using (VerificationSettingsForm form = new VerificationSettingsForm(m_service.Policy, 100))
					form.ShowDialog(ParentForm);
			}));
		}

		protected override void Dispose(bool disposing)
		{
			// components owns ToolbarsManager, which was created with it in InitializeComponent.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void LocalizeComponent()
		{
			TitleLabel.Text = Strings.VerificationPanel_Title;

			ToolbarsManager.Toolbars["ActionsToolbar"].Tools["Caption"].SharedProps.Caption = Strings.VerificationPanel_Toolbar_Caption;
			RepairButton.SharedProps.ToolTipText = Strings.VerificationPanel_Toolbar_Repair_Tooltip;
			SettingsButton.SharedProps.ToolTipText = Strings.VerificationPanel_Toolbar_Settings_Tooltip;

			FailuresListView.MainColumn.Text = Strings.VerificationPanel_Column_Filename;
			foreach (UltraListViewSubItemColumn column in FailuresListView.SubItemColumns)
			{
				// After InitializeComponent, each sub-column's Text holds a resource key such as
				// "VerificationPanel_Column_Reason". This line replaces it with the string stored
				// under that key for Strings.Culture.
				column.Text = Strings.ResourceManager.GetString(column.Text, Strings.Culture);
			}

			WarningLabel.Text = "  " + Strings.VerificationPanel_Warning;
		}
	}
}
