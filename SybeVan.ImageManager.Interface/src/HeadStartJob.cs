/*
 * Defines a HeadStart job record and the destination types it can point to.
 * HeadStartDestination.Create picks the destination subclass from the job type: VMDK and VHD jobs
 * get a file destination named after the snapshot, ESX jobs get an ESX destination, and any other
 * type throws. Every destination exposes a Location string that is never null; the ESX variant
 * builds and parses it from a managed-object reference plus an EsxPath. HeadStartJob carries the
 * job's data-contract fields and, when built with an IHeadStartService, saves and deletes itself
 * through that service and loads its targets lazily.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.IO;

namespace SybeVan.ImageManager.Interface
{
    /// <summary>
    /// Container of HeadStart destination data.
    /// </summary>
    [Serializable]
    public class HeadStartDestination
    {
        /// <summary>
        /// Factory method to create a new HeadStart destination.
        /// </summary>
        /// 
        /// <param name="jobType">
        /// Type of HeadStart job.
        /// </param>
        /// 
        /// <param name="snapshotFilename">
        /// Filename to use as default for destination data.
        /// </param>
        /// 
        /// <exception cref="NotSupportedException">
        /// <paramref name="jobType"/> not supported.
        /// </exception>
        /// 
        /// <returns>
        /// A new HeadStart destination to customize.
        /// </returns>
        public static HeadStartDestination
        Create(HeadStartJobType jobType, string snapshotFilename)
        {
            // VMDK and VHD are the only file-based job types, so both share one destination class
            // that derives its file name from the snapshot and the job type.
            if (HeadStartJobType.Vmdk == jobType ||
                HeadStartJobType.Vhd == jobType)
            {
                return new HeadStartFileDestination(
                    snapshotFilename,
                    jobType);
            }
            else if (HeadStartJobType.Esx == jobType)
            {
                // An ESX destination starts empty (no moref, default EsxPath); the caller fills in
                // VmMoRef and VmdkPath afterwards.
                return new HeadStartEsxDestination();
            }

            throw new NotSupportedException(String.Format(
                "Cannot create destination for HeadStartJobType.{0}",
                jobType));
        }

        #region Constructors

        public HeadStartDestination() : this(String.Empty) { }

        public HeadStartDestination(string location)
        {
            // Null is stored as an empty string, so Location and ToString never return null.
            m_location = (location == null) ? String.Empty : location;
        }
        #endregion Constructors

        #region Public Properties

        public virtual string Location
        {
            get { return m_location; }
            set { m_location = (value == null) ? String.Empty : value; }
        }
        #endregion Public Properties

        #region Public Methods

        public override string ToString()
        {
            return this.Location;
        }
        #endregion Public Methods

        #region Data Members

        private string m_location;

        #endregion Data Members
    }

    /// <summary>
    /// Container of HeadStart ESX destination data.
    /// </summary>
    [Serializable]
    public class HeadStartEsxDestination : HeadStartDestination
    {
        #region Constructors

        public HeadStartEsxDestination()
            : this(String.Empty, new EsxPath()) { }

        public HeadStartEsxDestination(
            string vmMoRef,
            EsxPath vmdkPath)
        {
            this.VmMoRef = vmMoRef;
            this.VmdkPath = vmdkPath;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Get or set the location of this HeadStart destination.
        /// HeadStart destination is in the form 
        /// "[moRefString:][]vmdkPath".
        /// </summary>
        /// 
        /// <value>
        /// The location is in the form "[moRefString:][]vmdkPath". 
        /// PathFormatException will be thrown if vmdkPath is not
        /// formatted with datastore and file path.
        /// Ex: [datastore1] myvm.vmdk).
        /// </value>
        /// 
        /// <exception cref="PathFormatException">
        /// Thrown if vmdkPath is not formatted with datastore and file path.
        /// </exception>
        /// 
        /// <returns>
        /// The location of this destination, in the form
        /// "[moRefString:][]vmdkPath".
        /// </returns>
        public override string Location
        {
            get
            {
                if (null == m_vmdkPath)
                {
                    return String.Empty;
                }

                // With moref "vm-12" the result is "vm-12:" followed by the path's FullPath; with
                // an empty moref only FullPath is returned.
                return (String.IsNullOrEmpty(m_vmMoref) ? String.Empty : m_vmMoref + ":") + m_vmdkPath.FullPath;
            }
            set
            {
                // Both parts are reset first, so assigning null or an empty string clears any
                // earlier moref and path.
                m_vmMoref = String.Empty;
                m_vmdkPath = new EsxPath();

                if (String.IsNullOrEmpty(value))
                {
                    return;
                }

                // The greedy ".*" captures everything before the last colon as the moref; for
                // "vm-12:[datastore1] myvm.vmdk" the group is "vm-12" and the remainder
                // "[datastore1] myvm.vmdk" becomes the EsxPath.
                Match m = Regex.Match(value, @"^(.*\s*):");
                if (m.Success && m.Groups.Count == 2)
                {
                    m_vmMoref = m.Groups[1].Value.Trim();
                    m_vmdkPath = new EsxPath(value.Substring(m.Length));
                }
                else
                {
                    // No colon means there is no moref prefix, so the whole value is parsed as the
                    // disk path.
                    m_vmdkPath = new EsxPath(value);
                }
            }
        }

        public string VmMoRef
        {
            get { return m_vmMoref; }
            set { m_vmMoref = (value == null) ? String.Empty : value; }
        }

        public EsxPath VmdkPath
        {
            get { return m_vmdkPath; }
            // A null path is swapped for a default EsxPath so the Location getter always has a
            // path object to read.
            set { m_vmdkPath = (value == null) ? new EsxPath() : value; }
        }
        #endregion Public Properties

        #region Data Members

        private string m_vmMoref;
        private EsxPath m_vmdkPath;
        #endregion Data Members
    }

    /// <summary>
    /// Container of HeadStart file destination data.
    /// </summary>
    [Serializable]
    public class HeadStartFileDestination : HeadStartDestination
    {
        #region Constructors

        public HeadStartFileDestination(string destinationFilename)
            : base(destinationFilename) { }

        /// <summary>
        /// Base is given an empty location, so an empty snapshot name or an ESX job type leaves
        /// Location empty.
        /// </summary>
        public HeadStartFileDestination(string sourceSnapshotFilename, HeadStartJobType jobType)
            : base(String.Empty)
        {
            if (!String.IsNullOrEmpty(sourceSnapshotFilename)
                && jobType != HeadStartJobType.Esx)
            {
                // For snapshot "C:\snaps\disk01.snap" and type Vhd, the directory and extension
                // are dropped and the lower-cased enum name is appended, giving "disk01.vhd".
                Location = String.Concat(
                    Path.GetFileNameWithoutExtension(sourceSnapshotFilename),
                    '.',
                    jobType.ToString().ToLower());
            }
        }
        #endregion Constructors
    }

    /// <summary>
    /// A HeadStart job of a managed folder: keeps virtual disks (its targets) up to date from the folder's images.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(HeadStartFileDestination))]
    [KnownType(typeof(HeadStartEsxDestination))]
    public class HeadStartJob : IUpdatable, IDeletable
    {
        #region Constructors

        /// <summary>
        /// The parameterless constructor leaves the service null; such an instance only carries
        /// data, and Save and Delete throw on it.
        /// </summary>
        public HeadStartJob() { }

        public HeadStartJob(IHeadStartService service)
        {
            if (service == null)
                throw new ArgumentNullException(GetType().Name + "(service)");
            m_service = service;
        }
        #endregion Constructors

        #region Public Properties

        [DataMember]
        public Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        [DataMember]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        [DataMember]
        public string Path
        {
            get { return m_path; }
            set { m_path = value; }
        }

        /// <summary>Could be null.</summary>
        [DataMember]
        public HeadStartDestination Destination
        {
            get { return m_destination; }
            set { m_destination = value; }
        }

        [DataMember]
        public HeadStartJobType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        [DataMember]
        public HeadStartState State
        {
            get { return m_state; }
            set { m_state = value; }
        }

        [DataMember]
        public bool IsEnabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }

        [DataMember]
        public DateTime LastEventTime
        {
            // The stored value is passed through Utils.fixJsonSerialization on every read; the
            // setter stores the value unchanged.
            get { return Utils.fixJsonSerialization(m_lastEventTime); }
            set { m_lastEventTime = value; }
        }

        [DataMember]
        public List<HeadStartTarget> Targets
        {
            get
            {
                // Targets are fetched from the service on first read only when a service is set
                // and the job already has an Id; the result is cached, and a null result causes
                // another fetch on the next read.
                if (m_targets == null && m_service != null && m_id != Guid.Empty)
                    m_targets = m_service.FindAllTargets(m_id);
                return m_targets;
            }
            set { m_targets = value; }
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>Adds this job to the agent, or updates it there once it has an Id.</summary>
        public void Save()
        {
            AssertServiceIsNotNull(new System.Diagnostics.StackFrame().GetMethod().Name);
            // An empty Id marks a job not yet known to the service, so it is added and the Id the
            // service returns is stored; afterwards each Save updates it instead.
            if (m_id == Guid.Empty)
                m_id = m_service.AddJob(this);
            else
                m_service.UpdateJob(this);
        }

        public void Delete()
        {
            AssertServiceIsNotNull(new System.Diagnostics.StackFrame().GetMethod().Name);
            m_service.RemoveJob(m_id);
            // Clearing the Id means a later Save adds the job again rather than updating the
            // removed one.
            m_id = Guid.Empty;
        }
        #endregion Public Methods

        private void AssertServiceIsNotNull(string callingMethodName)
        {
            if (m_service == null)
                throw new NotSupportedException(string.Format("Service is null. {0}() is a client-side-only method.", callingMethodName));
        }

        #region Data Members

        private IHeadStartService m_service;
        private Guid m_id;
        private string m_name = String.Empty;
        private string m_path = String.Empty;
        private HeadStartDestination m_destination;
        private HeadStartJobType m_type;
        private HeadStartState m_state;
        /// <summary>
        /// New jobs start enabled.
        /// </summary>
        private bool m_enabled = true;
        private DateTime m_lastEventTime;
        private List<HeadStartTarget> m_targets;
        #endregion Data Members
    }
}
