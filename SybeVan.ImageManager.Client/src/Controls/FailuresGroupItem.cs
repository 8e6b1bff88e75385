/*
 * Builds one row of the failures list from a verification failure, a consolidation failure or a
 * retention issue. Each constructor chains to the parameterless one for layout, localization,
 * fonts and top docking, then sets the icon, message, colour, tooltip and time labels for its
 * source. The constructors also record whether the row is an error and when it happened. IsError
 * drives the group header icon, and the time alone decides the newest-first order through
 * CompareTo. Retention issues are the only rows built as warnings.
 */
using System;

using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// Represents failure or issue information for display in the <see cref="FailuresGroupBox"/> control.
    /// </summary>
    public partial class FailuresGroupItem : System.Windows.Forms.UserControl, IComparable<FailuresGroupItem>
    {
        /// <summary>
        /// Indicates if this item represents an error.
        /// </summary>
        private bool m_isError;

        /// <summary>
        /// Stores the time at which the issue represented by this item was discovered.
        /// </summary>
        private DateTime m_failureTime;

        /// <summary>
        /// Creates a new instance of this control.
        /// </summary>
        public FailuresGroupItem()
        {
            this.InitializeComponent();
            this.LocalizeComponent();
            this.MessageLabel.Appearance.FontData.Name = StyleLibrary.Instance.BaseFont.Name;
            // Only the font name is taken from the style library's base font; size and the other
            // font settings stay as InitializeComponent set them.
            this.FailedLabel.Appearance.FontData.Name = StyleLibrary.Instance.BaseFont.Name;
            this.LastSucceededLabel.Appearance.FontData.Name = StyleLibrary.Instance.BaseFont.Name;
            // Top docking lets the group box stack items vertically, and its newest-on-top
            // ordering depends on it.
            this.Dock = System.Windows.Forms.DockStyle.Top;
        }

        /// <summary>
        /// Creates a new instance of this control to display the specified image verification failure.
        /// </summary>
        /// <param name="failure">The image verification failure to display.</param>
        public FailuresGroupItem(VerificationFailure failure) : this()
        {
            this.IconLabel.Image = Resources.Failure_Verification_24x24;
            // The format string receives the snapshot's filename and the failure reason, in that
            // order.
            this.MessageLabel.Text = string.Format(Strings.FailuresGroupItem_CannotVerify, failure.Snapshot.Filename, failure.Reason);
            this.MessageLabel.Appearance.ForeColor = System.Drawing.Color.Maroon;
            // The tooltip repeats the whole message because the label trims long text with an
            // ellipsis; its title names the failure kind.
            this.ToolTipManager.SetUltraToolTip(this.MessageLabel, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo(this.MessageLabel.Text, Infragistics.Win.ToolTipImage.Default, Strings.FailuresGroupItem_Tooltip_VerificationError, Infragistics.Win.DefaultableBoolean.True));
            // The "g" format prints the current culture's short date and short time.
            this.FailedTimeLabel.Text = failure.FailureTime.ToString("g");
            // A last-success time of DateTime.MinValue is shown as an empty field rather than as a
            // year-one date.
            this.LastSucceededTimeLabel.Text = failure.LastSuccessTime == DateTime.MinValue ? string.Empty : failure.LastSuccessTime.ToString("g");
            this.m_isError = true;
            this.m_failureTime = failure.FailureTime;
        }

        /// <summary>
        /// Creates a new instance of this control to display the specified image consolidation failure.
        /// </summary>
        /// <param name="failure">The image consolidation failure to display.</param>
        public FailuresGroupItem(ConsolidationFailure failure) : this()
        {
            this.IconLabel.Image = Resources.Failure_Consolidation_24x24;
            this.MessageLabel.Text = string.Format(Strings.FailuresGroupItem_CannotConsolidate, failure.Filename, failure.Reason);
            this.MessageLabel.Appearance.ForeColor = System.Drawing.Color.Maroon;
            this.ToolTipManager.SetUltraToolTip(this.MessageLabel, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo(this.MessageLabel.Text, Infragistics.Win.ToolTipImage.Default, Strings.FailuresGroupItem_Tooltip_ConsolidationError, Infragistics.Win.DefaultableBoolean.True));
            this.FailedTimeLabel.Text = failure.FailureTime.ToString("g");
            // This row has no last-success time, so both the caption and its value label are
            // hidden.
            this.LastSucceededLabel.Visible = false;
            this.LastSucceededTimeLabel.Visible = false;
            this.m_isError = true;
            this.m_failureTime = failure.FailureTime;
        }

        /// <summary>
        /// Creates a new instance of this control to display the specified retention issue.
        /// </summary>
        /// <param name="issue">The retention issue to display.</param>
        public FailuresGroupItem(RetentionIssue issue) : this()
        {
            this.IconLabel.Image = Resources.Issue_Retention_24x24;
            this.MessageLabel.Text = string.Format(Strings.FailuresGroupItem_CannotCleanup, issue.BaseImage.Filename, issue.Reason);
            // Retention issues use a lighter colour than the maroon of the two failure kinds. They
            // set m_isError to false, so they count as warnings.
            this.MessageLabel.Appearance.ForeColor = System.Drawing.Color.SandyBrown;
            this.ToolTipManager.SetUltraToolTip(this.MessageLabel, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo(this.MessageLabel.Text, Infragistics.Win.ToolTipImage.Default, Strings.FailuresGroupItem_Tooltip_RetentionIssue, Infragistics.Win.DefaultableBoolean.True));
            this.FailedTimeLabel.Text = issue.IssueTime.ToString("g");
            this.LastSucceededLabel.Visible = false;
            this.LastSucceededTimeLabel.Visible = false;
            this.m_isError = false;
            this.m_failureTime = issue.IssueTime;
        }

        /// <summary>
        /// Gets whether this item represents an error.
        /// </summary>
        public bool IsError
        {
            get
            {
                return this.m_isError;
            }
        }

        /// <summary>
        /// Gets whether this item represents a warning.
        /// </summary>
        public bool IsWarning
        {
            get
            {
                return !this.m_isError;
            }
        }

        #region IComparable Members

        /// <summary>
        /// Compares the current instance to another instance in terms of failure time.
        /// </summary>
        public int CompareTo(FailuresGroupItem other)
        {
            // The arguments are reversed to sort descending. An item at 12:00 compared with one at
            // 10:00 gives a negative result, so later times come first. other must not be null.
            return other.m_failureTime.CompareTo(this.m_failureTime);
        }

        #endregion

        /// <summary>
        /// Translates translatable text on the control.
        /// </summary>
        private void LocalizeComponent()
        {
            Localizer localizer = new Localizer();
            // Only the two fixed captions are localized here; the message and time labels are
            // filled by the constructors.
            localizer.Localize(this.FailedLabel, "FailuresGroupItem_Failed");
            localizer.Localize(this.LastSucceededLabel, "FailuresGroupItem_LastSucceeded");
        }
    }
}
