// Stands in for the agent's factory and the agent itself (IAgentFactory, IAgent..IAgent5, IFolderServiceLocator):
// state kept for the run; members nothing in the client calls throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.AgentStandIn
{
    /// <summary>Hands out the agent to a caller that sends the MD5-Base64 hash of the configured password.</summary>
    public class AgentFactory : MarshalByRefObject, IAgentFactory
    {
        readonly string m_passwordHash;
        readonly Agent m_agent = new Agent();

        public AgentFactory(string password)
        {
            m_passwordHash = new PasswordHash().ComputeAsBase64(password);
        }

        public IAgent Create(string password)
        {
            if (password != m_passwordHash)
                throw new UnauthorizedAccessException("The password is incorrect.");
            return m_agent;
        }

        public override object InitializeLifetimeService() { return null; }
    }

    public class Agent : MarshalByRefObject, IAgent5, IFolderServiceLocator
    {
        readonly object m_lock = new object();
        readonly Dictionary<Guid, FolderServices> m_folders = new Dictionary<Guid, FolderServices>();
        readonly List<Location> m_locations = new List<Location>();
        AgentSettings m_agentSettings = new AgentSettings { AgentRetentionPolicy = new RetentionPolicy() };
        NotificationSettings m_notificationSettings;

        public Agent()
        {
            m_notificationSettings = new NotificationSettings(this);
        }

        public override object InitializeLifetimeService() { return null; }

        public string HostName { get { return Dns.GetHostName(); } }
        public string Password { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public bool IsPasswordDefault { get { throw new NotSupportedException(); } }
        public string InterfaceVersion { get { throw new NotSupportedException(); } }
        public ProductInfo ProductInfo { get { throw new NotSupportedException(); } }
        public IAgentEventQueue Events { get { throw new NotSupportedException(); } }
        public AgentStatus Status { get { throw new NotSupportedException(); } }
        public uint LicenseCode { get { throw new NotSupportedException(); } }
        public string LicenseMessage { get { throw new NotSupportedException(); } }
        public List<IRemoteFolder> AllFolders { get { throw new NotSupportedException(); } }
        public void SendTestEmail(SmtpSettings smtpSettings, EmailSettings emailSettings) { throw new NotSupportedException(); }
        public void Ping() { throw new NotSupportedException(); }

        public AgentSettings AgentSettings
        {
            get { lock (m_lock) return m_agentSettings; }
            set { lock (m_lock) m_agentSettings = value; }
        }

        public NotificationSettings NotificationSettings
        {
            get { lock (m_lock) { m_notificationSettings.Agent = this; return m_notificationSettings; } }
            set { lock (m_lock) m_notificationSettings = value; }
        }

        public IFolderServiceLocator Services { get { return this; } }

        #region Licence: this agent has none and takes none it cannot verify
        public uint Flags { get { return 0; } }

        /// <summary>Null: no licence has been applied.</summary>
        public LicenseData License { get { return null; } }

        public IdentityData ComputerIdentity
        {
            get { return new IdentityData { MachineName = Environment.MachineName, OsVersion = Environment.OSVersion.ToString() }; }
        }

        /// <summary>Nothing is licensed, so nothing is suspended.</summary>
        public void SuspendLicense(int ftpJobs, int sstJobs, int hsrJobs) { }

        public void UpdateLicense(string licenseXml)
        {
            if (!string.IsNullOrEmpty(licenseXml))
                throw new InvalidOperationException("The licence cannot be verified by this agent; it stays unlicensed.");
        }
        #endregion

        #region Managed folders
        public List<ManagedFolder> ManagedFolders
        {
            get { lock (m_lock) return m_folders.Values.Select(f => f.Refresh()).ToList(); }
        }

        public List<Guid> ManagedFolderIds { get { throw new NotSupportedException(); } }
        public List<ManagedFolder> FindAllFolders(List<Guid> folderIds) { throw new NotSupportedException(); }
        public List<ManagedFolderStateData> ManagedFolderStates { get { throw new NotSupportedException(); } }

        public bool IsFolderManaged(Guid folderId)
        {
            lock (m_lock) return m_folders.ContainsKey(folderId);
        }

        public Guid AddFolder(ManagedFolder folder)
        {
            string path = Path.GetFullPath(folder.Path);
            if (!Directory.Exists(path))
                throw new DirectoryNotFoundException("The folder does not exist: " + folder.Path);
            lock (m_lock)
            {
                if (m_folders.Values.Any(f => string.Equals(Path.GetFullPath(f.Folder.Path), path, StringComparison.OrdinalIgnoreCase)))
                    throw new ArgumentException("The folder is already managed: " + folder.Path);
                folder.Id = Guid.NewGuid();
                m_folders.Add(folder.Id, new FolderServices(this, folder));
                return folder.Id;
            }
        }

        public ManagedFolder FindFolder(Guid folderId)
        {
            lock (m_lock)
            {
                FolderServices services;
                return m_folders.TryGetValue(folderId, out services) ? services.Refresh() : null;
            }
        }

        public void RemoveFolder(Guid folderId)
        {
            lock (m_lock) m_folders.Remove(folderId);
        }

        public void UpdateFolder(ManagedFolder folder)
        {
            lock (m_lock) FindServices(folder.Id).Folder = folder;
        }

        /// <summary>Rescans the folders' image files and brings their state up to date.</summary>
        public void StartProcessing()
        {
            lock (m_lock)
                foreach (FolderServices services in m_folders.Values)
                    services.Refresh();
        }

        public void StartProcessing(Guid[] folderIds) { throw new NotSupportedException(); }
        public List<ManagedFolderIssue> FindAllIssues() { throw new NotSupportedException(); }
        public List<ManagedFolderIssue> FindAllIssues(List<Guid> folderIds) { throw new NotSupportedException(); }

        /// <summary>A folder whose volume is almost full, or with no backup for longer than the inactivity threshold.</summary>
        public List<ManagedFolderIssue> FindAllIssues(Guid folderId)
        {
            List<ManagedFolderIssue> issues = new List<ManagedFolderIssue>();
            ManagedFolder folder = FindFolder(folderId);
            if (folder == null)
                return issues;
            NotificationSettings settings = NotificationSettings;
            if (folder.VolumeCapacityMB > 0 && folder.VolumeFreeSpaceMB * 100 / folder.VolumeCapacityMB < settings.LowFreeSpacePercentThreshold)
                issues.Add(new ManagedFolderIssue(folderId, ManagedFolderIssue.Warning.VolumeAlmostFull,
                    string.Format("Less than {0}% of the volume is free.", settings.LowFreeSpacePercentThreshold)));
            DateTime latest = FindServices(folderId).LatestBackupTime;
            if (latest > DateTime.MinValue && latest < DateTime.Now.AddDays(-settings.InactivityDaysThreshold))
                issues.Add(new ManagedFolderIssue(folderId, ManagedFolderIssue.Warning.Inactivity,
                    string.Format("No backup for more than {0} days.", settings.InactivityDaysThreshold)));
            return issues;
        }

        public List<Activity> FindAllActivities() { throw new NotSupportedException(); }
        public List<Activity> FindAllActivities(Guid folderId) { throw new NotSupportedException(); }
        public List<Activity> FindAllActivities(List<Guid> folderIds) { throw new NotSupportedException(); }
        public Activity FindActivity(Guid folderId, Guid activityId) { throw new NotSupportedException(); }
        public List<Activity> FindAllActivities(List<Tuple<Guid, Guid>> folderAndActivityIds) { throw new NotSupportedException(); }
        public List<Activity> FindAllActivities(ActivityType type) { throw new NotSupportedException(); }
        public List<ActivityTask> FindAllRunningTasks() { throw new NotSupportedException(); }
        #endregion

        #region Folder services
        public T Find<T>(Guid folderId) where T : IFolderService
        {
            return (T)(object)FindServices(folderId);
        }

        public void RemoveAll(Guid folderId) { throw new NotSupportedException(); }

        FolderServices FindServices(Guid folderId)
        {
            lock (m_lock)
            {
                FolderServices services;
                if (!m_folders.TryGetValue(folderId, out services))
                    throw new ArgumentException("The folder is not managed: " + folderId);
                return services;
            }
        }
        #endregion

        #region Locations
        public List<Location> FindAllLocations(LocationType type)
        {
            lock (m_lock) return m_locations.Where(l => l.Type == type).ToList();
        }

        public Location FindLocation(Guid locationId) { throw new NotSupportedException(); }
        public Location FindLocationWithDetails(Guid locationId) { throw new NotSupportedException(); }

        public bool LocationExists(Guid locationId)
        {
            lock (m_lock) return m_locations.Exists(l => l.Id == locationId);
        }

        public Guid AddLocation(Location location)
        {
            lock (m_lock)
            {
                location.Id = Guid.NewGuid();
                m_locations.Add(location);
                return location.Id;
            }
        }

        public void RemoveLocation(Guid locationId)
        {
            lock (m_lock) m_locations.RemoveAll(l => l.Id == locationId);
        }

        public void UpdateLocation(Location location)
        {
            lock (m_lock)
            {
                int index = m_locations.FindIndex(l => l.Id == location.Id);
                if (index < 0)
                    throw new ArgumentException("No such location: " + location.Id);
                m_locations[index] = location;
            }
        }
        #endregion

        #region This machine's drives and directories
        public List<LogicalDrive> GetLogicalDrives()
        {
            List<LogicalDrive> drives = new List<LogicalDrive>();
            foreach (DriveInfo info in DriveInfo.GetDrives())
            {
                LogicalDrive drive = new LogicalDrive { Name = info.Name, Type = info.DriveType };
                if (info.IsReady)
                {
                    drive.Format = info.DriveFormat;
                    drive.Label = info.VolumeLabel;
                    drive.SizeMB = info.TotalSize / (1024 * 1024);
                    drive.FreeSpaceMB = info.AvailableFreeSpace / (1024 * 1024);
                }
                drives.Add(drive);
            }
            return drives;
        }

        public List<LogicalDrive> GetLogicalDrives(DriveType type) { throw new NotSupportedException(); }

        public List<string> GetDirectories(string parentDirectory)
        {
            return Directory.GetDirectories(parentDirectory).ToList();
        }
        #endregion
    }
}
