/*
 * Displays one backup snapshot as a single-row control with a status icon, a volume summary, the
 * file name and size, and the creation method. The constructor and the Snapshot setter both store
 * the snapshot and call RefreshContents, which rebuilds every label from it. CompareTo orders
 * items by snapshot time and then by volume, which lets a list of these rows be sorted.
 */
namespace SybeVan.ImageManager.Client.Controls
{
    using System;
    using System.Windows.Forms;
    using Interface;
    using Properties;
    using Support;

    /// <summary>Represents a single backup snapshot, for use in a list.</summary>
    public class BackupsSnapshotItem : UserControl, IComparable<BackupsSnapshotItem>
    {
        private VolumeSnapshot m_snapshot;
        private System.ComponentModel.IContainer components;
        private Label IconLabel;
        private Infragistics.Win.Misc.UltraLabel VolumeLabel;
        private Infragistics.Win.Misc.UltraLabel FilenamePromptLabel;
        private Infragistics.Win.Misc.UltraLabel FilenameLabel;
        private Infragistics.Win.Misc.UltraLabel CreationMethodPromptLabel;
        private Infragistics.Win.Misc.UltraLabel CreationMethodLabel;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="snapshot">Snapshot.</param>
        public BackupsSnapshotItem(VolumeSnapshot snapshot)
        {
            InitializeComponent();

            LocalizeComponent();

            // Docking to the top lets several items stack as rows in a parent container.
            Dock = DockStyle.Top;

            // These two prompt labels have UseAppStyling turned off, so they are given the shared
            // base font name directly.
            FilenamePromptLabel.Appearance.FontData.Name = StyleLibrary.Instance.BaseFont.Name;
            CreationMethodPromptLabel.Appearance.FontData.Name = StyleLibrary.Instance.BaseFont.Name;

            m_snapshot = snapshot;
            // RefreshContents reads m_snapshot right away, so the snapshot passed in must not be
            // null.
            RefreshContents();
        }

        /// <summary>
        /// Gets or sets the snapshot.
        /// </summary>
        public VolumeSnapshot Snapshot
        {
            get { return m_snapshot; }
            set
            {
                m_snapshot = value;
                RefreshContents();
            }
        }

        /// <summary>
        /// Refresh the contents.
        /// </summary>
        public void RefreshContents()
        {
            // Damaged snapshots get the failure icon; all others get the normal volume icon.
            IconLabel.Image = m_snapshot.IsDamaged ? Resources.Volume_Failure_24x16 : Resources.Volume_24x16;

            // For example, volume "C" of type NTFS gives "C: NTFS (" followed by the size
            // formatted by ByteSize and ")".
            VolumeLabel.Text = string.Format("{0}: {1} ({2})", m_snapshot.Volume, m_snapshot.VolumeType.ToString().ToUpper(),
                new ByteSize((double)m_snapshot.VolumeSizeMB, ByteUnit.MB));

            FilenameLabel.Text = string.Format("{0} ({1})", m_snapshot.Filename, new ByteSize(m_snapshot.FileSizeMB, ByteUnit.MB));

            if (m_snapshot.CreationMethod == CreationMethod.Collapse)
            {
                // The collapse subtype comes from a resource key built as
                // "BackupsPanel_CollapseType_" plus the CollapseType value. If that key is
                // missing, GetString returns null, which string.Format renders as empty text after
                // " - ".
                CreationMethodLabel.Text = string.Format("{0} - {1}", m_snapshot.CreationMethod,
                    Strings.ResourceManager.GetString("BackupsPanel_CollapseType_" + m_snapshot.CollapseType));
            }
            else
            {
                CreationMethodLabel.Text = m_snapshot.CreationMethod.ToString();
            }
        }

        /// <summary>
        /// Compare this to the given BackupsSnapshotItem.
        /// </summary>
        /// <param name="other">Other item.</param>
        /// <returns>LT 0 (less), 0(equal), GT 0 (greater)</returns>
        public int CompareTo(BackupsSnapshotItem other)
        {
            // Earlier snapshot times sort first. Two items taken at the same time fall back to
            // comparing volumes, so they still get a stable order.
            int ret = m_snapshot.SnapshotTime.CompareTo(other.Snapshot.SnapshotTime);

            return ret == 0 ? m_snapshot.Volume.CompareTo(other.Snapshot.Volume) : ret;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void LocalizeComponent()
        {
            var localizer = new Localizer();
            localizer.Localize(FilenamePromptLabel, "BackupsSnapshotItem_Filename");
            localizer.Localize(CreationMethodPromptLabel, "BackupsSnapshotItem_Properties");
        }

        /// <summary>
        /// The label texts set here are design-time samples that RefreshContents overwrites during
        /// construction.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.IconLabel = new System.Windows.Forms.Label();
            this.VolumeLabel = new Infragistics.Win.Misc.UltraLabel();
            this.FilenamePromptLabel = new Infragistics.Win.Misc.UltraLabel();
            this.FilenameLabel = new Infragistics.Win.Misc.UltraLabel();
            this.CreationMethodPromptLabel = new Infragistics.Win.Misc.UltraLabel();
            this.CreationMethodLabel = new Infragistics.Win.Misc.UltraLabel();
            this.SuspendLayout();
            // 
            // IconLabel
            // 
            this.IconLabel.BackColor = System.Drawing.Color.Transparent;
            this.IconLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.IconLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.IconLabel.Image = Resources.Volume_24x16;
            this.IconLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.IconLabel.Location = new System.Drawing.Point(0, 0);
            this.IconLabel.Name = "IconLabel";
            this.IconLabel.Size = new System.Drawing.Size(36, 18);
            this.IconLabel.TabIndex = 17;
            // 
            // VolumeLabel
            // 
            appearance1.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            appearance1.TextVAlignAsString = "Middle";
            this.VolumeLabel.Appearance = appearance1;
            this.VolumeLabel.Location = new System.Drawing.Point(36, 1);
            this.VolumeLabel.Name = "VolumeLabel";
            this.VolumeLabel.Size = new System.Drawing.Size(135, 16);
            this.VolumeLabel.TabIndex = 20;
            this.VolumeLabel.Text = "X: FAT32 (9999.9 GB)";
            this.VolumeLabel.WrapText = false;
            // 
            // FilenamePromptLabel
            // 
            appearance2.ForeColor = System.Drawing.Color.Gray;
            appearance2.TextVAlignAsString = "Middle";
            this.FilenamePromptLabel.Appearance = appearance2;
            this.FilenamePromptLabel.Location = new System.Drawing.Point(177, 1);
            this.FilenamePromptLabel.Name = "FilenamePromptLabel";
            this.FilenamePromptLabel.Size = new System.Drawing.Size(85, 16);
            this.FilenamePromptLabel.TabIndex = 21;
            this.FilenamePromptLabel.Text = "Filename:";
            this.FilenamePromptLabel.UseAppStyling = false;
            // 
            // FilenameLabel
            // 
            appearance3.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            appearance3.TextVAlignAsString = "Middle";
            this.FilenameLabel.Appearance = appearance3;
            this.FilenameLabel.Location = new System.Drawing.Point(268, 1);
            this.FilenameLabel.Name = "FilenameLabel";
            this.FilenameLabel.Size = new System.Drawing.Size(225, 16);
            this.FilenameLabel.TabIndex = 22;
            this.FilenameLabel.Text = "D_VOL-b002-i209-cd-cw-cm.spi";
            this.FilenameLabel.WrapText = false;
            // 
            // CreationMethodPromptLabel
            // 
            appearance4.ForeColor = System.Drawing.Color.Gray;
            appearance4.TextVAlignAsString = "Middle";
            this.CreationMethodPromptLabel.Appearance = appearance4;
            this.CreationMethodPromptLabel.Location = new System.Drawing.Point(499, 1);
            this.CreationMethodPromptLabel.Name = "CreationMethodPromptLabel";
            this.CreationMethodPromptLabel.Size = new System.Drawing.Size(85, 16);
            this.CreationMethodPromptLabel.TabIndex = 23;
            this.CreationMethodPromptLabel.Text = "Properties:";
            this.CreationMethodPromptLabel.UseAppStyling = false;
            // 
            // CreationMethodLabel
            // 
            appearance5.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            appearance5.TextVAlignAsString = "Middle";
            this.CreationMethodLabel.Appearance = appearance5;
            this.CreationMethodLabel.Location = new System.Drawing.Point(590, 1);
            this.CreationMethodLabel.Name = "CreationMethodLabel";
            this.CreationMethodLabel.Size = new System.Drawing.Size(124, 16);
            this.CreationMethodLabel.TabIndex = 24;
            this.CreationMethodLabel.Text = "FastIncrementalVSS";
            this.CreationMethodLabel.WrapText = false;
            // 
            // BackupsSnapshotItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.CreationMethodLabel);
            this.Controls.Add(this.CreationMethodPromptLabel);
            this.Controls.Add(this.FilenameLabel);
            this.Controls.Add(this.FilenamePromptLabel);
            this.Controls.Add(this.VolumeLabel);
            this.Controls.Add(this.IconLabel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "BackupsSnapshotItem";
            this.Size = new System.Drawing.Size(714, 18);
            this.ResumeLayout(false);
        }
    }
}
