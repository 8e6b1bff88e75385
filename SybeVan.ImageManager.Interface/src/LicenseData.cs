using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    [DataContract]
    [Serializable]
    public class LicenseData
    {
        [OptionalField]
        private string m_emailAddress = string.Empty;
        [OptionalField]
        private string m_serialNumber = string.Empty;
        private string m_userName;
        private string m_organizationName;
        private string m_phoneNumber;
        private bool m_trial;
        private bool m_msp;
        private bool m_fromPreviousInstall;
        private DateTime m_expirationDate;

        private ComponentLicense m_networkJobLicenses;
        private ComponentLicense m_ftpJobLicenses;
        private ComponentLicense m_shadowStreamJobLicenses;
        private ComponentLicense m_headStartJobLicenses;

        [DataMember( IsRequired = true)]
        public string UserName
        {
            get { return m_userName; }
            set { m_userName = value; }
        }
        [DataMember(IsRequired = true)]
        public string OrganizationName
        {
            get { return m_organizationName; }
            set { m_organizationName = value; }
        }
        [DataMember]
        public string PhoneNumber
        {
            get { return m_phoneNumber; }
            set { m_phoneNumber = value; }
        }
        [DataMember]
        public string EmailAddress
        {
            get { return m_emailAddress; }
            set { m_emailAddress = value; }
        }
        [DataMember( IsRequired = true )]
        public string SerialNumber
        {
            get { return m_serialNumber; }
            set { m_serialNumber = value; }
        }
        [DataMember]
        public bool IsTrial
        {
            get { return m_trial; }
            set { m_trial = value; }
        }
        [DataMember]
        public bool IsMsp
        {
            get { return m_msp; }
            set { m_msp = value; }
        }
        public bool IsFromPreviousInstall
        {
            get { return m_fromPreviousInstall; }
            set { m_fromPreviousInstall = value; }
        }
        public bool IsExpired
        {
            get
            {
                if( m_networkJobLicenses == null || m_ftpJobLicenses == null || m_shadowStreamJobLicenses == null
                    || m_headStartJobLicenses == null 
                    )
                {
                    return true;
                }
                return false;
            }
        }
        [DataMember]
        public DateTime ExpirationDate
        {
            get { return Utils.fixJsonSerialization(m_expirationDate); }
            set { m_expirationDate = value; }
        }
        public bool HasAssignedJobLicenses
        {
            get
            {
                return m_networkJobLicenses != null && m_ftpJobLicenses != null && m_shadowStreamJobLicenses != null
                       && m_headStartJobLicenses != null
                       && m_networkJobLicenses.JobsAssigned + m_ftpJobLicenses.JobsAssigned +
                       m_shadowStreamJobLicenses.JobsAssigned + m_headStartJobLicenses.JobsAssigned > 0;
            }
        }

        [DataMember]
        public ComponentLicense NetworkJobLicenses
        {
            get { return m_networkJobLicenses; }
            set { m_networkJobLicenses = value; }
        }

        [DataMember]
        public ComponentLicense FtpJobLicenses
        {
            get { return m_ftpJobLicenses; }
            set { m_ftpJobLicenses = value; }
        }

        [DataMember]
        public ComponentLicense ShadowStreamJobLicenses
        {
            get { return m_shadowStreamJobLicenses; }
            set { m_shadowStreamJobLicenses = value; }
        }

        [DataMember]
        public ComponentLicense HeadStartJobLicenses
        {
            get { return m_headStartJobLicenses; }
            set { m_headStartJobLicenses = value; }
        }
    }
    [DataContract]
    [Serializable]
    public class ComponentLicense
    {
        private string m_componentName;
        private int m_jobsPurchased;
        private int m_jobsAvailable;
        private int m_jobsAssigned;
        private int m_jobsInUse;

        public ComponentLicense()
        {
        }
        public ComponentLicense(string name, string value, int jobsInUse)
        {
            m_componentName = name;
            String[] values = value == null ? new String[0] : value.Split(':');
            m_jobsPurchased = values.Length > 0 && values[0] != String.Empty ? Int32.Parse(values[0]) : 0;
            m_jobsAvailable = values.Length > 1 && values[1] != String.Empty ? Int32.Parse(values[1]) : 0;
            m_jobsAssigned  = values.Length > 2 && values[2] != String.Empty ? Int32.Parse(values[2]) : 0;

            m_jobsInUse = jobsInUse;
        }

        [DataMember]
        public string ComponentName
        {
            get { return m_componentName; }
            set { m_componentName = value; }
        }
        [DataMember]
        public int JobsPurchased
        {
            get { return m_jobsPurchased; }
            set { m_jobsPurchased = value; }
        }
        [DataMember]
        public int JobsAvailable
        {
            get { return m_jobsAvailable; }
            set { m_jobsAvailable = value; }
        }
        [DataMember]
        public int JobsAssigned
        {
            get { return m_jobsAssigned; }
            set { m_jobsAssigned = value; }
        }
        [DataMember]
        public int JobsInUse
        {
            get { return m_jobsInUse; }
            set { m_jobsInUse = value; }
        }
    }
    [Serializable]
    public class IdentityData
    {
        private string m_hardwareId;
        private string m_softwareId;
        private string m_machineName;
        private string m_osVersion;

        public string HardwareId
        {
            get { return m_hardwareId; }
            set { m_hardwareId = value; }
        }

        public string SoftwareId
        {
            get { return m_softwareId; }
            set { m_softwareId = value; }
        }

        public string MachineName
        {
            get { return m_machineName; }
            set { m_machineName = value; }
        }

        public string OsVersion
        {
            get { return m_osVersion; }
            set { m_osVersion = value; }
        }
    }
    /// <summary>
    /// Describes the contents of a logical drive.
    /// </summary>
    /// <remarks>
    /// This is different than <see cref="DriveInfo"/> so we can return information about non-local[non-attached to the machine] shares.
    /// </remarks>
    [Serializable]
    public class LogicalDrive
    {
        DriveType m_type;
        String m_format;
        String m_name;
        String m_label;
        Int64 m_sizeMB;
        Int64 m_freeSpaceMB;

        /// <summary>
        /// Gets/Sets the type of drive that this logical drive points to.
        /// </summary>
        public DriveType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// Gets/Sets the name of the logical drive.
        /// </summary>
        public String Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Gets/Sets the format of the logical drive (i.e. NTFS, FAT32)
        /// </summary>
        public String Format
        {
            get { return m_format; }
            set { m_format = value; }
        }

        /// <summary>
        /// Gets/Sets the volume label of the logical drive.
        /// </summary>
        public String Label
        {
            get { return m_label; }
            set { m_label = value; }
        }

        /// <summary>
        /// Gets/Sets the size in megabytes of the logical drive.
        /// </summary>
        public Int64 SizeMB
        {
            get { return m_sizeMB; }
            set { m_sizeMB = value; }
        }

        /// <summary>
        /// Gets/Sets the free space in megabytes of the logical drive.
        /// </summary>
        public Int64 FreeSpaceMB
        {
            get { return m_freeSpaceMB; }
            set { m_freeSpaceMB = value; }
        }
    }
    [DataContract]
    [Serializable]
    public class ManagedFolder : IIdentity, IUpdatable, IDeletable
    {
        [SuppressMessage( "Microsoft.Design", "CA2214:DoNotCallOverridableMethodsInConstructors" )]
        public ManagedFolder()
        {
            
        }
        public ManagedFolder(IAgent agent)
        {
            if( agent == null )
            {
                throw new ArgumentNullException( GetType().Name + "(agent)" );
            }
            m_agent = agent;
        }
        private IAgent m_agent;
        /// <summary>
        /// Gets/Sets the agent that is queried for information about this managed folder/agent.
        /// </summary>
        /// <remarks>
        /// This member is not serializable and defaults to null for all instances.
        /// In order to work with this member you should be creating instances of 
        /// this type using a factory.
        /// </remarks>
        public IAgent Agent
        {
            get { return m_agent;}
            set { m_agent = value;}
        }
        private Guid m_id = Guid.Empty;
        /// <summary>
        /// Gets/Sets the unique id of this managed folder.
        /// </summary>
        [DataMember]
        public Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        private Guid m_cloudId = Guid.Empty;
        [DataMember]
        public Guid CloudId
        {
            get { return m_cloudId; }
            set { m_cloudId = value; }
        }
        private string m_path = String.Empty;
        /// <summary>
        /// Gets/Sets the full path to the managed folder.
        /// </summary>
        [DataMember(IsRequired=true)]
        public String Path
        {
            get { return m_path; }
            set { m_path = value; }
        }

        private string m_description = String.Empty;
        /// <summary>
        /// Gets/Sets the full description of this managed folder.
        /// </summary>
        [DataMember( IsRequired = true )]
        public String Description
        {
            get { return m_description; }
            set { m_description = value; }
        }
        private string m_imagedComputer = String.Empty;
        /// <summary>
        /// Gets/Sets the name of the machine who's backup image files are contained within the managed folder.
        /// </summary>
        [DataMember]
        public String ImagedComputer
        {
            get { return m_imagedComputer; }
            set { m_imagedComputer = value; }
        }
        private double m_volumeCapacity = 0;
        /// <summary>
        /// Gets/Sets the capacity in megabytes of the volume where the data storage location of the managed folder is homed.
        /// </summary>
        [DataMember]
        public double VolumeCapacityMB
        {
            get { return m_volumeCapacity; }
            set { m_volumeCapacity = value; }
        }
        private double m_volumeFreeSpace = 0;
        /// <summary>
        /// Gets/Sets the free space in megabytes of the volume where the data storage location of the managed folder is homed.
        /// </summary>
        [DataMember]
        public double VolumeFreeSpaceMB
        {
            get { return m_volumeFreeSpace; }
            set { m_volumeFreeSpace = value; }
        }
        private double m_folderUsedSpace = 0;
        /// <summary>
        /// Gets/Sets the amount of space that the image backup files consume in this managed folder.
        /// </summary>
        [DataMember]
        public double FolderUsedSpaceMB
        {
            get { return m_folderUsedSpace; }
            set { m_folderUsedSpace = value; }
        }
        private long m_filesInFolder = 0;
        /// <summary>
        /// Gets/Sets the number of files contained within this managed folder.
        /// </summary>
        [DataMember]
        public Int64 ImageFileCount
        {
            get { return m_filesInFolder; }
            set { m_filesInFolder = value; }
        }

        private bool m_requiresAuthentication;
        /// <summary>
        /// Gets/Sets whether or not this managed folder requires authentication to be accessed.
        /// </summary>
        [DataMember]
        public Boolean RequiresAuthentication
        {
            get { return m_requiresAuthentication; }
            set { m_requiresAuthentication = value; }
        }

        private NetworkCredential m_credentials;
        /// <summary>
        /// Gets/Sets the credentials used to access the data storage location for this managed folder.
        /// </summary>
        [DataMember]
        public NetworkCredential Credentials
        {
            get { return m_credentials; }
            set { m_credentials = value; }
        }

        private FolderState m_state;
        [OptionalField]
        private FolderType m_folderType;

        [OptionalField]
        private bool m_autoManageChildFolders = false;

        private UInt16 m_priority = UInt16.MaxValue;
        /// <summary>
        /// Gets/Sets the priority of a managed folder for job processing.
        /// </summary>
        [DataMember]
        public UInt16 Priority
        {
            get { return m_priority; }
            set { m_priority = value; }
        }
        /// <summary>
        /// Gets/Sets the state of a managed folder at the time it is retrieved from the <see cref="IFolderManager"/> interface.
        /// </summary>
        [DataMember]
        public FolderState State
        {
            get { return m_state; }
            set { m_state = value; }
        }
        [OptionalField]
        private string m_imagePassword = String.Empty;
        /// <summary>
        /// Checks if the underlying agent supports ImagePassword.
        /// </summary>
        /// <remarks>
        /// If this is false, using ImagePassword will NullReferenceException.
        /// </remarks>
        public bool ImagePasswordIsSupported
        {
            get
            {
                return m_imagePassword != null;
            }
        }
        /// <summary>
        /// Gets/Sets the encrypted file password for the image files referenced by this managed folder.
        /// </summary>
        /// <remarks>
        /// Set this to a non-null, non-empty string to use it when starting backup jobs.
        /// </remarks>
        [DataMember( IsRequired = false )]
        public string ImagePassword
        {
            get { return m_imagePassword; }
            set { m_imagePassword = value; }
        }
        /// <summary>
        /// Checks if the underlying agent supports FolderType.
        /// </summary>
        /// <remarks>
        /// If this is false, using FolderType will NullReferenceException.
        /// </remarks>
        public bool FolderTypeIsSupported
        {
            get
            {
                return m_agent != null && m_agent is IAgent5;
            }
        }
        /// <summary>
        /// Gets/Sets the type of folder that this is.
        /// </summary>
        [DataMember( IsRequired = false )]
        public FolderType FolderType
        {
            get { return m_folderType; }
            set { m_folderType = value; }
        }
        [OptionalField]
        private Guid m_parentFolderId = Guid.Empty;
        /// <summary>
        /// Gets/Sets the parent folder id of this managed folder.
        /// </summary>
        [DataMember( IsRequired = false )]
        public Guid ParentFolderId
        {
            get { return m_parentFolderId; }
            set { m_parentFolderId = value; }
        }

        /// <summary>
        /// Gets/Sets the "Auto" checkbox in the "Destination Managed Folder Properties" window of the main UI.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool AutoManageChildFolders
        {
            get { return m_autoManageChildFolders; }
            set { m_autoManageChildFolders = value; }
        }

        /// <summary>
        /// This will only return true if you have a locally constructed ManagedFolder(agent) and haven't saved it yet.
        /// </summary>
        public Boolean IsNew
        {
            get { return m_id == Guid.Empty; }
        }

        #region IUpdatable Members
        /// <summary>
        /// This updates/Adds this managed folder record in the parent agent.
        /// </summary>
        /// <exception cref="NotSupportedException">Thrown if the parent agent is null.</exception>
        [SuppressMessage( "Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods" )]
        public void Save()
        {
            AssertAgentIsNotNull( new StackFrame().GetMethod().Name );

            if( m_agent.IsFolderManaged( m_id ) )
            {
                m_agent.UpdateFolder( this );
            }
            else
            {
                //If we are adding a new folder, then update the id
                m_id = m_agent.AddFolder( this );
                m_parentFolderId = m_agent.FindFolder( m_id ).ParentFolderId;
            }
        }
        #endregion

        #region IDeletable Members
        /// <summary>
        /// Removes this managed folder from the parent agent.
        /// </summary>
        /// <exception cref="NotSupportedException">Thrown if the parent agent is null.</exception>
        [SuppressMessage( "Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods" )]
        public void Delete()
        {
            AssertAgentIsNotNull( new StackFrame().GetMethod().Name );
            m_agent.RemoveFolder( m_id );
            m_id = Guid.Empty;
        }
        #endregion


        [OnDeserializing]
        [SuppressMessage( "Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context" )]
        void OnDeserializing( StreamingContext context )
        {
            m_imagePassword = null;
        }

        private void AssertAgentIsNotNull( string callingMethodName )
        {
            if( m_agent == null )
            {
                throw new NotSupportedException( String.Format( "Agent is null. {0}() is a client-side-only method.", callingMethodName ) );
            }
        }

        public T FindService<T>()
            where T : IFolderService
        {
            return Agent.Services.Find<T>(m_id);
        }
    }
}
