/*
 * Groups list items under one VolumeSnapshotSet. The group is keyed by the set's Id string and
 * labelled with the computer name and the full snapshot time, while SnapshotTime keeps the raw
 * time.
 */
using System;
using Infragistics.Win.UltraWinListView;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
    public class HeadStartImageListViewGroup : UltraListViewGroup
    {
        #region Private Members

        private DateTime m_snapshotTime;

        #endregion

        #region Constructors

        public HeadStartImageListViewGroup(VolumeSnapshotSet set)
        {
            Key = set.Id.ToString();
            // The leading space is joined to the resource format string before formatting, so the
            // label always begins with a space.
            Text = String.Format(" " + Properties.Strings.HeadStartTargetImagesForm_Group,
                                 set.ComputerName, DateTimeFormatter.FormatFull(set.SnapshotTime));
            m_snapshotTime = set.SnapshotTime;
        }

        #endregion

        #region Public Properties

        public DateTime SnapshotTime
        {
            get { return m_snapshotTime; }
        }

        #endregion
    }
}
