using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SybeVan.ImageManager.Client.ActivationWebService;
using SybeVan.ImageManager.Client.Controls;
using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;
using IAgent = SybeVan.ImageManager.Interface.IAgent;
using IdentityData = SybeVan.ImageManager.Interface.IdentityData;

namespace SybeVan.ImageManager.Client.Forms
{
    /// <summary>
    /// Implements the job licenses page of the agent settings form
    /// </summary>
    public partial class AgentLicensingForm 
        : SettingsForm
    {
        #region Fields

        /// <summary>
        /// The height of the form when it is not collapsed
        /// </summary>
        private int m_fullFormHeight;

        /// <summary>
        /// The agent whose settings are being manipulated
        /// </summary>
        private IAgent m_agent;

        /// <summary>
        /// Holds the agent's license flags for restoring when the user does not save their settings
        /// </summary>
        private uint m_agentFlags;

        /// <summary>
        /// Holds the agent's license information reference for restoring when the user does not save their settings
        /// </summary>
        private LicenseData m_license;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AgentLicensingForm class.
        /// </summary>
        public AgentLicensingForm(IAgent agent)
        {
            InitializeComponent();
            LocalizeComponent();

            Text = string.Format(Text, agent.HostName);
            m_fullFormHeight = Height;
            m_agent = agent;
            m_agentFlags = agent.Flags;
            m_license = agent.License;
        }

        #endregion // Constructors

        #region Methods

        /// <summary>
        /// Load settings onto the page
        /// </summary>
        private void AgentLicensingForm_LoadSettings(object sender, EventArgs e)
        {
            bool isActivated = IsActivated(m_license);
            bool isOem = IsOem(m_agentFlags);

            // Default visible
            ActivationIconLabel.Appearance.Image = (isActivated && m_license.HasAssignedJobLicenses)
                ? Resources.Agent_License_Activated_72x72
                : Resources.Agent_License_Free_72x72;

            // Default invisible
            PhoneAndEmailPanel.Visible = isOem;
            ManualActivationLabel.Visible = !isActivated;
            JobLicensesPanel.Visible = isActivated;

            SerialNumberTextBox.Enabled = !isActivated || !m_license.HasAssignedJobLicenses;
            OkButton.Text = isActivated ? Strings.Button_Update : Strings.Button_Activate;
            Height = m_fullFormHeight - ((isActivated) ? ManualActivationLabel.Height : JobLicensesPanel.Height) 
                - ((!isOem) ? PhoneAndEmailPanel.Height : 0);

            // Load the user-facing activation data
            if (m_license != null)
            {
                CustomerNameTextBox.Text = m_license.UserName;
                OrganizationNameTextBox.Text = m_license.OrganizationName;
                PhoneTextBox.Text = m_license.PhoneNumber;
                EmailTextBox.Text = m_license.EmailAddress;
                SerialNumberTextBox.Text = m_license.SerialNumber;
            }

            // Load the license counts if activated
            if (isActivated)
            {
                ShadowStreamReplicationLicenseItem.ComponentLicense = m_license.ShadowStreamJobLicenses;
            }

            // When invalid, warn the user
            if (m_license != null && m_license.IsExpired)
            {
                MessageBox.ShowWarning(this, Strings.AgentLicensingForm_LicenseExpired, 
                    Strings.AgentLicensingForm_LicenseExpired_Title);
            }
        }

        private void UpdateButton_Click(object sender, EventArgs e)
        {
            HandleExceptions(() =>
            {
                if (CustomerNameTextBox.Text.Trim() == string.Empty)
                {
                    CustomerNameTextBox.Focus();
                    throw new ApplicationException(string.Format(Strings.AgentLicensingForm_Error_FieldRequired,
                        CustomerNameLabel.Text.TrimEnd(':')));
                }
                else if (OrganizationNameTextBox.Text.Trim() == string.Empty)
                {
                    OrganizationNameTextBox.Focus();
                    throw new ApplicationException(string.Format(Strings.AgentLicensingForm_Error_FieldRequired,
                        OrganizationNameLabel.Text.TrimEnd(':')));
                }
                else if (SerialNumberTextBox.Text.Trim() == string.Empty)
                {
                    SerialNumberTextBox.Focus();
                    throw new ApplicationException(string.Format(Strings.AgentLicensingForm_Error_FieldRequired, 
                        SerialNumberLabel.Text.TrimEnd(':')));
                }

                using (var loading = new HourglassCursor())
                {
                    Activate activationService = new Activate();
                    IdentityData identity = m_agent.ComputerIdentity;

                    // Determine the handling of license changes being sent to the server and agent
                    bool isFirstTimeActivation = !IsActivated(m_license);
                    int jobsUnassigned = 0;
                    int jobsInUse = 0;
                    int jobsAssignedDelta = isFirstTimeActivation 
                        ? 0 
                        : ShadowStreamReplicationLicenseItem.JobsAssigned 
                            - m_license.ShadowStreamJobLicenses.JobsAssigned;
                    bool isRemovingLicenses = jobsAssignedDelta < 0;

                    // Check ping - if failed and activating or not removing jobs, don't proceed
                    if (!activationService.Ping(SerialNumberTextBox.Text, identity))
                    {
                        // Activating or adding jobs requires the web service
                        if (isFirstTimeActivation || !isRemovingLicenses)
                        {
                            // Throw
                            throw new ApplicationException(Strings.AgentLicensingForm_Error_WebCommunicationFailed);
                        }
                        // Removing jobs, let the user decide whether to proceed without the web service
                        else if (MessageBox.ShowQuestion(this, Strings.AgentLicensingForm_ActivationServiceFailure_Message,
                            Strings.AgentLicensingForm_ActivationServiceFailure_Title) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    // Suspend before contacting activation web service and potentially editing job license counts
                    m_agent.SuspendLicense(jobsUnassigned, jobsAssignedDelta, jobsInUse); 

                    // Get the new license from the web service
                    ActivationWebService.LicenseResult result;
                    if (IsOem(m_agentFlags))
                    {
                        result = activationService.GetOemLicense(SerialNumberTextBox.Text, CustomerNameTextBox.Text,
                            OrganizationNameTextBox.Text, PhoneTextBox.Text, EmailTextBox.Text, 
                            jobsUnassigned, jobsAssignedDelta, jobsInUse, identity, m_agent);
                    }
                    else
                    {
                        result = activationService.GetLicense(SerialNumberTextBox.Text, CustomerNameTextBox.Text,
                            OrganizationNameTextBox.Text, jobsUnassigned, jobsAssignedDelta, jobsInUse, 
                            identity, m_agent);
                    }

                    // Apply it to the backend
                    m_agent.UpdateLicense(result.LicenseXml);

                    // Retrieve the fresh copy
                    m_license = m_agent.License;

                    // Check for failure
                    if (m_license == null)
                    {
                        throw new ApplicationException(Strings.AgentLicensingForm_Error_LicenseNotValid);
                    }

                    // Delivering a copy of the backend license didn't throw any exceptions, so report success
                    if (isFirstTimeActivation && !m_license.IsExpired)
                    {
                        MessageBox.ShowInformation(this, 
                            string.Format(Strings.AgentLicensingForm_Activated_Message, Application.ProductName, 
                            m_agent.HostName), Strings.AgentSettingsForm_Activated_Title);
                    }
                    else if (!isFirstTimeActivation && IsModified)
                    {
                        MessageBox.ShowInformation(this, Strings.AgentSettingsForm_UpdateSucceeded, Text);
                    }

                    // If the activation server provided an optional error/warning message, show it now
                    if (!string.IsNullOrEmpty(result.Message))
                    {
                        MessageBox.ShowInformation(this, result.Message, Strings.AgentSettingsForm_Activated_Title);
                    }

                    // Reload changes
                    AgentLicensingForm_LoadSettings(this, EventArgs.Empty);
                }
            });
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            if (IsModified && MessageBox.ShowQuestion(this, Strings.AgentLicensingForm_DiscardChanges, 
                Strings.AgentLicensingForm_DiscardChanges_Title) == DialogResult.No)
            {
                DialogResult = DialogResult.None; // Don't close window
            }
        }

        /// <summary>
        /// Gets a value indicating whether the license settings have changed
        /// </summary>
        private bool IsModified
        {
            get
            {
                return ShadowStreamReplicationLicenseItem.IsModified;
            }
        }

        /// <summary>
        /// Returns a value indicating whether the license is activated and valid
        /// </summary>
        private bool IsActivated(LicenseData license)
        {
            return (license != null && license.IsExpired == false && license.IsFromPreviousInstall == false);
        }

        private bool IsOem(uint flags)
        {
            return ((flags & 0x10000000u) != 0);
        }

        /// <summary>
        /// Disposes of all resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Infragistics does not dispose of the label's appearance image,
            // so it is disposed here or the image will hang around in memory.
            if (ActivationIconLabel.Appearance.Image != null)
            {
                ((Image)ActivationIconLabel.Appearance.Image).Dispose();
                ActivationIconLabel.Appearance.Image = null;
            }

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // Call the base last
            base.Dispose(disposing);
        }

        private void LocalizeComponent()
        {
            Localizer localizer = new Localizer();

            localizer.Localize(this, "AgentLicensingForm_Title");
            localizer.Localize(CustomerNameLabel, "AgentLicensingForm_Name");
            localizer.Localize(OrganizationNameLabel, "AgentLicensingForm_Organization");
            localizer.Localize(SerialNumberLabel, "AgentLicensingForm_SerialNumber");
            localizer.Localize(ManualActivationLabel, "AgentLicensingForm_ManualActivation");
            localizer.Localize(AssignedToAgentLabel, "AgentLicensingForm_AssignedToAgent");

            localizer.Localize(TypeColumnLabel, "AgentLicensingForm_Column_Type");
            localizer.Localize(AvailableColumnLabel, "AgentLicensingForm_Column_Available");
            localizer.Localize(AssignedColumnLabel, "AgentLicensingForm_Column_Assigned");
            localizer.Localize(InUseColumnLabel, "AgentLicensingForm_Column_InUse");

            localizer.Localize(this.CancelButton_, "Button_Close");
        }

        #endregion // Methods

    }
}
