using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinEditors;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Forms
{
    /// <summary>
    /// Edits a folder's consolidation policy: whether the agent consolidates its images.
    /// </summary>
    public class ConsolidationSettingsForm : SettingsForm
    {
        private ConsolidationPolicy m_policy;
        private UltraCheckEditor EnableConsolidationCheckBox;

        /// <param name="policy">The consolidation policy to be configured.</param>
        public ConsolidationSettingsForm(ConsolidationPolicy policy)
        {
            InitializeComponent();

            m_policy = policy;
        }

        private void ConsolidationSettingsForm_LoadSettings(object sender, EventArgs e)
        {
            EnableConsolidationCheckBox.Checked = m_policy.IsEnabled;
        }

        private void ConsolidationSettingsForm_SaveSettings(object sender, CancelEventArgs e)
        {
            m_policy.IsEnabled = EnableConsolidationCheckBox.Checked;
            m_policy.Save();
        }

        private void InitializeComponent()
        {
            this.EnableConsolidationCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            ((System.ComponentModel.ISupportInitialize)(this.EnableConsolidationCheckBox)).BeginInit();
            this.SuspendLayout();
            // 
            // EnableConsolidationCheckBox
            // 
            this.EnableConsolidationCheckBox.Location = new System.Drawing.Point(16, 16);
            this.EnableConsolidationCheckBox.Name = "EnableConsolidationCheckBox";
            this.EnableConsolidationCheckBox.Size = new System.Drawing.Size(380, 20);
            this.EnableConsolidationCheckBox.TabIndex = 0;
            this.EnableConsolidationCheckBox.Text = "Consolidate the image files of this folder";
            // 
            // ConsolidationSettingsForm
            // 
            this.ClientSize = new System.Drawing.Size(412, 110);
            // The button panel takes its docked width first, so the buttons keep where they are put.
            this.ButtonPanel.Width = this.ClientSize.Width - this.Padding.Horizontal;
            this.OkButton.Location = new System.Drawing.Point(236, 12);
            this.CancelButton_.Location = new System.Drawing.Point(317, 12);
            this.Controls.Add(this.EnableConsolidationCheckBox);
            this.Name = "ConsolidationSettingsForm";
            this.Text = "Consolidation Settings";
            this.LoadSettings += new System.EventHandler(this.ConsolidationSettingsForm_LoadSettings);
            this.SaveSettings += new System.ComponentModel.CancelEventHandler(this.ConsolidationSettingsForm_SaveSettings);
            ((System.ComponentModel.ISupportInitialize)(this.EnableConsolidationCheckBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
