/*
 * A tree node for one snapshot set, keyed by the snapshot time's default string form and labelled
 * with the time as formatted by DateTimeFormatter. The set is kept and returned through
 * SnapshotSet. Dispose frees the node's icon image before base disposal.
 */
using Infragistics.Win.UltraWinTree;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;
using System.Drawing;

namespace SybeVan.ImageManager.Client.Controls
{
    public class HeadStartTimeTreeNode
        : UltraTreeNode
    {
        private VolumeSnapshotSet m_snapshotSet;

        /// <summary>
        /// snapshotSet must not be null, because the base constructor call reads its SnapshotTime.
        /// </summary>
        public HeadStartTimeTreeNode(VolumeSnapshotSet snapshotSet)
            : base(snapshotSet.SnapshotTime.ToString(), DateTimeFormatter.FormatTime(snapshotSet.SnapshotTime))
        {
            m_snapshotSet = snapshotSet;
            this.Override.NodeAppearance.Image = Properties.Resources.Backups_Point_16x16;
        }

        public override void Dispose()
        {
            // The image is released and the reference cleared before base disposal.
            if (this.Override.NodeAppearance.Image != null)
            {
                ((Image)this.Override.NodeAppearance.Image).Dispose();
                this.Override.NodeAppearance.Image = null;
            }
            base.Dispose();
        }

        #region Properties

        public VolumeSnapshotSet SnapshotSet
        {
            get { return m_snapshotSet; }
        }
        #endregion
    }
}
