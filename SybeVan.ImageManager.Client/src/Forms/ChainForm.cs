using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinListView;
using SybeVan.ImageManager.Client.Controls;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Forms
{
    /// <summary>
    /// Shows a snapshot's chain in a managed folder: the shortest path of image files the snapshot
    /// needs, or the files of its chain that are no longer needed (redundant).
    /// </summary>
    public class ChainForm : Form
    {
        private ManagedFolder m_folder;
        private bool m_shortestPath;

        private Controls.ListView ChainListView;
        private Panel ButtonPanel;
        private Button CloseButton;

        /// <param name="folder">The folder the snapshot is in.</param>
        /// <param name="shortestPath">True for the shortest path, false for the redundant images.</param>
        public ChainForm(ManagedFolder folder, bool shortestPath)
        {
            InitializeComponent();

            m_folder = folder;
            m_shortestPath = shortestPath;
        }

        /// <summary>
        /// The snapshot whose chain is shown.
        /// </summary>
        public VolumeSnapshot Snapshot { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Text = string.Format(m_shortestPath ? "Chain Shortest Path of {0} in {1}" : "Chain Redundant Images of {0} in {1}",
                Snapshot.Filename, m_folder.Path);

            try
            {
                List<VolumeSnapshot> chain;
                using (new HourglassCursor())
                {
                    chain = m_shortestPath ? Snapshot.GetShortestPath() : Snapshot.GetRedundantImages();
                }

                ChainListView.Items.Clear();
                foreach (VolumeSnapshot snapshot in chain)
                {
                    ChainListView.Items.Add(new SnapshotListViewItem(snapshot));
                }
            }
            catch (Exception exception)
            {
                Tracer.Instance.Write("ChainForm.OnLoad:", exception);
                MessageBox.ShowError(this, exception.Message, Text);
            }
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            UltraListViewSubItemColumn volumeColumn = new UltraListViewSubItemColumn("Volume");
            UltraListViewSubItemColumn volumeSizeColumn = new UltraListViewSubItemColumn("VolumeSize");
            UltraListViewSubItemColumn filenameColumn = new UltraListViewSubItemColumn("Filename");
            UltraListViewSubItemColumn fileSizeColumn = new UltraListViewSubItemColumn("FileSize");
            this.ChainListView = new SybeVan.ImageManager.Client.Controls.ListView();
            this.ButtonPanel = new System.Windows.Forms.Panel();
            this.CloseButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.ChainListView)).BeginInit();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ChainListView
            // 
            volumeColumn.DataType = typeof(string);
            volumeColumn.Key = "Volume";
            volumeColumn.Text = "Volume";
            volumeColumn.Width = 60;
            volumeSizeColumn.DataType = typeof(string);
            volumeSizeColumn.Key = "VolumeSize";
            volumeSizeColumn.Text = "Volume Size";
            volumeSizeColumn.Width = 90;
            filenameColumn.DataType = typeof(string);
            filenameColumn.Key = "Filename";
            filenameColumn.Text = "Filename";
            filenameColumn.Width = 200;
            fileSizeColumn.DataType = typeof(string);
            fileSizeColumn.Key = "FileSize";
            fileSizeColumn.Text = "File Size";
            fileSizeColumn.Width = 90;
            this.ChainListView.AutoSizedColumn = filenameColumn;
            this.ChainListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChainListView.HotTrackColumnHeaders = false;
            this.ChainListView.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.None;
            this.ChainListView.MainColumn.DataType = typeof(string);
            this.ChainListView.MainColumn.Key = "PointInTime";
            this.ChainListView.MainColumn.Text = "Point in Time";
            this.ChainListView.MainColumn.Width = 200;
            this.ChainListView.Name = "ChainListView";
            this.ChainListView.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            volumeColumn,
            volumeSizeColumn,
            filenameColumn,
            fileSizeColumn});
            this.ChainListView.TabIndex = 0;
            this.ChainListView.ViewSettingsDetails.AllowColumnSorting = false;
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(617, 12);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 26);
            this.CloseButton.TabIndex = 0;
            this.CloseButton.Text = "&Close";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.CloseButton);
            this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(704, 50);
            this.ButtonPanel.TabIndex = 1;
            // 
            // ChainForm
            // 
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(712, 320);
            this.Controls.Add(this.ChainListView);
            this.Controls.Add(this.ButtonPanel);
            this.MinimizeBox = false;
            this.Name = "ChainForm";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.ShowInTaskbar = false;
            this.Text = "Chain";
            ((System.ComponentModel.ISupportInitialize)(this.ChainListView)).EndInit();
            this.ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
