namespace SybeVan.ImageManager.Client.Controls
{
    using System;
    using System.Windows.Forms;
    using Interface;
    using Properties;
    using Support;

    /// <summary>Represents one backup snapshot set, for use in a list: a header with its computer and
    /// time, its comments when it has any, then one BackupsSnapshotItem per snapshot.</summary>
    public class BackupsSnapshotSetItem : UserControl, IComparable<BackupsSnapshotSetItem>
    {
        private VolumeSnapshotSet m_snapshotSet;
        private Label HeaderLabel;
        private Label CommentsLabel;
        private Panel SnapshotsPanel;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="snapshotSet">Snapshot set.</param>
        public BackupsSnapshotSetItem(VolumeSnapshotSet snapshotSet)
        {
            InitializeComponent();

            Dock = DockStyle.Top;

            m_snapshotSet = snapshotSet;
            RefreshContents();
        }

        /// <summary>
        /// Gets the snapshot set.
        /// </summary>
        public VolumeSnapshotSet SnapshotSet
        {
            get { return m_snapshotSet; }
        }

        /// <summary>
        /// Refresh the contents; the height follows the number of snapshots.
        /// </summary>
        public void RefreshContents()
        {
            HeaderLabel.Text = string.Format(Strings.BackupsPanel_SnapshotHeader, m_snapshotSet.ComputerName,
                DateTimeFormatter.FormatTime(m_snapshotSet.SnapshotTime));

            CommentsLabel.Text = m_snapshotSet.Comments;
            CommentsLabel.Visible = !string.IsNullOrEmpty(m_snapshotSet.Comments);

            SnapshotsPanel.Controls.DestroyAll();
            int height = 0;
            if (m_snapshotSet.Snapshots != null)
            {
                foreach (VolumeSnapshot snapshot in m_snapshotSet.Snapshots)
                {
                    BackupsSnapshotItem item = new BackupsSnapshotItem(snapshot);
                    SnapshotsPanel.Controls.Add(item);
                    item.BringToFront();
                    height += item.Height;
                }
            }

            Height = HeaderLabel.Height + (CommentsLabel.Visible ? CommentsLabel.Height : 0) + height + Padding.Vertical;
        }

        /// <summary>
        /// Compare this to the given item: by snapshot time, then by computer name.
        /// </summary>
        public int CompareTo(BackupsSnapshotSetItem other)
        {
            int ret = m_snapshotSet.SnapshotTime.CompareTo(other.SnapshotSet.SnapshotTime);

            return ret == 0 ? string.Compare(m_snapshotSet.ComputerName, other.SnapshotSet.ComputerName, StringComparison.CurrentCulture) : ret;
        }

        private void InitializeComponent()
        {
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.CommentsLabel = new System.Windows.Forms.Label();
            this.SnapshotsPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.AutoEllipsis = true;
            this.HeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(558, 18);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CommentsLabel
            // 
            this.CommentsLabel.AutoEllipsis = true;
            this.CommentsLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.CommentsLabel.ForeColor = System.Drawing.Color.DimGray;
            this.CommentsLabel.Name = "CommentsLabel";
            this.CommentsLabel.Size = new System.Drawing.Size(558, 16);
            this.CommentsLabel.TabIndex = 1;
            this.CommentsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SnapshotsPanel
            // 
            this.SnapshotsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SnapshotsPanel.Name = "SnapshotsPanel";
            this.SnapshotsPanel.TabIndex = 2;
            // 
            // BackupsSnapshotSetItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.SnapshotsPanel);
            this.Controls.Add(this.CommentsLabel);
            this.Controls.Add(this.HeaderLabel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "BackupsSnapshotSetItem";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.Size = new System.Drawing.Size(558, 40);
            this.ResumeLayout(false);
        }
    }
}
