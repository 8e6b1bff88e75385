using System;

using SybeVan.ImageManager.Interface;
using SybeVan.ImageManager.Client.Support;

namespace SybeVan.ImageManager.Client.Forms
{
    /// <summary>
    /// Implementation of a verification settings modification form.
    /// </summary>
    public partial class VerificationSettingsForm : SettingsForm
    {
        private VerificationPolicy m_policy;
        private int m_agentThrottlePercent;
        
        /// <summary>
        /// Constructor method for the form.
        /// </summary>
        /// <param name="policy">The verification policy to be configured.</param>
        /// <param name="agentThrottlePercent">The agent's default throttle percentage.</param>
        public VerificationSettingsForm(VerificationPolicy policy, int agentThrottlePercent)
        {
            InitializeComponent();

            LocalizeComponent();

            VerifyExistingImagesIntervalLabel.Text = string.Format(VerifyExistingImagesIntervalLabel.Text, VerifyExistingImagesIntervalEditor.MinValue, VerifyExistingImagesIntervalEditor.MaxValue);
            
            m_policy = policy;
            m_agentThrottlePercent = agentThrottlePercent;
            
            // setup initial UI enable state
            VerifyExistingImagesCheckBox_CheckedChanged(null, EventArgs.Empty);
            ThrottleOverrideCheckBox_CheckedChanged(null, EventArgs.Empty);
        }

        #region Form load/save

        /// <summary>
        /// Load form state from the policy into the form's controls.
        /// </summary>
        private void VerificationSettingsForm_LoadSettings(object sender, EventArgs e)
        {
            VerifyNewImagesCheckBox.Checked = m_policy.VerifyNewImages;

            VerifyExistingImagesCheckBox.Checked = m_policy.ReverifyExistingImages;
            VerifyExistingImagesIntervalEditor.Value = new NumericRange<int>(VerifyExistingImagesIntervalEditor.MinValue, VerifyExistingImagesIntervalEditor.MaxValue).Constrain(m_policy.ReverifyInterval);

            ThrottleOverrideCheckBox.Checked = m_policy.ThrottleOverridePercent > 0;
            ThrottleOverrideTrackBar.Value = m_policy.ThrottleOverridePercent > 0 ? new NumericRange<int>(ThrottleOverrideTrackBar.MinValue, ThrottleOverrideTrackBar.MaxValue).Constrain(m_policy.ThrottleOverridePercent) : m_agentThrottlePercent;
        }

        /// <summary>
        /// Save form state from the form's controls into the policy.
        /// </summary>
        private void VerificationSettingsForm_SaveSettings(object sender, System.ComponentModel.CancelEventArgs e)
        {
            m_policy.VerifyNewImages = VerifyNewImagesCheckBox.Checked;

            m_policy.ReverifyExistingImages = VerifyExistingImagesCheckBox.Checked;
            m_policy.ReverifyInterval = (int)VerifyExistingImagesIntervalEditor.Value;

            m_policy.ThrottleOverridePercent = ThrottleOverrideCheckBox.Checked ? ThrottleOverrideTrackBar.Value : 0;

            // save form state
            m_policy.Save();
        }

        #endregion

        #region Form control events

        // Form control event that enables UI controls for the Verify Existing Images feature.
        private void VerifyExistingImagesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            VerifyExistingImagesIntervalLabel.Enabled = VerifyExistingImagesCheckBox.Checked;
            VerifyExistingImagesIntervalEditor.Enabled = VerifyExistingImagesCheckBox.Checked;
            VerifyExistingImagesIntervalLabel.Enabled = VerifyExistingImagesCheckBox.Checked;
        }

        // Form control event that enables UI controls for the Throttle Override feature.
        private void ThrottleOverrideCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ThrottleOverrideTrackBar.Enabled = ThrottleOverrideCheckBox.Checked;
        }

        #endregion
    }
}
