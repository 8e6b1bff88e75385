/*
 * Notification preferences exchanged with an agent. A parameterless instance is a plain data
 * carrier for serialization, while one built with an IAgent can push itself back through Save.
 * Thresholds and email and SMTP settings sit alongside the on/off flags.
 */
using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    [DataContract]
    [Serializable]
    public class NotificationSettings : IUpdatable
    {
        private IAgent m_agent;

        public NotificationSettings()
        {
        }

        /// <summary>
        /// The agent is optional for deserialization but required here; the exception carries the
        /// type name with "(agent)" as its parameter text.
        /// </summary>
        public NotificationSettings(IAgent agent)
        {
            if (agent == null)
                throw new ArgumentNullException(GetType().Name + "(agent)");

            m_agent = agent;
        }

        /// <summary>
        /// These initializers set the defaults only for objects built in code;
        /// DataContractSerializer runs neither constructors nor field initializers, so members
        /// missing from the data stay false, zero or null.
        /// </summary>
        private bool m_notifyIfFailure = true;
        [DataMember]
        public bool NotifyIfFailure
        {
            get { return m_notifyIfFailure; }
            set { m_notifyIfFailure = value; }
        }

        private bool m_notifyIfInactive = false;
        [DataMember]
        public bool NotifyIfInactive
        {
            get { return m_notifyIfInactive; }
            set { m_notifyIfInactive = value; }
        }

        private int m_inactivityDaysThreshold = 7;
        [DataMember]
        public int InactivityDaysThreshold
        {
            get { return m_inactivityDaysThreshold; }
            set { m_inactivityDaysThreshold = value; }
        }
        
        private bool m_notifyIfLowFreeSpace = false;
        [DataMember]
        public bool NotifyIfLowFreeSpace
        {
            get { return m_notifyIfLowFreeSpace; }
            set { m_notifyIfLowFreeSpace = value; }
        }

        private int m_lowFreeSpacePercentThreshold = 5;
        [DataMember]
        public int LowFreeSpacePercentThreshold
        {
            get { return m_lowFreeSpacePercentThreshold; }
            set { m_lowFreeSpacePercentThreshold = value; }
        }

        private bool m_notifyWithDailySummary = false;
        [DataMember]
        public bool NotifyWithDailySummary
        {
            get { return m_notifyWithDailySummary; }
            set { m_notifyWithDailySummary = value; }
        }

        /// <summary>
        /// Version 5 gives false and version 6 gives true.
        /// </summary>
        public Boolean SupportsWarnings(int majorVersion)
        {
            return majorVersion >= 6;
        }

        /// <summary>
        /// OptionalField lets binary deserialization accept streams written without this field,
        /// which then stays false.
        /// </summary>
        [OptionalField]
        private bool m_notifyWarnings = false;
        [DataMember]
        public bool NotifyWarnings
        {
            get { return m_notifyWarnings; }
            set { m_notifyWarnings = value; }
        }

        private SmtpSettings m_smtpSettings = new SmtpSettings();
        [DataMember]
        public SmtpSettings SmtpSettings
        {
            get { return m_smtpSettings; }
            set { m_smtpSettings = value; }
        }

        private EmailSettings m_emailSettings = new EmailSettings();
        [DataMember]
        public EmailSettings EmailSettings
        {
            get { return m_emailSettings; }
            set { m_emailSettings = value; }
        }

        public void Save()
        {
            // Only an instance that has an agent can save; otherwise this throws
            // NotSupportedException with the calling method's name in the message.
            if (m_agent == null)
                throw new NotSupportedException(
                    string.Format("Agent is null. {0}() is a client-side-only method.", new System.Diagnostics.StackFrame().GetMethod().Name));

            // Saving consists of assigning this object to the agent's NotificationSettings
            // property.
            m_agent.NotificationSettings = this;
        }

        public IAgent Agent
        {
            get { return m_agent; }
            set { m_agent = value; }
        }
    }
}
