/*
 * A tree node for one calendar day, keyed by the date with its time part dropped and labelled with
 * the long date form, while the full value passed in stays readable through Date. It shows a day
 * icon, and the expansion indicator is checked on expand rather than fixed up front. Dispose frees
 * that icon before base disposal.
 */
using System;
using Infragistics.Win.UltraWinTree;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;
using System.Drawing;

namespace SybeVan.ImageManager.Client.Controls
{
    public class HeadStartDayTreeNode
        : UltraTreeNode
    {
        private DateTime m_date;

        public HeadStartDayTreeNode(DateTime date)
            : base(date.Date.ToString(), date.ToString("D"))
        {
            // The full value is stored, time included, even though the key only uses its date
            // part.
            m_date = date;
            this.Override.NodeAppearance.Image = Properties.Resources.HeadStart_Day_16x16;
            this.Override.ShowExpansionIndicator = ShowExpansionIndicator.CheckOnExpand;
        }

        public override void Dispose()
        {
            // The icon image is disposed and cleared before base disposal runs.
            if (this.Override.NodeAppearance.Image != null)
            {
                ((Image)this.Override.NodeAppearance.Image).Dispose();
                this.Override.NodeAppearance.Image = null;
            }
            base.Dispose();
        }

        #region Properties

        public DateTime Date
        {
            get { return m_date; }
        }
        #endregion
    }
}
