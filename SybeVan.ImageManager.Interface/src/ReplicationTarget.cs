using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    /// <summary>
    ///  Object representing a replication target rule for a TMG.  Rules describe where to
    ///  replicate images from one location to another, plus contain status about its replication.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ReplicationTarget : IIdentity, IUpdatable, IDeletable, IPropertyList
    {
        /// <summary>
        /// The service connected to a remote Agent that will receive methods
        /// called from this object.
        /// </summary>
        /// <remarks>
        /// We do not pass the service reference across the network to the Agent we are
        /// managing (and we should not).
        /// </remarks>
        private IReplicationService m_service;

        /// <summary>Guid uniquely identifying the target server on boot. </summary>
        private Guid m_id;

        /// <summary>Name of the target server. </summary>
        private string m_name = String.Empty;

        /// <summary>Location of the target server. </summary>
        private Location m_destination;

        /// <summary>Optional subdirectory on the destination to copy the images. </summary>
        private string m_destinationDirectory = String.Empty;

        /// <summary>Filename of the last file replicated to this target. </summary>
        [OptionalField]
        private string m_lastFileTransferred = String.Empty;

        /// <summary>Time of last successful event. </summary>
        private DateTime m_lastEventTime = DateTime.Now;

        /// <summary>The status of this replication target.</summary>
        private ReplicationTargetStatus m_status = new ReplicationTargetStatus();

        /// <summary>True if the current or most recent replication job was successful. </summary>
        private bool m_successful = true;

        /// <summary>True if this replication target is enabled. </summary>
        private bool m_enabled = true;

        /// <summary>Policy for this replication target.</summary>
        private ReplicationTargetPolicy m_policy = new ReplicationTargetPolicy();

        /// <summary>
        /// The optional properties
        /// </summary>
        [OptionalField]
        private PropertyList m_properties = new PropertyList();

        //----------------------------------------------------------------------

        /// <summary>
        /// Empty constructor for deserialization
        /// </summary>
        public ReplicationTarget()
        { }

        /// <summary>Construct an empty rule with a reference to the target service to call. </summary>
        public ReplicationTarget(IReplicationService service)
        {
            if (service == null) throw new ArgumentNullException("ReplicationTarget(service)");

            m_service = service;
        }

        /// <summary>A stream of an older version carries no property list: start an empty one.</summary>
        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            if (m_properties == null)
                m_properties = new PropertyList();
        }

        /// <summary>
        /// Returns the ID of the target server.
        /// </summary>
        [DataMember]
        public Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// Returns the ID of the managed folder associated with this target. Target is
        /// only valid on a single agent. See PairStatus.ManagedFolderId for the corresponding
        /// value in the other agent.
        /// </summary>
        public Guid FolderId
        {
            get
            {
                if (m_service == null)
                    return Guid.Empty;
                return m_service.FolderId;
            } // get
        } // FolderId

        /// <summary>
        /// Returns the name of the target server.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// The target server on which to recover.
        /// </summary>
        [DataMember(IsRequired = true)]
        public Location Destination
        {
            get { return m_destination; }
            set { m_destination = value; }
        } // Destination

        /// <summary>
        /// Optional subdirectory on the destination to directory into copy the images.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string DestinationDirectory
        {
            get
            {
                return m_destinationDirectory;
            } // get Destination
            set { m_destinationDirectory = value; }
        } // end get Destination

        /// <summary>
        /// The full path to where replicated images are stored at the destination.
        /// </summary>
        /// <remarks>
        /// This property is not serialized, it is calculated each time this class is
        /// instantiated on a receiving client from its destination location and subdirectory.
        /// </remarks>
        public string FullPath
        {
            get
            {
                if (m_destination == null) return String.Empty;

                if (String.IsNullOrEmpty(m_destination.Path)) return m_destination.Name;

                if (String.IsNullOrEmpty(m_destinationDirectory))
                    return m_destination.Path;

                // Find whether we are using a forward or backslash on this Location.
                Char cSlash = m_destination.Path.Contains(Path.DirectorySeparatorChar.ToString())
                                  ? Path.DirectorySeparatorChar
                                  : Path.AltDirectorySeparatorChar;

                string basePath = m_destination.Path.TrimEnd(cSlash);
                string subPath = m_destinationDirectory.Trim(cSlash);

                return basePath + cSlash + subPath;
            } // get
        } //FullPath

        /// <summary>
        /// Filename of the last file replicated to this target.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string LastFileReplicated
        {
            get { return m_lastFileTransferred; }
            set { m_lastFileTransferred = value; }
        }

        /// <summary>
        /// Last completed file transfer
        /// </summary>
        [DataMember]
        public DateTime LastEventTime
        {
            get { return Utils.fixJsonSerialization(m_lastEventTime); }
            set { m_lastEventTime = value; }
        }

        /// <summary>
        /// Status of the target server.
        /// </summary>
        [DataMember]
        public ReplicationTargetStatus Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        /// <summary>
        /// Notifications describing the state of the target.
        /// </summary>
        public List<ReplicationNotification> Notifications
        {
            get
            {
                AssertServiceIsNotNull(new System.Diagnostics.StackFrame().GetMethod().Name);
                if (!(m_service is IReplicationService2))
                    return new List<ReplicationNotification>();

                return ((IReplicationService2)m_service).GetNotifications(this.m_id);
            }
        }

        /// <summary>
        /// True of this target is complete and has not been saved on the Agent.
        /// </summary>
        public bool IsNew { get { return (m_id == Guid.Empty); } }

        /// <summary>
        /// True if the current or most recent replication job was successful.
        /// </summary>
        [DataMember]
        public bool IsSuccessful
        {
            get { return m_successful; }
            set { m_successful = value; }
        } // IsSuccessful

        /// <summary>
        /// True if this replication target is enabled.
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool IsEnabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        } // IsEnabled

        /// <summary>
        /// Replication target policies.
        /// </summary>
        [DataMember(IsRequired = true)]
        public ReplicationTargetPolicy Policy
        {
            get { return m_policy; }
            set { m_policy = value; }
        } // Policy

        /// <summary>
        /// Allows access to all of the additional properties.
        /// </summary>
        [DataMember]
        public PropertyList Properties
        {
            get { return m_properties; } // get
            set { m_properties = value; } // set
        }

        /// <summary>
        /// Access an additional property for the object.
        /// </summary>
        /// <param name="propertyName">The name of the additional property.</param>
        /// <returns>Value associated with key.</returns>
        public object this[string propertyName]
        {
            get { return m_properties[propertyName]; } // get
            set { m_properties[propertyName] = value; } // set
        } // ReplicationTarget

        /// <summary>
        /// The number of additional properties
        /// </summary>
        public int PropertyCount
        {
            get { return m_properties.Count; }
        } // PropertyCount

        /// <summary>
        /// Check to see if the key identifies an additional property.
        /// </summary>
        /// <param name="propertyName">The name of the additional property.</param>
        /// <returns>True if the property exists, else false.</returns>
        public bool PropertyExists(string propertyName)
        {
            return m_properties.Contains(propertyName);
        } // PropertyExists

        /// <summary>
        /// Find a property and return its value, if the property is of type T. Return
        /// the default value if it is not found or is the wrong type.
        /// </summary>
        /// <typeparam name="T">Type of the property being requested.</typeparam>
        /// <param name="propertyName">Name of the property</param>
        /// <param name="defaultValue">Default value to return if not found</param>
        /// <returns>The value of the property.</returns>
        public T FindProperty<T>(string propertyName, T defaultValue)
        {
            return m_properties.Find<T>(propertyName, defaultValue);
        } // FindProperty

        //----------------------------------------------------------------------

        /// <summary>Obtains a fresh copy of the status of this replication target. </summary>
        public void RefreshStatus()
        {
            AssertServiceIsNotNull(new System.Diagnostics.StackFrame().GetMethod().Name);

            m_status = m_service.GetStatus(m_id);
        } // RefreshStatus

        /// <summary>
        /// Interface IUpdatable method that will create a new replication target or will update an
        /// existing one based on whether it is already registered with the Agent.
        /// </summary>
        public void Save()
        {
            AssertServiceIsNotNull(new System.Diagnostics.StackFrame().GetMethod().Name);
            if (m_destination == null)
                throw new NullReferenceException("ReplicationTarget.Destination cannot be null.");

            if (IsNew)
                m_id = m_service.Add(this);
            else
                m_service.Update(this);
        }

        /// <summary>Remove this replication target from the replication agent. </summary>
        public void Delete()
        {
            AssertServiceIsNotNull(new System.Diagnostics.StackFrame().GetMethod().Name);

            m_service.Remove(m_id);
            m_id = Guid.Empty;
        } // Delete

        /// <summary>
        /// Guards against client-side-only methods being called on a server-side context.
        /// </summary>
        /// <param name="callingMethodName"></param>
        private void AssertServiceIsNotNull(string callingMethodName)
        {
            if (m_service == null)
                throw new NotSupportedException(string.Format("Service is null. {0}() is a client-side-only method.", callingMethodName));
        }

        /// <summary>
        /// Set the reference to the service to use for calls on this object to go
        /// to a remote agent.
        /// </summary>
        public IReplicationService Service
        {
            get { return m_service; }
            set { m_service = value; }
        }

    } // ReplicationTarget
}
