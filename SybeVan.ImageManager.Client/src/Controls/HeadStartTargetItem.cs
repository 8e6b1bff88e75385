/*
 * Shows one replication target as a row of labels. The constructor fills the labels that
 * InitializeComponent laid out: a state-specific bracket image, the job-type icon, the destination
 * path, the source filename, a point-in-time and the status text. Later, RefreshStatus re-reads
 * only the state and status from whatever target the Target property holds at that moment. Dispose
 * releases the two images the row shows before disposing the component container and the base
 * control.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
    public partial class HeadStartTargetItem : UserControl
    {
        private HeadStartTarget m_target;

        #region Constructors

        /// <summary>
        /// Builds the layout first so the prompt labels exist when LocalizeComponent runs. Used
        /// alone, this constructor leaves m_target null, so RefreshStatus would throw until Target
        /// is set.
        /// </summary>
        public HeadStartTargetItem()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        public HeadStartTargetItem(
            HeadStartJobType jobType,
            HeadStartTarget target)
            : this()
        {
            m_target = target;

            // The resource name comes from the state; for example, state Active gives
            // "HeadStart_Target_Active_9x37", the same image the designer sets by default.
            // ResourceManager.GetObject returns null for a missing name, which leaves the label
            // without an image.
            BracketIconLabel.Image = (Image)Properties.Resources.ResourceManager.GetObject(String.Format("HeadStart_Target_{0}_9x37", m_target.State));
            TargetPromptLabel.Appearance.Image = new HeadStartIcon(jobType, HeadStartIconResolution._16x16).Image;

            // Update the UI.
            TargetLabel.Text = Path.IsPathRooted(m_target.DestinationPath) ? m_target.DestinationPath : new EsxPath(m_target.DestinationPath).NativePath;
            // A null SourceSnapshot means the source is gone, so the localized deleted text is
            // shown, and the point-in-time below falls back past it.
            SourceLabel.Text = (m_target.SourceSnapshot != null) ? (m_target.SourceSnapshot.Filename) : (Strings.HeadStartTargetItem_Deleted);
            // Only the date parts are compared, so any time on the DateTime.MinValue date, such as
            // an unset default, counts as "not yet applied". "g" formats as short date plus short
            // time in the current culture.
            if (m_target.LastAppliedSnapshotTime.Date != DateTime.MinValue.Date)
            {
                // The HSR job has actually converted the incremental.
                PointInTimeLabel.Text = m_target.LastAppliedSnapshotTime.ToString("g");
            }
            else if (m_target.SourceSnapshot != null)
            {
                // Since there has been no additional activity on the backup source, the most recent snapshot time of the source is the same as the last converted incremental time.
                PointInTimeLabel.Text = m_target.SourceSnapshot.SnapshotTime.ToString("g");
            }
            else
            {
                // This scenario should never happen.
                PointInTimeLabel.Text = Strings.HeadStartTargetItem_None;
            }
            StatusLabel.Text = m_target.Status.Text;

            // The labels trim with an ellipsis, so the tooltips carry the full text. They are set
            // once here and are not updated by RefreshStatus.
            ToolTip.SetToolTip(TargetLabel, TargetLabel.Text);
            ToolTip.SetToolTip(SourceLabel, SourceLabel.Text);
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// Setting a new target changes nothing on screen until RefreshStatus runs, and even then
        /// the path, source and time labels keep the earlier target's values.
        /// </summary>
        public HeadStartTarget Target
        {
            get { return m_target; }
            set { m_target = value; }
        }

        #endregion // Properties

        #region Public Methods

        /// <summary>
        /// Shows the state and status of the current target (which HeadStartJobItem may have replaced).
        /// </summary>
        public void RefreshStatus()
        {
            BracketIconLabel.Image = (Image)Properties.Resources.ResourceManager.GetObject(String.Format("HeadStart_Target_{0}_9x37", m_target.State));
            StatusLabel.Text = m_target.Status.Text;
        }

        #endregion // Public Methods

        #region Overrides

        /// <summary>
        /// The images are disposed and cleared whatever the value of disposing, before the
        /// container holding the ToolTip and the base control are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (BracketIconLabel.Image != null)
            {
                BracketIconLabel.Image.Dispose();
                BracketIconLabel.Image = null;
            }
            if (TargetPromptLabel.Appearance.Image != null)
            {
                ((Image)TargetPromptLabel.Appearance.Image).Dispose();
                TargetPromptLabel.Appearance.Image = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion // Overrides

        /// <summary>
        /// Passes each prompt label, with its string key, to Localizer.
        /// </summary>
        private void LocalizeComponent()
        {
            Localizer localizer = new Localizer();
            localizer.Localize(TargetPromptLabel, "HeadStartTargetItem_Target");
            localizer.Localize(SourcePromptLabel, "HeadStartTargetItem_Source");
        }

    }
}
