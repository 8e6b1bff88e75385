using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.ServiceModel;

namespace SybeVan.ImageManager.Interface
{
    public class Utf8StringMarshaler : ICustomMarshaler
    {
        private static Utf8StringMarshaler marshaler;
        private static Utf8StringMarshaler marshalerNoCleanup;
        public bool CleanupNative { get; private set; }
        public const string NoDeallocateCookie = "nodeallocate";

        public Utf8StringMarshaler(bool cleanupNative = true)
        {
            CleanupNative = cleanupNative;
        }

        public object MarshalNativeToManaged(IntPtr pNativeData)
        {
            return Utf8.ToString(pNativeData);
        }

        public IntPtr MarshalManagedToNative(object managedObj)
        {
            if (managedObj == null)
                return IntPtr.Zero;
            return Utf8.ToNative(managedObj as string);
        }

        public void CleanUpNativeData(IntPtr pNativeData)
        {
            if (CleanupNative && pNativeData != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pNativeData);
                pNativeData = IntPtr.Zero;
            }
        }

        public void CleanUpManagedData(object managedObj)
        {
        }

        public int GetNativeDataSize()
        {
            return -1;
        }

        public static ICustomMarshaler GetInstance(string cookie)
        {
            if (string.IsNullOrEmpty(cookie))
            {
                if (marshaler == null)
                    marshaler = new Utf8StringMarshaler(cleanupNative: true);
                return marshaler;
            }
            else if (cookie.ToLower() == NoDeallocateCookie)
            {
                if (marshalerNoCleanup == null)
                    marshalerNoCleanup = new Utf8StringMarshaler(cleanupNative: false);
                return marshalerNoCleanup;
            }
            else
                throw new ArgumentException(string.Format("Invalid cookie argument: {0}", cookie), "cookie");
        }
    }

    public class Utf8StringArrayMarshaler : ICustomMarshaler
    {
        private static Utf8StringArrayMarshaler marshaler;

        public object MarshalNativeToManaged(IntPtr pNativeData)
        {
            return Utf8.ToStringArray(pNativeData);
        }

        public IntPtr MarshalManagedToNative(object managedObj)
        {
            if (managedObj == null)
                return IntPtr.Zero;
            return Utf8.ToNativeArray(managedObj as string[]);
        }

        public void CleanUpNativeData(IntPtr pNativeData)
        {
            if (pNativeData != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pNativeData);
                pNativeData = IntPtr.Zero;
            }
        }

        public void CleanUpManagedData(object managedObj)
        {
        }

        public int GetNativeDataSize()
        {
            return -1;
        }

        public static ICustomMarshaler GetInstance(string cookie)
        {
            if (marshaler == null)
                marshaler = new Utf8StringArrayMarshaler();
            return marshaler;
        }
    }

    /// <summary>
    /// This is only to solve a bug with JSON serialization of DateTime.MinValue.
    /// </summary>
    public static class Utils
    {
        static Utils()
        {
            MinValueUtc = DateTime.MinValue.ToUniversalTime();
        }

        private static DateTime MinValueUtc;
        public static DateTime fixJsonSerialization(this DateTime value)
        {
            if (value == DateTime.MinValue)
                return MinValueUtc;

            return value;
        }
    }

    [Serializable]
    [DataContract]
    public class VerificationFailure
    {
        public VerificationFailure(IVerificationService service)
        {
            if (service == null)
                throw new ArgumentNullException(GetType().Name + "(service)");
            m_service = service;
        }

        [DataMember]
        public String Reason
        {
            get { return m_reason; }
            set { m_reason = value; }
        }

        [DataMember]
        public DateTime FailureTime
        {
            get { return Utils.fixJsonSerialization(m_failureTime); }
            set { m_failureTime = value; }
        }

        [DataMember]
        public DateTime LastSuccessTime
        {
            get { return Utils.fixJsonSerialization(m_lastSuccessTime); }
            set { m_lastSuccessTime = value; }
        }

        [DataMember]
        public VolumeSnapshot Snapshot
        {
            get { return m_snapshot; }
            set { m_snapshot = value; }
        }

        public void Repair() { m_service.Repair(this); }

        private IVerificationService m_service;
        private String m_reason;
        private DateTime m_failureTime;
        private DateTime m_lastSuccessTime;
        private VolumeSnapshot m_snapshot;
    }

    [Serializable]
    [DataContract]
    public class VerificationStatus : VerificationFailure
    {
        public VerificationStatus(IVerificationService3 service) : base(service) { }

        [DataMember]
        public Boolean Queued { get; set; }

        [DataMember]
        public Boolean BeingProcessed { get; set; }
    }

    [Serializable]
    [DataContract]
    public class VerificationPolicy : IUpdatable
    {
        private IVerificationService m_service;
        private Int32 m_throttleOverride;
        [OptionalField] private AdvancedVerifyLevel m_virtualBootVerifyLevel;
        [OptionalField] private AdvancedVerifyLevel m_chkdskVerifyLevel;

        public static VerificationPolicy ResolveEffectivePolicy(IVerificationService service)
        {
            return service != null && service.Policy != null ? service.Policy : new VerificationPolicy();
        }

        public static VerificationPolicy ResolveEffectivePolicy(
            VerificationPolicy parentFolderPolicy,
            VerificationPolicy childFolderPolicy
        )
        {
            if (parentFolderPolicy == null && childFolderPolicy == null)
                throw new ArgumentNullException(
                    typeof(VerificationPolicy).Name + '.' + MethodInfo.GetCurrentMethod().Name +
                    "(parentFolderPolicy, childFolderPolicy)"
                );
            return childFolderPolicy == null ? parentFolderPolicy : childFolderPolicy;
        }

        public VerificationPolicy()
        {
        }

        public VerificationPolicy(IVerificationService service)
        {
            if (service == null)
                throw new ArgumentNullException(GetType().Name + "(service)");
            m_service = service;
        }

        public VerificationPolicy(IVerificationService service, VerificationPolicy policyToCopy) : this(service)
        {
            VerifyNewImages = policyToCopy.VerifyNewImages;
            ReverifyExistingImages = policyToCopy.ReverifyExistingImages;
            ReverifyInterval = policyToCopy.ReverifyInterval;
            ThrottleOverridePercent = policyToCopy.ThrottleOverridePercent;
            VirtualBootVerifyLevel = policyToCopy.VirtualBootVerifyLevel;
            VirtualBootScreenshotDelayMinutes = policyToCopy.VirtualBootScreenshotDelayMinutes;
            ChkdskVerifyLevel = policyToCopy.ChkdskVerifyLevel;
        }

        [DataMember(IsRequired = true)]
        public Boolean VerifyNewImages
        {
            get { return m_verifyNewImages; }
            set { m_verifyNewImages = value; }
        }

        [DataMember(IsRequired = true)]
        public Boolean ReverifyExistingImages
        {
            get { return m_reverifyExistingImages; }
            set { m_reverifyExistingImages = value; }
        }

        [DataMember(IsRequired = true)]
        public Int32 ReverifyInterval
        {
            get { return m_reverifyInterval; }
            set { m_reverifyInterval = value; }
        }

        /// <summary>
        ///     Higher priority tasks (such as consolidations) may slow down verifications.
        /// </summary>
        [DataMember(IsRequired = true)]
        public Int32 ThrottleOverridePercent
        {
            get { return m_throttleOverride; }
            set { m_throttleOverride = value; }
        }

        public Boolean VirtualBootVerifyLevelIsSupported
        {
            get { return m_service is IVerificationService2; }
        }

        [DataMember(IsRequired = false, Order = 2)]
        public AdvancedVerifyLevel VirtualBootVerifyLevel
        {
            get { return m_virtualBootVerifyLevel; }
            set { m_virtualBootVerifyLevel = value; }
        }

        /// <summary>
        ///     How long to wait after Agent start before performing virtual boot verification (in minutes).
        /// </summary>
        [DataMember(IsRequired = false, Order = 2)]
        public Int32 VirtualBootScreenshotDelayMinutes
        {
            get { return m_virtualBootScreenshotDelayMinutes; }
            set { m_virtualBootScreenshotDelayMinutes = value; }
        }

        /// <summary>
        ///     How often an attempt should be made to perform chkdsk verification, vary from an initial verification
        ///     to no verification. Void if chkdsk is not applicable to the policy folder.
        /// </summary>
        [DataMember(IsRequired = false, Order = 4)]
        public AdvancedVerifyLevel ChkdskVerifyLevel
        {
            get { return m_chkdskVerifyLevel; }
            set { m_chkdskVerifyLevel = value; }
        }

        public static Boolean IsChkdskVerifySupported(IAgent agent)
        {
            return new Version(agent.InterfaceVersion) >= new Version(7, 6);
        }

        public static Boolean IsVirtualBootVerifySupported(IAgent agent)
        {
            return agent is IAgent4;
        }

        public void Save()
        {
            if (m_service == null)
                throw new NotSupportedException(
                    string.Format(
                        "Service is null. {0}() is a client-side-only method.", new System.Diagnostics.StackFrame()
                                                                                       .GetMethod().Name
                    )
                );
            m_service.Update(this);
        }

        private Boolean m_verifyNewImages = true;
        private Boolean m_reverifyExistingImages = true;
        private Int32 m_reverifyInterval = 7;
        [OptionalField] private Int32 m_virtualBootScreenshotDelayMinutes = 5;
    }

    [Serializable]
    [DataContract]
    public class VolumeSnapshot : IDeletable
    {
        public VolumeSnapshot()
        {
        }

        public VolumeSnapshot(IVolumeImagingService service, VolumeSnapshotSet snapshotSet)
        {
            if (service == null)
                throw new ArgumentNullException(GetType().Name + "(service, ...)");
            if (snapshotSet == null)
                throw new ArgumentNullException(GetType().Name + "(..., snapshotSet)");
            m_service = service;
            m_snapshotSet = snapshotSet;
        }

        public VolumeSnapshot(IVolumeImagingService service)
        {
            if (service == null)
                throw new ArgumentNullException(GetType().Name + "(service)");
            m_service = service;
        }

        [DataMember]
        public Guid ChainId
        {
            get { return m_chainGuid; }
            set { m_chainGuid = value; }
        }

        [DataMember]
        public Guid FileId
        {
            get { return m_fileGuid; }
            set { m_fileGuid = value; }
        }

        /// <summary>Could be null.</summary>
        public VolumeSnapshotSet SnapshotSet
        {
            get { return m_snapshotSet; }
            set { }
        }

        /// <summary>Drive letter</summary>
        [DataMember]
        public Char Volume
        {
            get { return m_volume; }
            set { m_volume = Char.ToUpper(value); }
        }

        [DataMember]
        public VolumeType VolumeType
        {
            get { return m_volumeType; }
            set { m_volumeType = value; }
        }

        /// <summary>Megabytes.</summary>
        [DataMember]
        public UInt64 VolumeSizeMB
        {
            get { return m_volumeSizeMB; }
            set { m_volumeSizeMB = value; }
        }

        /// <summary>Megabytes. Just size of snapshot container volume (excluding free space overhead).</summary>
        [DataMember]
        public UInt64 VolumeContainerSizeMB
        {
            get { return m_volumeSizeMB + 390; }
            set { }
        }

        [DataMember]
        public DateTime SnapshotTime
        {
            get { return Utils.fixJsonSerialization(m_snapshotTime); }
            set { m_snapshotTime = value; }
        }

        [DataMember]
        public string Filename
        {
            get { return m_filename; }
            set { m_filename = value; }
        }

        [DataMember]
        public Double FileSizeMB
        {
            get { return m_fileSizeMB; }
            set { m_fileSizeMB = value; }
        }

        /// <summary>Could be null.</summary>
        [DataMember]
        public String Comments
        {
            get { return m_comments; }
            set { m_comments = value; }
        }


        [DataMember]
        public CollapseType CollapseType
        {
            get { return m_collapseType; }
            set { m_collapseType = value; }
        }

        [DataMember]
        public CreationMethod CreationMethod
        {
            get { return m_creationMethod; }
            set { m_creationMethod = value; }
        }

        [DataMember]
        public CreationFlags CreationFlags
        {
            get { return m_creationFlags; }
            set { m_creationFlags = value; }
        }

        [DataMember]
        public Boolean IsEncrypted
        {
            get { return m_encrypted; }
            set { m_encrypted = value; }
        }

        [DataMember]
        public Boolean IsDamaged
        {
            get { return m_damaged; }
            set { m_damaged = value; }
        }

        [DataMember]
        public Boolean IsMounted
        {
            get { return m_mounted; }
            set { m_mounted = value; }
        }

        [DataMember(Order = 2)]
        public DateTime CreateTimeSourceLocal
        {
            get { return Utils.fixJsonSerialization(m_createTimeSourceLocal); }
            set { m_createTimeSourceLocal = value; }
        }

        public Boolean IsBaseImage
        {
            get
            {
                return m_filename != null && m_filename.EndsWith(
                    ".spf", StringComparison.CurrentCultureIgnoreCase
                );
            }
        }

        public Boolean InSameSetAs(VolumeSnapshot snapshot)
        {
            return m_snapshotSet != null &&
                   snapshot.m_snapshotSet != null &&
                   m_snapshotSet.Id == snapshot.m_snapshotSet.Id;
        }

        public void Delete() { m_service.Remove(this); }

        public List<VolumeSnapshot> GetShortestPath()
        {
            if (!(m_service is IVolumeImagingService3))
                throw new ApplicationException("Functionality is not supported by the service");
            return ((IVolumeImagingService3) m_service).GetShortestPath(this);
        }

        public List<VolumeSnapshot> GetRedundantImages()
        {
            if (!(m_service is IVolumeImagingService3))
                throw new ApplicationException("Functionality is not supported by the service");
            return ((IVolumeImagingService3) m_service).GetRedundantImages(this);
        }

        public Boolean IsLatestConnectedImage()
        {
            if (!(m_service is IVolumeImagingService3))
                throw new ApplicationException("Functionality is not supported by the service");
            return ((IVolumeImagingService3) m_service).IsLatestConnectedImage(this);
        }

        private IVolumeImagingService m_service;
        private VolumeSnapshotSet m_snapshotSet;
        private Char m_volume;
        private VolumeType m_volumeType;

        [OptionalField]
        private UInt64 m_volumeSizeMB;

        private DateTime m_snapshotTime;
        private string m_filename;
        private Double m_fileSizeMB;
        private String m_comments;
        private CollapseType m_collapseType;
        private CreationMethod m_creationMethod;
        private CreationFlags m_creationFlags;
        private Boolean m_encrypted;
        private Boolean m_damaged;
        private Boolean m_mounted;
        private DateTime m_createTimeSourceLocal;
        private Guid m_chainGuid = Guid.Empty;

        [OptionalField]
        private Guid m_fileGuid = Guid.Empty;
    }

    [Serializable]
    [DataContract]
    public class VolumeSnapshotSet : IIdentity
    {
        public VolumeSnapshotSet()
        {
        }

        public VolumeSnapshotSet(IVolumeImagingService service)
        {
            if (service == null)
                throw new ArgumentNullException(GetType().Name + "(service)");
            m_service = service;
        }

        [DataMember]
        public Guid Id
        {
            get { return IsSingleVolumeSet ? m_fileGuid : m_snapshotGuid; }
            set { m_snapshotGuid = value; }
        }

        [DataMember]
        public Guid FileId
        {
            get { return m_fileGuid; }
            set { m_fileGuid = value; }
        }

        [DataMember]
        public String ComputerName
        {
            get { return m_computerName; }
            set { m_computerName = value; }
        }

        [DataMember]
        public DateTime SnapshotTime
        {
            get { return Utils.fixJsonSerialization(m_snapshotTime); }
            set { m_snapshotTime = value; }
        }

        [DataMember]
        public String Comments
        {
            get { return m_comments; }
            set { m_comments = value; }
        }

        public Boolean IsSingleVolumeSet
        {
            get { return m_snapshotGuid == Guid.Empty; }
        }

        [DataMember]
        public Boolean IsDamaged
        {
            get { return m_damaged; }
            set { m_damaged = value; }
        }

        [DataMember]
        public List<VolumeSnapshot> Snapshots
        {
            get
            {
                if (m_snapshots == null && m_service != null)
                    m_snapshots = m_service.FindAllSnapshots(this);
                return m_snapshots;
            }
            set { m_snapshots = value; }
        }

        private IVolumeImagingService m_service;
        private Guid m_snapshotGuid;
        private Guid m_fileGuid;
        private String m_computerName;
        private DateTime m_snapshotTime;
        private String m_comments;
        private Boolean m_damaged;
        private List<VolumeSnapshot> m_snapshots;
    }

    /// <summary>
    /// This is a stripped down version of <code>VolumeSnapshotSet</code> in order to improve transfer performance
    /// over the network.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MinimalVolumeSnapshotSet : IIdentity
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Boolean IsSingleVolumeSet { get; set; }

        [DataMember]
        public DateTime SnapshotTime
        {
            get { return Utils.fixJsonSerialization(m_snapshotTime); }
            set { m_snapshotTime = value; }
        }

        [DataMember]
        public List<MinimalVolumeSnapshot> Snapshots { get; set; }

        private Double SizeMB
        {
            get
            {
                double size = 0;
                Snapshots.ForEach(s => size += s.FileSizeMB);
                return size;
            }
        }

        private DateTime m_snapshotTime;
    }

    /// <summary>
    /// This is a stripped down version of <code>VolumeSnapshot</code> in order to improve transfer performance
    /// over the network.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MinimalVolumeSnapshot
    {
        [DataMember]
        public String VolumeName { get; set; }

        [DataMember]
        public Double FileSizeMB { get; set; }
    }

    public enum AWSBucketAccessStyle
    {
        Path,
        Vhost
    }

    public enum AWSSignatureVersion
    {
        V2 = 2,
        V4 = 4
    }

    public enum ActivityState
    {
        Idle,
        Running,
        Disabled,
        Completing,
        Completed,
        Unlicensed,
        Unscheduled,
        Skipped,
        Failed,
        Active,
        Paused
    }

    public enum ActivityType
    {
        Verification,
        Consolidation,
        Retention,
        Replication,
        HeadStart,
        ImageCreation,
        LocationTest
    }

    public enum AdvancedVerifyLevel
    {
        None,
        Daily,
        Weekly,
        Monthly
    }

    [Serializable]
    public enum AgentEventType
    {
        AgentStatusUpdated,
        ManagedFolderAdded,
        ManagedFolderRemoved,
        ManagedFolderDataChanged,
        ManagedFolderStateChanged,
        VerificationChanged,
        ConsolidationChanged,
        ReplicationDataChanged,
        ReplicationStatusUpdated,
        HeadStartDataChanged,
        HeadStartStatusUpdated,
        BackupsChanged
    }

    public enum CollapseType
    {
        None,
        Daily,
        Weekly,
        Monthly,
        Yearly
    }

    [Flags]
    public enum CreationFlags
    {
        None = 0,
        DiffGen = 1,
        DynamicDisk = 2,
        Pruned = 4
    }

    /// <summary>This should be a subset of the SCADISP_VOLSTACK_STATUS enum.</summary>
    public enum CreationMethod
    {
        Unlocked,
        Locked,
        VSnapNoVSS,
        MSVolSnapVSS,
        VSnapVSS,
        Mounter,
        FastIncrementalNoVSS,
        FastIncrementalVSS,
        Collapse
    }

    public enum FolderState
    {
        Active,
        Syncing,
        Offline,
        Failure,
        Warning
    }

    public enum FolderType
    {
        Normal = 0,
        StoreParent,
        StoreChild
    }

    public enum FtpMode
    {
        Passive,
        Active
    }

    public enum FtpProvider
    {
        EDT,
        Chilkat
    }

    public enum FtpSecurity
    {
        None,
        SSL,
        SSH
    }

    public enum HeadStartJobType
    {
        Vmdk,
        Vhd,
        Esx,
        Volume,
        Vhdx
    }

    public enum HeadStartState
    {
        Active,
        Finalizing,
        Finalized,
        Failure,
        Starting,
        Mounted,
        Uninitialized,
        Paused
    }

    public interface IAgent
    {
        String HostName { get; }
        /// <summary>
        /// If not from GetAgent(), will attempt to authenticate. Use <code>ClientAgentFactory.Create()</code> instead of
        /// using `new ClientAgent()` directly.
        /// </summary>
        /// <exception cref="FaultException(SybeVan.ImageManager.Interface.AuthorizationFault)">
        /// If authentication fails. There is a `Password` setter for convenience.
        /// </exception>
        String Password { get; set; }
        Boolean IsPasswordDefault { get; }
        String InterfaceVersion { get; }
        ProductInfo ProductInfo { get; }
        AgentSettings AgentSettings { get; set; }
        NotificationSettings NotificationSettings { get; set; }
        List<ManagedFolder> ManagedFolders { get; }
        IAgentEventQueue Events { get; }
        IFolderServiceLocator Services { get; }
        AgentStatus Status { get; }
        IdentityData ComputerIdentity { get; }
        LicenseData License { get; }
        UInt32 LicenseCode { get; }
        UInt32 Flags { get; }

        String LicenseMessage { get; }

        void SendTestEmail(SmtpSettings smtpSettings, EmailSettings emailSettings);

        Boolean IsFolderManaged(Guid folderId);

        [Obsolete("Use IAGent.GetLogicalDrives() and IAgent.GetDirectories() instead of IAgent.AllFolders")]
        List<IRemoteFolder> AllFolders { get; }

        //=START=MANAGED=FOLDER=========================================================================================
        Guid AddFolder(ManagedFolder folder);
        ManagedFolder FindFolder(Guid folderId);
        void RemoveFolder(Guid folderId);
        void UpdateFolder(ManagedFolder folder);
        //=END=MANAGED=FOLDER===========================================================================================

        //=START=LOCATION===============================================================================================
        List<Location> FindAllLocations(LocationType type);
        Boolean LocationExists(Guid locationId);
        Guid AddLocation(Location location);
        void RemoveLocation(Guid locationId);
        void UpdateLocation(Location location);
        //=END=LOCATION=================================================================================================

        /// <summary>
        /// When called, will make the Agent immediately re-read its license file from the file system. This might
        /// be useful when we have a location where a recovery operation expects to write. Anything could have been
        /// done to restore the license file, which means we HAVE to do what this function does or we will have false
        /// negatives.
        /// </summary>
        void Ping();

        void StartProcessing();

        /// <summary>
        /// This method is obsolete as the method signature changed. The notion of "suspended licenses" has been
        /// deprecated anyway, so we will populate the new method signature as a best-guess with the old interface.
        /// The remote method is an asynchronous blocking call. f your IAgentEventQueue is not in exclusive access
        /// mode aside from other internal Agent calls, do not expect SuspendLicense (the remote method) or this
        /// overloaded client-side version to wait for all active license-required services to stop.
        /// </summary>
        /// <param name="ftpJobs">Set to value greater than 1 to specify exclusive FTP replication jobs.</param>
        /// <param name="sstJobs">NOT SUPPORTED</param>
        void SuspendLicense(Int32 ftpJobs, Int32 sstJobs, Int32 hsrJobs);
        void UpdateLicense(String licenseXml);
    }

    public interface IAgent2 : IAgent
    {
        List<Guid> ManagedFolderIds { get; }
        Location FindLocation(Guid locationId);
        Location FindLocationWithDetails(Guid locationId);
        List<LogicalDrive> GetLogicalDrives();
        List<LogicalDrive> GetLogicalDrives(DriveType type);
        List<String> GetDirectories(String parentDirectory);
    }

    public interface IAgent3 : IAgent2
    {
        void StartProcessing(Guid[] folderIds);
    }

    public interface IAgent4 : IAgent3
    {
        List<ManagedFolderStateData> ManagedFolderStates { get; }
        List<ManagedFolder> FindAllFolders(List<Guid> folderIds);
        List<Activity> FindAllActivities();
        List<Activity> FindAllActivities(Guid folderId);
        List<Activity> FindAllActivities(List<Guid> folderIds);
        List<Activity> FindAllActivities(List<Tuple<Guid, Guid>> folderAndActivityIds);
        List<Activity> FindAllActivities(ActivityType type);
        List<ActivityTask> FindAllRunningTasks();
        Activity FindActivity(Guid folderId, Guid activityId);
    }

    public interface IAgent5 : IAgent4
    {
        List<ManagedFolderIssue> FindAllIssues();
        List<ManagedFolderIssue> FindAllIssues(Guid folderId);
        List<ManagedFolderIssue> FindAllIssues(List<Guid> folderIds);
    }

    public interface IAgent6 : IAgent5
    {
        IAgentStartupConfiguration StartupConfiguration { get; }
    }

    public interface IAgentEventQueue
    {
        AgentEvent NewestEvent { get; }
        AgentEvent OldestEvent { get; }
        Queue<AgentEvent> FindAllAfter(AgentEvent @event);
        Queue<AgentEvent> FindAllAfter(Guid eventId);
        void Add(AgentEventType eventType, Guid folderId);
    }

    public interface IAgentFactory
    {
        /// <summary>
        /// Creates and verifies a session using the supplied password. If the password is null or empty string
        /// (meaning the password is not user defined), it will use the ISDADMIN password (which is a fixed known
        /// value) then attempt again a second time with the user configured password. If either passwords matches
        /// the authentication will pass.
        /// </summary>
        /// <exception cref="FaultException(SybeVan.ImageManager.Interface.AuthorizationFault)">
        /// This exception is thrown if the password is incorrect, i.e., unsuccessful authentication.
        /// </exception>
        /// <exception cref="CommunicationException">
        /// There are SERVERAL types of exceptions that subclass CommunicationException and the caller should
        /// be prepared to handle each exception type. CommunicationExceptions are thrown if there is any
        /// kind of problem with KEEPING the WCF channel OPEN. Have a look at the various exceptions to
        /// find all locations where this could be thrown.
        /// </exception>
        /// <exception cref="Exception">
        /// In conjunction with catching a CommunicationExecption it is recommended to also catch base
        /// Exception as it indicates other more serious problems that might have little to do with the
        /// CommunicationChannel itself.
        /// </exception>
        IAgent Create(String password);
    }

    public interface IAgentStartupConfiguration
    {
        AgentStartupConfiguration Configuration { get; }
    }

    public interface IAsyncOperation<T>
    {
        Boolean IsCompleted { get; }
        T Result { get; }
        String ErrorString { get; }
    }

    public interface IConsolidationService : IFolderService
    {
        ConsolidationPolicy Policy { get; }
        DateTime LastSuccessTime { get; }
        String LastSuccessMessage { get; }
        List<ConsolidationFailure> Failures { get; }

        /// <summary>
        /// Updates policy details related to consolidation of currently managed folder.
        /// </summary>
        /// <param name="policy">
        /// An object containing consolidation policy information relative to the managed folder.
        /// </param>
        void Update(ConsolidationPolicy policy);
    }

    public interface IDeletable
    {
        /// <summary>Remove this item from the system.</summary>
        void Delete();
    }

    public interface IFolderService
    {
        IAgent Agent { get; }
        Guid FolderId { get; }
    }

    public interface IFolderServiceLocator
    {
        /// <summary>
        /// Fetch an instance of the service that implements <code>T</code>. This function searches the folder
        /// services of the folder with a folder Guid of <code>folderId</code> for an implementation of the <code>T</code>
        /// interface. If none is found, <code>InvalidTargetAccessException</code> is thrown.
        /// </summary>
        /// <typeparam name="T">
        /// The service implementation interface to request. Choose from ImageManagerInterfaces.cs.
        /// </typeparam>
        /// <exception cref="InvalidTargetAccessException">
        /// No folder or service by the folder guid `folderId` and service type `T` was found.
        /// </exception>
        /// <param name="folderId">The Guid of the managed folder whose service should be fetched.</param>
        T Find<T>(Guid folderId) where T : IFolderService;
        void RemoveAll(Guid folderId);
    }

    public interface IHeadStartService : IFolderService
    {
        List<HeadStartJob> FindAllJobs();
        Boolean JobExists(Guid jobId);
        Guid AddJob(HeadStartJob job);
        void RemoveJob(Guid jobId);
        void UpdateJob(HeadStartJob job);
        List<HeadStartTarget> FindAllTargets(Guid jobId);
        Boolean TargetExists(Guid jobId, Guid targetId);
        Guid AddTarget(Guid jobId, HeadStartTarget target);
        void RemoveTarget(Guid jobId, Guid targetId);
        void UpdateTarget(Guid jobId, HeadStartTarget target);

        /// <summary>
        /// Explicity puts HeadStart job target in a finalizing state. Finalization is done asynchronously.
        /// </summary>
        /// <param name="snapshot">
        /// Can be null, in which case the last (most recent) snapshot set is finalized.
        /// </param>
        void FinalizeTarget(Guid jobId, Guid targetId, VolumeSnapshot snapshot);
        HeadStartTargetStatus GetStatus(Guid jobId, Guid targetId);
        List<VolumeSnapshotSet> FindAllBaseSnapshotSets();
        List<DateTime> FindAllUnappliedSnapshotSetDays(Guid jobId, Guid targetId);
        List<VolumeSnapshotSet> FindAllUnappliedSnapshotSetsOn(Guid jobId, Guid targetId, DateTime day);
        VolumeSnapshotSet FindLatestUnappliedSnapshotSet(Guid jobId, Guid targetId);
    }

    public interface IHeadStartService2 : IHeadStartService, IFolderService
    {
        List<Guid> FindAllJobIds();
        HeadStartJob FindJob(Guid jobId);
        List<Guid> FindAllTargetIds(Guid jobId);
        HeadStartTarget FindTarget(Guid jobId, Guid targetId);
    }

    public interface IIdentity
    {
        Guid Id { get; }
    }

    public interface IPropertyList
    {
        PropertyList Properties { get; }
    }

    public interface IRemoteFolder
    {
        String Path { get; }
        String Name { get; }
        Boolean IsRoot { get; }
        List<IRemoteFolder> Folders { get; }
    }

    public interface IReplicationService : IFolderService
    {
        List<ReplicationTarget> Targets { get; }
        Boolean Exists(Guid targetId);
        Guid Add(ReplicationTarget target);
        void Remove(Guid targetId);
        void Update(ReplicationTarget target);
        ReplicationTargetStatus GetStatus(Guid targetId);
    }

    public interface IReplicationService2 : IReplicationService, IFolderService
    {
        List<Guid> TargetIds { get; }
        ReplicationTarget Find(Guid targetId);
        List<ReplicationNotification> GetNotifications();
        List<ReplicationNotification> GetNotifications(Guid targetId);
        void DismissNotification(Guid targetId, Guid notificationId);
    }
}
