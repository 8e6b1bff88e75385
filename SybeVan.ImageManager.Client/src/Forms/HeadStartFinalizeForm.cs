using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Forms
{
    /// <summary>
    /// Confirms finalizing a HeadStart job: its targets are listed, and OK puts the job into the
    /// Finalizing state on the agent, which brings each target up to the latest backup image and
    /// finalizes it.
    /// </summary>
    public class HeadStartFinalizeForm : SettingsForm
    {
        private HeadStartJob m_job;

        private UltraLabel DescriptionLabel;
        private System.Windows.Forms.ListView TargetsListView;
        private ColumnHeader SourceColumn;
        private ColumnHeader DestinationColumn;

        /// <param name="job">The job to finalize.</param>
        public HeadStartFinalizeForm(HeadStartJob job)
        {
            InitializeComponent();

            m_job = job;
        }

        private void HeadStartFinalizeForm_LoadSettings(object sender, EventArgs e)
        {
            DescriptionLabel.Text = string.Format(DescriptionLabel.Text, m_job.Name);

            TargetsListView.Items.Clear();
            if (m_job.Targets != null)
            {
                foreach (HeadStartTarget target in m_job.Targets)
                {
                    ListViewItem item = new ListViewItem(target.SourceSnapshot == null ? string.Empty : DriveLetterFormatter.Format(target.SourceSnapshot));
                    item.SubItems.Add(target.DestinationFilename);
                    TargetsListView.Items.Add(item);
                }
            }
        }

        private void HeadStartFinalizeForm_SaveSettings(object sender, CancelEventArgs e)
        {
            m_job.State = HeadStartState.Finalizing;
            m_job.Save();
        }

        private void InitializeComponent()
        {
            this.DescriptionLabel = new Infragistics.Win.Misc.UltraLabel();
            this.TargetsListView = new System.Windows.Forms.ListView();
            this.SourceColumn = new System.Windows.Forms.ColumnHeader();
            this.DestinationColumn = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.Location = new System.Drawing.Point(12, 12);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(456, 34);
            this.DescriptionLabel.TabIndex = 0;
            this.DescriptionLabel.Text = "Finalize HeadStart job \"{0}\"? Each of its targets below is brought up to the latest backup image and finalized.";
            // 
            // SourceColumn
            // 
            this.SourceColumn.Text = "Source";
            this.SourceColumn.Width = 260;
            // 
            // DestinationColumn
            // 
            this.DestinationColumn.Text = "Destination";
            this.DestinationColumn.Width = 170;
            // 
            // TargetsListView
            // 
            this.TargetsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.SourceColumn,
            this.DestinationColumn});
            this.TargetsListView.FullRowSelect = true;
            this.TargetsListView.Location = new System.Drawing.Point(12, 50);
            this.TargetsListView.Name = "TargetsListView";
            this.TargetsListView.Size = new System.Drawing.Size(456, 130);
            this.TargetsListView.TabIndex = 1;
            this.TargetsListView.View = System.Windows.Forms.View.Details;
            // 
            // HeadStartFinalizeForm
            // 
            this.ClientSize = new System.Drawing.Size(484, 246);
            // The button panel takes its docked width first, so the buttons keep where they are put.
            this.ButtonPanel.Width = this.ClientSize.Width - this.Padding.Horizontal;
            this.OkButton.Location = new System.Drawing.Point(308, 12);
            this.OkButton.Text = "&Finalize";
            this.CancelButton_.Location = new System.Drawing.Point(389, 12);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.TargetsListView);
            this.Name = "HeadStartFinalizeForm";
            this.Text = "Finalize HeadStart Job";
            this.LoadSettings += new System.EventHandler(this.HeadStartFinalizeForm_LoadSettings);
            this.SaveSettings += new System.ComponentModel.CancelEventHandler(this.HeadStartFinalizeForm_SaveSettings);
            this.ResumeLayout(false);
        }
    }
}
