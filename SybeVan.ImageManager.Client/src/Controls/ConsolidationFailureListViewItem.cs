/*
 * Shows one ConsolidationFailure as a row in the consolidation panel's failure list, with the
 * volume as main text and failure time, filename and reason as sub-items. Every row uses the
 * failure icon, and the failure is kept so it can be read back through Failure.
 */
using System.Drawing;
using Infragistics.Win.UltraWinListView;
using SybeVan.ImageManager.Client.Controls;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
    public class ConsolidationFailureListViewItem : UltraListViewItem
    {
        #region Private Members

        private ConsolidationFailure m_failure;

        #endregion

        #region Constructors

        public ConsolidationFailureListViewItem(ConsolidationFailure failure)
            : base(failure.Volume + ":", new UltraListViewSubItem[] 
                {
                    new FailureTimeSubItem(failure),
                    new FilenameSubItem(failure),
                    new ReasonSubItem(failure)
                })
        {
            m_failure = failure;

            Appearance.Image = Properties.Resources.Backups_Failure_16x16;
        }

        #endregion

        #region Public Properties

        public ConsolidationFailure Failure
        {
            get { return m_failure; }
        }

        #endregion

        #region Sub Item Classes

        private class FailureTimeSubItem : UltraListViewSubItem
        {
            /// <summary>
            /// The raw FailureTime value is passed as the sub-item value rather than a formatted
            /// string.
            /// </summary>
            public FailureTimeSubItem(ConsolidationFailure failure)
                : base(failure.FailureTime, null)
            {
            }
        }

        private class FilenameSubItem : UltraListViewSubItem
        {
            public FilenameSubItem(ConsolidationFailure failure)
                : base(failure.Filename, null)
            {
            }
        }

        private class ReasonSubItem : UltraListViewSubItem
        {
            public ReasonSubItem(ConsolidationFailure failure)
                : base(failure.Reason, null)
            {
            }
        }

        #endregion
    }
}
