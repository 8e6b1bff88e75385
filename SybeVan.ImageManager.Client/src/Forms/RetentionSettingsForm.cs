/*
 * A settings dialog built on SettingsForm that shows and edits the image retention policy for one
 * managed folder. The constructor stores the agent-wide policy, but only when the agent supports
 * one, and the folder policy taken from the service. The LoadSettings handler copies policy values
 * into the editors, and the SaveSettings handler writes them back. When there is no agent policy,
 * the form edits the folder policy in place and hides the override and monthly controls. Otherwise
 * the override checkbox decides whether a new folder policy is saved or null is passed to the
 * service.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Forms
{
	public class RetentionSettingsForm : SettingsForm
	{
		/// <summary>
		/// Null when the agent does not support an agent-wide policy; the load and save handlers
		/// branch on this null check.
		/// </summary>
		private RetentionPolicy m_agentPolicy;
		/// <summary>
		/// In the agent-policy case a null here means the folder has no override of its own; saving
		/// with override checked replaces this reference with a new instance.
		/// </summary>
		private RetentionPolicy m_folderPolicy;
		private IRetentionService m_service;

		public RetentionSettingsForm(AgentSettings agentSettings, IRetentionService service)
		{
			InitializeComponent();
			LocalizeComponent();

			// Each range label holds a template such as "Days ({0}-{1})" that is filled with its
			// editor's bounds, e.g. 1 and 365 give "Days (1-365)". This runs after
			// LocalizeComponent, which assigns the label text.
			this.RetainIntraDailysDaysLabel.Text = string.Format(this.RetainIntraDailysDaysLabel.Text, this.RetainIntraDailysEditor.MinValue, this.RetainIntraDailysEditor.MaxValue);
			this.RetainConsolidatedDailysDaysLabel.Text = string.Format(this.RetainConsolidatedDailysDaysLabel.Text, this.RetainConsolidatedDailysEditor.MinValue, this.RetainConsolidatedDailysEditor.MaxValue);
			this.RetainConsolidatedWeeklysDaysLabel.Text = string.Format(this.RetainConsolidatedWeeklysDaysLabel.Text, this.RetainConsolidatedWeeklysEditor.MinValue, this.RetainConsolidatedWeeklysEditor.MaxValue);
			this.RetainConsolidatedMonthlysMonthsLabel.Text = string.Format(this.RetainConsolidatedMonthlysMonthsLabel.Text, this.RetainConsolidatedMonthlysEditor.MinValue, this.RetainConsolidatedMonthlysEditor.MaxValue);

			m_agentPolicy = agentSettings.AgentRetentionPolicyIsSupported ? agentSettings.AgentRetentionPolicy : null;
			m_folderPolicy = service.Policy;
			m_service = service;

			// Called directly so RetentionPanel.Enabled matches the checkbox's designer state
			// before any settings are loaded.
			EnableCheckBox_CheckedChanged(null, EventArgs.Empty);
		}

		private void RetentionSettingsForm_LoadSettings(object sender, EventArgs e)
		{
			if (null == m_agentPolicy)
			{
				// V1 Agent
				EnableRetentionCheckBox.Checked = m_folderPolicy.IsEnabled;
				// Each stored value goes through a NumericRange built from the editor's own
				// MinValue and MaxValue (1 and 365 here) before it is assigned to the editor.
				RetainIntraDailysEditor.Value = new NumericRange<ushort>(RetainIntraDailysEditor.MinValue, RetainIntraDailysEditor.MaxValue).Constrain(m_folderPolicy.DaysToRetainIntraDailyImages);
				RetainConsolidatedDailysEditor.Value = new NumericRange<ushort>(RetainConsolidatedDailysEditor.MinValue, RetainConsolidatedDailysEditor.MaxValue).Constrain(m_folderPolicy.DaysToRetainConsolidatedDailyImages);
				RetainConsolidatedWeeklysEditor.Value = new NumericRange<ushort>(RetainConsolidatedWeeklysEditor.MinValue, RetainConsolidatedWeeklysEditor.MaxValue).Constrain(m_folderPolicy.DaysToRetainConsolidatedWeeklyImages);
				MoveConsolidatedImagesCheckBox.Checked = m_folderPolicy.MoveConsolidatedImages;

				// This mode has no override choice and no monthly setting, so those controls are
				// hidden. Clearing OverridePanel's 22-pixel left padding removes the indent that
				// the override checkbox would otherwise explain.
				OverrideCheckBox.Visible = false;
				OverrideCheckBoxSpacerLabel.Visible = false;
				OverridePanel.Padding = new Padding(0);
				RetainConsolidatedMonthlysPanel.Visible = false;
			}
			else
			{
				// V2 Agent
				RetentionPolicy effectivePolicy = (null == m_folderPolicy) ? m_agentPolicy : m_folderPolicy;

				// A folder policy that exists means an override is already in place. With no
				// folder policy, the agent values are shown as the starting point.
				OverrideCheckBox.Checked = (null != m_folderPolicy);

				EnableRetentionCheckBox.Checked = effectivePolicy.IsEnabled;
				RetainIntraDailysEditor.Value = new NumericRange<ushort>(RetainIntraDailysEditor.MinValue, RetainIntraDailysEditor.MaxValue).Constrain(effectivePolicy.DaysToRetainIntraDailyImages);
				RetainConsolidatedDailysEditor.Value = new NumericRange<ushort>(RetainConsolidatedDailysEditor.MinValue, RetainConsolidatedDailysEditor.MaxValue).Constrain(effectivePolicy.DaysToRetainConsolidatedDailyImages);
				RetainConsolidatedWeeklysEditor.Value = new NumericRange<ushort>(RetainConsolidatedWeeklysEditor.MinValue, RetainConsolidatedWeeklysEditor.MaxValue).Constrain(effectivePolicy.DaysToRetainConsolidatedWeeklyImages);
				MoveConsolidatedImagesCheckBox.Checked = effectivePolicy.MoveConsolidatedImages;

				// The designer starts this box checked, so a positive month count raises no
				// CheckedChanged and no confirmation prompt. A count of zero or less unchecks it,
				// the handler disables the monthly controls, and the editor keeps its default of
				// 12.
				CleanupConsolidatedMonthlysCheckBox.Checked = effectivePolicy.MonthsToRetainConsolidatedMonthlyImages > 0;
				if (effectivePolicy.MonthsToRetainConsolidatedMonthlyImages > 0)
				{
					// The cast is safe because this branch runs only for a count greater than 0.
					RetainConsolidatedMonthlysEditor.Value = new NumericRange<ushort>(RetainConsolidatedMonthlysEditor.MinValue, RetainConsolidatedMonthlysEditor.MaxValue).Constrain((ushort)effectivePolicy.MonthsToRetainConsolidatedMonthlyImages);
				}
			}
		}

		/// <summary>
		/// The handler never sets e.Cancel, so saving is never vetoed from here.
		/// </summary>
		private void RetentionSettingsForm_SaveSettings(object sender, CancelEventArgs e)
		{
			if (null == m_agentPolicy)
			{
				// V1 Agent
				m_folderPolicy.IsEnabled = EnableRetentionCheckBox.Checked;
				m_folderPolicy.DaysToRetainIntraDailyImages = Convert.ToUInt16(RetainIntraDailysEditor.Value);
				m_folderPolicy.DaysToRetainConsolidatedDailyImages = Convert.ToUInt16(RetainConsolidatedDailysEditor.Value);
				m_folderPolicy.DaysToRetainConsolidatedWeeklyImages = Convert.ToUInt16(RetainConsolidatedWeeklysEditor.Value);
				m_folderPolicy.MoveConsolidatedImages = MoveConsolidatedImagesCheckBox.Checked;
				m_folderPolicy.Save();
			}
			else if (OverrideCheckBox.Checked)
			{
				m_folderPolicy = new RetentionPolicy(m_service);
				m_folderPolicy.IsEnabled = EnableRetentionCheckBox.Checked;
				m_folderPolicy.DaysToRetainIntraDailyImages = Convert.ToUInt16(RetainIntraDailysEditor.Value);
				m_folderPolicy.DaysToRetainConsolidatedDailyImages = Convert.ToUInt16(RetainConsolidatedDailysEditor.Value);
				m_folderPolicy.DaysToRetainConsolidatedWeeklyImages = Convert.ToUInt16(RetainConsolidatedWeeklysEditor.Value);
				// Stores -1 when monthly cleanup is unchecked; the load handler treats any value
				// of 0 or less as off, so this round-trips to an unchecked box.
				m_folderPolicy.MonthsToRetainConsolidatedMonthlyImages = (CleanupConsolidatedMonthlysCheckBox.Checked) ? Convert.ToInt16(RetainConsolidatedMonthlysEditor.Value) : (short)(-1);
				m_folderPolicy.MoveConsolidatedImages = MoveConsolidatedImagesCheckBox.Checked;
				m_folderPolicy.Save();
			}
			else
			{
				// With override unchecked, the editor values are discarded and null is passed to
				// the service's Update instead of a policy.
				m_service.Update(null);
			}
		}

		/// <summary>
		/// OverridePanel contains the enable checkbox and RetentionPanel, so unchecking the
		/// override disables every retention control below it.
		/// </summary>
		private void OverrideCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			OverridePanel.Enabled = OverrideCheckBox.Checked;
		}

		private void EnableCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			RetentionPanel.Enabled = EnableRetentionCheckBox.Checked;
		}

		private void CleanupConsolidatedMonthlysCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Only a change to checked asks for confirmation. Answering No sets Checked back to
			// false, which re-enters this handler and disables the monthly controls; the return
			// then skips repeating that work.
			if (CleanupConsolidatedMonthlysCheckBox.Checked && MessageBox.ShowConfirm(this, Properties.Strings.AgentSettingsForm_ConfirmCleanupMonthly, Properties.Strings.AgentSettingsForm_ConfirmCleanupMonthly_Title) == DialogResult.No)
			{
				CleanupConsolidatedMonthlysCheckBox.Checked = false;
				return;
			}
			this.RetainConsolidatedMonthlysLabel.Enabled = CleanupConsolidatedMonthlysCheckBox.Checked;
			this.RetainConsolidatedMonthlysEditor.Enabled = CleanupConsolidatedMonthlysCheckBox.Checked;
			this.RetainConsolidatedMonthlysMonthsLabel.Enabled = CleanupConsolidatedMonthlysCheckBox.Checked;
		}

		#region Members

		/// <summary>
		/// Releases the designer component container, then lets the base form dispose its own
		/// resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel ContentPanel;
		private Infragistics.Win.Misc.UltraLabel RetainIntraDailysLabel;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor MoveConsolidatedImagesCheckBox;
		private Infragistics.Win.Misc.UltraLabel RetainIntraDailysDaysLabel;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor RetainIntraDailysEditor;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor EnableRetentionCheckBox;
		private System.Windows.Forms.Panel RetentionPanel;
		private Infragistics.Win.Misc.UltraLabel MoveConsolidatedImagesNoteLabel;
		private Infragistics.Win.Misc.UltraLabel RetainConsolidatedMonthlysMonthsLabel;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor RetainConsolidatedMonthlysEditor;
		private Infragistics.Win.Misc.UltraLabel RetainConsolidatedMonthlysLabel;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor CleanupConsolidatedMonthlysCheckBox;
		private System.Windows.Forms.Panel MoveConsolidatedImagesPanel;
		private System.Windows.Forms.Panel RetentionNotePanel;
		private Infragistics.Win.Misc.UltraLabel RetentionNoteLabel;
		private Infragistics.Win.Misc.UltraLabel RetentionNoteIconLabel;
		private System.Windows.Forms.Panel RetentionTopPanel;
		private Infragistics.Win.Misc.UltraLabel RetainConsolidatedWeeklysDaysLabel;
		private Infragistics.Win.Misc.UltraLabel RetainConsolidatedWeeklysLabel;
		private Infragistics.Win.Misc.UltraLabel RetainConsolidatedDailysLabel;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor RetainConsolidatedWeeklysEditor;
		private Infragistics.Win.Misc.UltraLabel RetainConsolidatedDailysDaysLabel;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor RetainConsolidatedDailysEditor;
		private System.Windows.Forms.Panel RetainConsolidatedMonthlysPanel;
		private System.Windows.Forms.Panel OverridePanel;
		private System.Windows.Forms.Label OverrideCheckBoxSpacerLabel;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor OverrideCheckBox;
		private Label label1;

		/// <summary>
		/// The three day-range labels share one key, so they get the same template, which the
		/// constructor then fills with different bounds.
		/// </summary>
		private void LocalizeComponent()
		{
			Properties.Localizer localizer = new Properties.Localizer();

			localizer.Localize(this, "RetentionSettingsForm_Title");
			localizer.Localize(this.OverrideCheckBox, "RetentionSettingsForm_OverrideGlobalRetention");
			localizer.Localize(this.EnableRetentionCheckBox, "RetentionSettingsForm_EnableRetention");
			localizer.Localize(this.RetainIntraDailysLabel, "RetentionSettingsForm_RetainIntraDailys");
			localizer.Localize(this.RetainIntraDailysDaysLabel, "RetentionSettingsForm_DaysRange");
			localizer.Localize(this.RetainConsolidatedDailysLabel, "RetentionSettingsForm_RetainConsolidatedDailys");
			localizer.Localize(this.RetainConsolidatedDailysDaysLabel, "RetentionSettingsForm_DaysRange");
			localizer.Localize(this.RetainConsolidatedWeeklysLabel, "RetentionSettingsForm_RetainConsolidatedWeeklys");
			localizer.Localize(this.RetainConsolidatedWeeklysDaysLabel, "RetentionSettingsForm_DaysRange");
			localizer.Localize(this.CleanupConsolidatedMonthlysCheckBox, "RetentionSettingsForm_CleanupConsolidatedMonthlys");
			localizer.Localize(this.RetainConsolidatedMonthlysLabel, "RetentionSettingsForm_RetainConsolidatedMonthlys");
			localizer.Localize(this.RetainConsolidatedMonthlysMonthsLabel, "RetentionSettingsForm_MonthsRange");
			localizer.Localize(this.MoveConsolidatedImagesCheckBox, "RetentionSettingsForm_MoveDontDelete");
			localizer.Localize(this.MoveConsolidatedImagesNoteLabel, "RetentionSettingsForm_IntraDailysAlwaysDeleted");
			localizer.Localize(this.RetentionNoteLabel, "RetentionSettingsForm_RetentionNote");
		}

		/// <summary>
		/// Designer layout. The MinValue and MaxValue set here (intra-daily 1-365, consolidated
		/// daily 7-365, weekly 30-365, monthly 1-120) feed the range labels and the clamping in the
		/// load handler. The checked defaults set here decide whether CheckedChanged fires when
		/// settings are loaded.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RetentionSettingsForm));
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			this.ContentPanel = new System.Windows.Forms.Panel();
			this.OverridePanel = new System.Windows.Forms.Panel();
			this.RetentionPanel = new System.Windows.Forms.Panel();
			this.MoveConsolidatedImagesPanel = new System.Windows.Forms.Panel();
			this.MoveConsolidatedImagesCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.MoveConsolidatedImagesNoteLabel = new Infragistics.Win.Misc.UltraLabel();
			this.RetainConsolidatedMonthlysPanel = new System.Windows.Forms.Panel();
			this.RetainConsolidatedMonthlysMonthsLabel = new Infragistics.Win.Misc.UltraLabel();
			this.CleanupConsolidatedMonthlysCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.RetainConsolidatedMonthlysEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.RetainConsolidatedMonthlysLabel = new Infragistics.Win.Misc.UltraLabel();
			this.RetentionTopPanel = new System.Windows.Forms.Panel();
			this.RetainIntraDailysDaysLabel = new Infragistics.Win.Misc.UltraLabel();
			this.RetainConsolidatedWeeklysDaysLabel = new Infragistics.Win.Misc.UltraLabel();
			this.RetainConsolidatedDailysDaysLabel = new Infragistics.Win.Misc.UltraLabel();
			this.RetainConsolidatedWeeklysLabel = new Infragistics.Win.Misc.UltraLabel();
			this.RetainConsolidatedDailysLabel = new Infragistics.Win.Misc.UltraLabel();
			this.RetainConsolidatedWeeklysEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.RetainConsolidatedDailysEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.RetainIntraDailysLabel = new Infragistics.Win.Misc.UltraLabel();
			this.RetainIntraDailysEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.RetentionNotePanel = new System.Windows.Forms.Panel();
			this.RetentionNoteLabel = new Infragistics.Win.Misc.UltraLabel();
			this.RetentionNoteIconLabel = new Infragistics.Win.Misc.UltraLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.EnableRetentionCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.OverrideCheckBoxSpacerLabel = new System.Windows.Forms.Label();
			this.OverrideCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ButtonPanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.OverridePanel.SuspendLayout();
			this.RetentionPanel.SuspendLayout();
			this.MoveConsolidatedImagesPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MoveConsolidatedImagesCheckBox)).BeginInit();
			this.RetainConsolidatedMonthlysPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CleanupConsolidatedMonthlysCheckBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RetainConsolidatedMonthlysEditor)).BeginInit();
			this.RetentionTopPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.RetainConsolidatedWeeklysEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RetainConsolidatedDailysEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RetainIntraDailysEditor)).BeginInit();
			this.RetentionNotePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.EnableRetentionCheckBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.OverrideCheckBox)).BeginInit();
			this.SuspendLayout();
			// 
			// CancelButton_
			// 
			this.CancelButton_.Location = new System.Drawing.Point(503, 12);
			// 
			// OkButton
			// 
			this.OkButton.Location = new System.Drawing.Point(386, 12);
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Location = new System.Drawing.Point(4, 376);
			this.ButtonPanel.Size = new System.Drawing.Size(627, 50);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Controls.Add(this.OverridePanel);
			this.ContentPanel.Controls.Add(this.OverrideCheckBoxSpacerLabel);
			this.ContentPanel.Controls.Add(this.OverrideCheckBox);
			this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ContentPanel.Location = new System.Drawing.Point(4, 4);
			this.ContentPanel.Name = "ContentPanel";
			this.ContentPanel.Padding = new System.Windows.Forms.Padding(8, 8, 9, 9);
			this.ContentPanel.Size = new System.Drawing.Size(627, 372);
			this.ContentPanel.TabIndex = 0;
			// 
			// OverridePanel
			// 
			this.OverridePanel.Controls.Add(this.RetentionPanel);
			this.OverridePanel.Controls.Add(this.label1);
			this.OverridePanel.Controls.Add(this.EnableRetentionCheckBox);
			this.OverridePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.OverridePanel.Location = new System.Drawing.Point(8, 35);
			this.OverridePanel.Name = "OverridePanel";
			this.OverridePanel.Padding = new System.Windows.Forms.Padding(22, 0, 0, 0);
			this.OverridePanel.Size = new System.Drawing.Size(610, 328);
			this.OverridePanel.TabIndex = 4;
			// 
			// RetentionPanel
			// 
			this.RetentionPanel.Controls.Add(this.MoveConsolidatedImagesPanel);
			this.RetentionPanel.Controls.Add(this.RetainConsolidatedMonthlysPanel);
			this.RetentionPanel.Controls.Add(this.RetentionTopPanel);
			this.RetentionPanel.Controls.Add(this.RetentionNotePanel);
			this.RetentionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RetentionPanel.Location = new System.Drawing.Point(22, 25);
			this.RetentionPanel.Name = "RetentionPanel";
			this.RetentionPanel.Padding = new System.Windows.Forms.Padding(18, 0, 0, 0);
			this.RetentionPanel.Size = new System.Drawing.Size(588, 303);
			this.RetentionPanel.TabIndex = 1;
			// 
			// MoveConsolidatedImagesPanel
			// 
			this.MoveConsolidatedImagesPanel.Controls.Add(this.MoveConsolidatedImagesCheckBox);
			this.MoveConsolidatedImagesPanel.Controls.Add(this.MoveConsolidatedImagesNoteLabel);
			this.MoveConsolidatedImagesPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.MoveConsolidatedImagesPanel.Location = new System.Drawing.Point(18, 148);
			this.MoveConsolidatedImagesPanel.Name = "MoveConsolidatedImagesPanel";
			this.MoveConsolidatedImagesPanel.Size = new System.Drawing.Size(570, 54);
			this.MoveConsolidatedImagesPanel.TabIndex = 2;
			// 
			// MoveConsolidatedImagesCheckBox
			// 
			appearance19.BackColor = System.Drawing.Color.Transparent;
			this.MoveConsolidatedImagesCheckBox.Appearance = appearance19;
			this.MoveConsolidatedImagesCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.MoveConsolidatedImagesCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
			this.MoveConsolidatedImagesCheckBox.Checked = true;
			this.MoveConsolidatedImagesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.MoveConsolidatedImagesCheckBox.Location = new System.Drawing.Point(0, 0);
			this.MoveConsolidatedImagesCheckBox.Name = "MoveConsolidatedImagesCheckBox";
			this.MoveConsolidatedImagesCheckBox.Size = new System.Drawing.Size(570, 27);
			this.MoveConsolidatedImagesCheckBox.TabIndex = 0;
			this.MoveConsolidatedImagesCheckBox.Text = "Move all consolidated image files to a subdirectory instead of deleting them";
			// 
			// MoveConsolidatedImagesNoteLabel
			// 
			appearance20.BackColor = System.Drawing.Color.Transparent;
			appearance20.ImageVAlign = Infragistics.Win.VAlign.Top;
			appearance20.TextVAlignAsString = "Middle";
			this.MoveConsolidatedImagesNoteLabel.Appearance = appearance20;
			this.MoveConsolidatedImagesNoteLabel.Location = new System.Drawing.Point(18, 27);
			this.MoveConsolidatedImagesNoteLabel.Name = "MoveConsolidatedImagesNoteLabel";
			this.MoveConsolidatedImagesNoteLabel.Size = new System.Drawing.Size(543, 25);
			this.MoveConsolidatedImagesNoteLabel.TabIndex = 1;
			this.MoveConsolidatedImagesNoteLabel.Text = "(Note:  ImageManager always deletes intra-daily image files.)";
			// 
			// RetainConsolidatedMonthlysPanel
			// 
			this.RetainConsolidatedMonthlysPanel.Controls.Add(this.RetainConsolidatedMonthlysMonthsLabel);
			this.RetainConsolidatedMonthlysPanel.Controls.Add(this.CleanupConsolidatedMonthlysCheckBox);
			this.RetainConsolidatedMonthlysPanel.Controls.Add(this.RetainConsolidatedMonthlysEditor);
			this.RetainConsolidatedMonthlysPanel.Controls.Add(this.RetainConsolidatedMonthlysLabel);
			this.RetainConsolidatedMonthlysPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.RetainConsolidatedMonthlysPanel.Location = new System.Drawing.Point(18, 88);
			this.RetainConsolidatedMonthlysPanel.Name = "RetainConsolidatedMonthlysPanel";
			this.RetainConsolidatedMonthlysPanel.Size = new System.Drawing.Size(570, 60);
			this.RetainConsolidatedMonthlysPanel.TabIndex = 1;
			// 
			// RetainConsolidatedMonthlysMonthsLabel
			// 
			appearance1.BackColor = System.Drawing.Color.Transparent;
			appearance1.TextVAlignAsString = "Middle";
			this.RetainConsolidatedMonthlysMonthsLabel.Appearance = appearance1;
			this.RetainConsolidatedMonthlysMonthsLabel.Location = new System.Drawing.Point(465, 27);
			this.RetainConsolidatedMonthlysMonthsLabel.Name = "RetainConsolidatedMonthlysMonthsLabel";
			this.RetainConsolidatedMonthlysMonthsLabel.Size = new System.Drawing.Size(106, 27);
			this.RetainConsolidatedMonthlysMonthsLabel.TabIndex = 3;
			this.RetainConsolidatedMonthlysMonthsLabel.Text = "Months ({0}-{1})";
			// 
			// CleanupConsolidatedMonthlysCheckBox
			// 
			appearance2.BackColor = System.Drawing.Color.Transparent;
			this.CleanupConsolidatedMonthlysCheckBox.Appearance = appearance2;
			this.CleanupConsolidatedMonthlysCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.CleanupConsolidatedMonthlysCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
			this.CleanupConsolidatedMonthlysCheckBox.Checked = true;
			this.CleanupConsolidatedMonthlysCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CleanupConsolidatedMonthlysCheckBox.Location = new System.Drawing.Point(0, 0);
			this.CleanupConsolidatedMonthlysCheckBox.Name = "CleanupConsolidatedMonthlysCheckBox";
			this.CleanupConsolidatedMonthlysCheckBox.Size = new System.Drawing.Size(562, 27);
			this.CleanupConsolidatedMonthlysCheckBox.TabIndex = 0;
			this.CleanupConsolidatedMonthlysCheckBox.Text = "Cleanup consolidated monthly image files (-cm)";
			this.CleanupConsolidatedMonthlysCheckBox.CheckedChanged += new System.EventHandler(this.CleanupConsolidatedMonthlysCheckBox_CheckedChanged);
			// 
			// RetainConsolidatedMonthlysEditor
			// 
			appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))),((int)(((byte)(249)))),((int)(((byte)(252)))));
			this.RetainConsolidatedMonthlysEditor.Appearance = appearance3;
			this.RetainConsolidatedMonthlysEditor.AutoSize = false;
			this.RetainConsolidatedMonthlysEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
			this.RetainConsolidatedMonthlysEditor.Location = new System.Drawing.Point(410, 29);
			this.RetainConsolidatedMonthlysEditor.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
			this.RetainConsolidatedMonthlysEditor.MaskInput = "nnn";
			this.RetainConsolidatedMonthlysEditor.MaxValue = ((object)(120));
			this.RetainConsolidatedMonthlysEditor.MinValue = ((object)(1));
			this.RetainConsolidatedMonthlysEditor.Name = "RetainConsolidatedMonthlysEditor";
			this.RetainConsolidatedMonthlysEditor.Size = new System.Drawing.Size(49, 22);
			this.RetainConsolidatedMonthlysEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.RetainConsolidatedMonthlysEditor.SpinIncrement = ((object)(1));
			this.RetainConsolidatedMonthlysEditor.TabIndex = 2;
			this.RetainConsolidatedMonthlysEditor.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
			this.RetainConsolidatedMonthlysEditor.Value = ((object)(12));
			// 
			// RetainConsolidatedMonthlysLabel
			// 
			appearance4.BackColor = System.Drawing.Color.Transparent;
			appearance4.ImageVAlign = Infragistics.Win.VAlign.Top;
			appearance4.TextVAlignAsString = "Middle";
			this.RetainConsolidatedMonthlysLabel.Appearance = appearance4;
			this.RetainConsolidatedMonthlysLabel.Location = new System.Drawing.Point(18, 27);
			this.RetainConsolidatedMonthlysLabel.Name = "RetainConsolidatedMonthlysLabel";
			this.RetainConsolidatedMonthlysLabel.Size = new System.Drawing.Size(386, 27);
			this.RetainConsolidatedMonthlysLabel.TabIndex = 1;
			this.RetainConsolidatedMonthlysLabel.Text = "Keep consolidated monthly image files for at least:";
			// 
			// RetentionTopPanel
			// 
			this.RetentionTopPanel.Controls.Add(this.RetainIntraDailysDaysLabel);
			this.RetentionTopPanel.Controls.Add(this.RetainConsolidatedWeeklysDaysLabel);
			this.RetentionTopPanel.Controls.Add(this.RetainConsolidatedDailysDaysLabel);
			this.RetentionTopPanel.Controls.Add(this.RetainConsolidatedWeeklysLabel);
			this.RetentionTopPanel.Controls.Add(this.RetainConsolidatedDailysLabel);
			this.RetentionTopPanel.Controls.Add(this.RetainConsolidatedWeeklysEditor);
			this.RetentionTopPanel.Controls.Add(this.RetainConsolidatedDailysEditor);
			this.RetentionTopPanel.Controls.Add(this.RetainIntraDailysLabel);
			this.RetentionTopPanel.Controls.Add(this.RetainIntraDailysEditor);
			this.RetentionTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.RetentionTopPanel.Location = new System.Drawing.Point(18, 0);
			this.RetentionTopPanel.Name = "RetentionTopPanel";
			this.RetentionTopPanel.Size = new System.Drawing.Size(570, 88);
			this.RetentionTopPanel.TabIndex = 0;
			// 
			// RetainIntraDailysDaysLabel
			// 
			appearance5.BackColor = System.Drawing.Color.Transparent;
			appearance5.TextVAlignAsString = "Middle";
			this.RetainIntraDailysDaysLabel.Appearance = appearance5;
			this.RetainIntraDailysDaysLabel.Location = new System.Drawing.Point(465, 0);
			this.RetainIntraDailysDaysLabel.Name = "RetainIntraDailysDaysLabel";
			this.RetainIntraDailysDaysLabel.Size = new System.Drawing.Size(106, 25);
			this.RetainIntraDailysDaysLabel.TabIndex = 2;
			this.RetainIntraDailysDaysLabel.Text = "Days ({0}-{1})";
			// 
			// RetainConsolidatedWeeklysDaysLabel
			// 
			appearance6.BackColor = System.Drawing.Color.Transparent;
			appearance6.TextVAlignAsString = "Middle";
			this.RetainConsolidatedWeeklysDaysLabel.Appearance = appearance6;
			this.RetainConsolidatedWeeklysDaysLabel.Location = new System.Drawing.Point(465, 55);
			this.RetainConsolidatedWeeklysDaysLabel.Name = "RetainConsolidatedWeeklysDaysLabel";
			this.RetainConsolidatedWeeklysDaysLabel.Size = new System.Drawing.Size(106, 27);
			this.RetainConsolidatedWeeklysDaysLabel.TabIndex = 8;
			this.RetainConsolidatedWeeklysDaysLabel.Text = "Days ({0}-{1})";
			// 
			// RetainConsolidatedDailysDaysLabel
			// 
			appearance7.BackColor = System.Drawing.Color.Transparent;
			appearance7.TextVAlignAsString = "Middle";
			this.RetainConsolidatedDailysDaysLabel.Appearance = appearance7;
			this.RetainConsolidatedDailysDaysLabel.Location = new System.Drawing.Point(465, 27);
			this.RetainConsolidatedDailysDaysLabel.Name = "RetainConsolidatedDailysDaysLabel";
			this.RetainConsolidatedDailysDaysLabel.Size = new System.Drawing.Size(106, 27);
			this.RetainConsolidatedDailysDaysLabel.TabIndex = 5;
			this.RetainConsolidatedDailysDaysLabel.Text = "Days ({0}-{1})";
			// 
			// RetainConsolidatedWeeklysLabel
			// 
			appearance8.BackColor = System.Drawing.Color.Transparent;
			appearance8.ImageVAlign = Infragistics.Win.VAlign.Top;
			appearance8.TextVAlignAsString = "Middle";
			this.RetainConsolidatedWeeklysLabel.Appearance = appearance8;
			this.RetainConsolidatedWeeklysLabel.Location = new System.Drawing.Point(0, 55);
			this.RetainConsolidatedWeeklysLabel.Name = "RetainConsolidatedWeeklysLabel";
			this.RetainConsolidatedWeeklysLabel.Size = new System.Drawing.Size(404, 27);
			this.RetainConsolidatedWeeklysLabel.TabIndex = 6;
			this.RetainConsolidatedWeeklysLabel.Text = "Keep consolidated weekly image files (-cw) for at least:";
			// 
			// RetainConsolidatedDailysLabel
			// 
			appearance9.BackColor = System.Drawing.Color.Transparent;
			appearance9.ImageVAlign = Infragistics.Win.VAlign.Top;
			appearance9.TextVAlignAsString = "Middle";
			this.RetainConsolidatedDailysLabel.Appearance = appearance9;
			this.RetainConsolidatedDailysLabel.Location = new System.Drawing.Point(0, 27);
			this.RetainConsolidatedDailysLabel.Name = "RetainConsolidatedDailysLabel";
			this.RetainConsolidatedDailysLabel.Size = new System.Drawing.Size(404, 27);
			this.RetainConsolidatedDailysLabel.TabIndex = 3;
			this.RetainConsolidatedDailysLabel.Text = "Keep consolidated daily image files (-cd) for at least:";
			// 
			// RetainConsolidatedWeeklysEditor
			// 
			appearance10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))),((int)(((byte)(249)))),((int)(((byte)(252)))));
			this.RetainConsolidatedWeeklysEditor.Appearance = appearance10;
			this.RetainConsolidatedWeeklysEditor.AutoSize = false;
			this.RetainConsolidatedWeeklysEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
			this.RetainConsolidatedWeeklysEditor.Location = new System.Drawing.Point(410, 57);
			this.RetainConsolidatedWeeklysEditor.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
			this.RetainConsolidatedWeeklysEditor.MaskInput = "nnn";
			this.RetainConsolidatedWeeklysEditor.MaxValue = ((object)(365));
			this.RetainConsolidatedWeeklysEditor.MinValue = ((object)(30));
			this.RetainConsolidatedWeeklysEditor.Name = "RetainConsolidatedWeeklysEditor";
			this.RetainConsolidatedWeeklysEditor.Size = new System.Drawing.Size(49, 22);
			this.RetainConsolidatedWeeklysEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.RetainConsolidatedWeeklysEditor.SpinIncrement = ((object)(1));
			this.RetainConsolidatedWeeklysEditor.TabIndex = 7;
			this.RetainConsolidatedWeeklysEditor.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
			this.RetainConsolidatedWeeklysEditor.Value = ((object)(90));
			// 
			// RetainConsolidatedDailysEditor
			// 
			appearance11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))),((int)(((byte)(249)))),((int)(((byte)(252)))));
			this.RetainConsolidatedDailysEditor.Appearance = appearance11;
			this.RetainConsolidatedDailysEditor.AutoSize = false;
			this.RetainConsolidatedDailysEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
			this.RetainConsolidatedDailysEditor.Location = new System.Drawing.Point(410, 29);
			this.RetainConsolidatedDailysEditor.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
			this.RetainConsolidatedDailysEditor.MaskInput = "nnn";
			this.RetainConsolidatedDailysEditor.MaxValue = ((object)(365));
			this.RetainConsolidatedDailysEditor.MinValue = ((object)(7));
			this.RetainConsolidatedDailysEditor.Name = "RetainConsolidatedDailysEditor";
			this.RetainConsolidatedDailysEditor.Size = new System.Drawing.Size(49, 22);
			this.RetainConsolidatedDailysEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.RetainConsolidatedDailysEditor.SpinIncrement = ((object)(1));
			this.RetainConsolidatedDailysEditor.TabIndex = 4;
			this.RetainConsolidatedDailysEditor.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
			this.RetainConsolidatedDailysEditor.Value = ((object)(15));
			// 
			// RetainIntraDailysLabel
			// 
			appearance12.BackColor = System.Drawing.Color.Transparent;
			appearance12.ImageVAlign = Infragistics.Win.VAlign.Top;
			appearance12.TextVAlignAsString = "Middle";
			this.RetainIntraDailysLabel.Appearance = appearance12;
			this.RetainIntraDailysLabel.Location = new System.Drawing.Point(0, 0);
			this.RetainIntraDailysLabel.Name = "RetainIntraDailysLabel";
			this.RetainIntraDailysLabel.Size = new System.Drawing.Size(404, 25);
			this.RetainIntraDailysLabel.TabIndex = 0;
			this.RetainIntraDailysLabel.Text = "Keep intra-daily image files for at least:";
			// 
			// RetainIntraDailysEditor
			// 
			appearance13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))),((int)(((byte)(249)))),((int)(((byte)(252)))));
			this.RetainIntraDailysEditor.Appearance = appearance13;
			this.RetainIntraDailysEditor.AutoSize = false;
			this.RetainIntraDailysEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
			this.RetainIntraDailysEditor.Location = new System.Drawing.Point(410, 1);
			this.RetainIntraDailysEditor.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
			this.RetainIntraDailysEditor.MaskInput = "nnn";
			this.RetainIntraDailysEditor.MaxValue = ((object)(365));
			this.RetainIntraDailysEditor.MinValue = ((object)(1));
			this.RetainIntraDailysEditor.Name = "RetainIntraDailysEditor";
			this.RetainIntraDailysEditor.Size = new System.Drawing.Size(49, 22);
			this.RetainIntraDailysEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.RetainIntraDailysEditor.SpinIncrement = ((object)(1));
			this.RetainIntraDailysEditor.TabIndex = 1;
			this.RetainIntraDailysEditor.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
			this.RetainIntraDailysEditor.Value = ((object)(7));
			// 
			// RetentionNotePanel
			// 
			this.RetentionNotePanel.BackColor = System.Drawing.Color.Transparent;
			this.RetentionNotePanel.Controls.Add(this.RetentionNoteLabel);
			this.RetentionNotePanel.Controls.Add(this.RetentionNoteIconLabel);
			this.RetentionNotePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.RetentionNotePanel.Location = new System.Drawing.Point(18, 227);
			this.RetentionNotePanel.Name = "RetentionNotePanel";
			this.RetentionNotePanel.Size = new System.Drawing.Size(570, 76);
			this.RetentionNotePanel.TabIndex = 2;
			// 
			// RetentionNoteLabel
			// 
			appearance14.BackColor = System.Drawing.Color.Transparent;
			this.RetentionNoteLabel.Appearance = appearance14;
			this.RetentionNoteLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RetentionNoteLabel.Location = new System.Drawing.Point(25, 0);
			this.RetentionNoteLabel.Name = "RetentionNoteLabel";
			this.RetentionNoteLabel.Size = new System.Drawing.Size(545, 76);
			this.RetentionNoteLabel.TabIndex = 1;
			this.RetentionNoteLabel.Text = resources.GetString("RetentionNoteLabel.Text");
			// 
			// RetentionNoteIconLabel
			// 
			appearance15.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Information_16x16;
			appearance15.ImageHAlign = Infragistics.Win.HAlign.Left;
			appearance15.ImageVAlign = Infragistics.Win.VAlign.Top;
			this.RetentionNoteIconLabel.Appearance = appearance15;
			this.RetentionNoteIconLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.RetentionNoteIconLabel.Location = new System.Drawing.Point(0, 0);
			this.RetentionNoteIconLabel.Name = "RetentionNoteIconLabel";
			this.RetentionNoteIconLabel.Size = new System.Drawing.Size(25, 76);
			this.RetentionNoteIconLabel.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(22, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(588, 8);
			this.label1.TabIndex = 10;
			// 
			// EnableRetentionCheckBox
			// 
			appearance16.BackColor = System.Drawing.Color.Transparent;
			this.EnableRetentionCheckBox.Appearance = appearance16;
			this.EnableRetentionCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.EnableRetentionCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
			this.EnableRetentionCheckBox.Checked = true;
			this.EnableRetentionCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.EnableRetentionCheckBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.EnableRetentionCheckBox.Location = new System.Drawing.Point(22, 0);
			this.EnableRetentionCheckBox.Name = "EnableRetentionCheckBox";
			this.EnableRetentionCheckBox.Size = new System.Drawing.Size(588, 17);
			this.EnableRetentionCheckBox.TabIndex = 0;
			this.EnableRetentionCheckBox.Text = "Automatically clean up backup image files in this managed folder:";
			this.EnableRetentionCheckBox.CheckedChanged += new System.EventHandler(this.EnableCheckBox_CheckedChanged);
			// 
			// OverrideCheckBoxSpacerLabel
			// 
			this.OverrideCheckBoxSpacerLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.OverrideCheckBoxSpacerLabel.Location = new System.Drawing.Point(8, 25);
			this.OverrideCheckBoxSpacerLabel.Name = "OverrideCheckBoxSpacerLabel";
			this.OverrideCheckBoxSpacerLabel.Size = new System.Drawing.Size(610, 10);
			this.OverrideCheckBoxSpacerLabel.TabIndex = 9;
			// 
			// OverrideCheckBox
			// 
			appearance17.BackColor = System.Drawing.Color.Transparent;
			this.OverrideCheckBox.Appearance = appearance17;
			this.OverrideCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.OverrideCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
			this.OverrideCheckBox.Checked = true;
			this.OverrideCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.OverrideCheckBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.OverrideCheckBox.Location = new System.Drawing.Point(8, 8);
			this.OverrideCheckBox.Name = "OverrideCheckBox";
			this.OverrideCheckBox.Size = new System.Drawing.Size(610, 17);
			this.OverrideCheckBox.TabIndex = 5;
			this.OverrideCheckBox.Text = "Override global agent retention settings for this managed folder:";
			this.OverrideCheckBox.CheckedChanged += new System.EventHandler(this.OverrideCheckBox_CheckedChanged);
			// 
			// RetentionSettingsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(634, 429);
			this.Controls.Add(this.ContentPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "RetentionSettingsForm";
			this.Text = "Retention Settings";
			this.LoadSettings += new System.EventHandler(this.RetentionSettingsForm_LoadSettings);
			this.SaveSettings += new System.ComponentModel.CancelEventHandler(this.RetentionSettingsForm_SaveSettings);
			this.Controls.SetChildIndex(this.ButtonPanel, 0);
			this.Controls.SetChildIndex(this.ContentPanel, 0);
			this.ButtonPanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.OverridePanel.ResumeLayout(false);
			this.RetentionPanel.ResumeLayout(false);
			this.MoveConsolidatedImagesPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.MoveConsolidatedImagesCheckBox)).EndInit();
			this.RetainConsolidatedMonthlysPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.CleanupConsolidatedMonthlysCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RetainConsolidatedMonthlysEditor)).EndInit();
			this.RetentionTopPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.RetainConsolidatedWeeklysEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RetainConsolidatedDailysEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RetainIntraDailysEditor)).EndInit();
			this.RetentionNotePanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.EnableRetentionCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.OverrideCheckBox)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion Members
	}
}
