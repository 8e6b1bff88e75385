/*
 * Shows one verification failure as a list view row. The snapshot file name is the row text, and
 * three sub items hold the failure reason, failure time and last success time. Values are copied
 * once at construction, and nothing here refreshes them.
 */
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
    public class VerificationFailureListViewItem : Infragistics.Win.UltraWinListView.UltraListViewItem
    {
        private SybeVan.ImageManager.Interface.VerificationFailure m_failure;

        /// <summary>
        /// Every row gets the same failure icon; the held failure is exposed only through the
        /// Failure property.
        /// </summary>
        public VerificationFailureListViewItem(VerificationFailure failure) :
            base(failure.Snapshot.Filename,
            new Infragistics.Win.UltraWinListView.UltraListViewSubItem[]
            {
                new FailureTypeSubItem(failure),
                new FailureTimeSubItem(failure),
                new LastSuccessTimeSubItem(failure),
            })
        {
            m_failure = failure;
            base.Appearance.Image = Properties.Resources.Backups_Failure_16x16;
        }

        public VerificationFailure Failure
        {
            get
            {
                return m_failure;
            }
        }

        #region Private types.

        /// <summary>
        /// Each sub item class passes one field of the failure to the base constructor, with null
        /// as the second argument.
        /// </summary>
        private class FailureTypeSubItem : Infragistics.Win.UltraWinListView.UltraListViewSubItem
        {
            public FailureTypeSubItem(VerificationFailure failure) :
                base(failure.Reason, null)
            {
            }
        }

        private class FailureTimeSubItem : Infragistics.Win.UltraWinListView.UltraListViewSubItem
        {
            public FailureTimeSubItem(VerificationFailure failure) :
                base(failure.FailureTime, null)
            {
            }
        }

        private class LastSuccessTimeSubItem : Infragistics.Win.UltraWinListView.UltraListViewSubItem
        {
            public LastSuccessTimeSubItem(VerificationFailure failure) :
                base(failure.LastSuccessTime, null)
            {
            }
        }

        #endregion
    }
}
