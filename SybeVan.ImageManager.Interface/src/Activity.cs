using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    /// <summary>
    /// A unit of work (verification, consolidation, replication, HeadStart...) an agent runs for a managed folder.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(ReplicationActivity))]
    [KnownType(typeof(HeadStartActivity))]
    public class Activity
    {
        private Guid m_id;
        private ActivityType m_activityType;
        private ActivityState m_state;
        private Boolean m_failing;
        private String m_name = String.Empty;

        [DataMember]
        public Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        [DataMember]
        public ActivityType ActivityType
        {
            get { return m_activityType; }
            set { m_activityType = value; }
        }

        [DataMember]
        public ActivityState State
        {
            get { return m_state; }
            set { m_state = value; }
        }

        [DataMember]
        public Boolean IsFailing
        {
            get { return m_failing; }
            set { m_failing = value; }
        }

        [DataMember]
        public String Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
    }

    /// <summary>Replication of a managed folder to a target location.</summary>
    [Serializable]
    [DataContract]
    public class ReplicationActivity : Activity
    {
        private LocationType m_locationType;

        [DataMember]
        public LocationType LocationType
        {
            get { return m_locationType; }
            set { m_locationType = value; }
        }
    }

    /// <summary>A HeadStart job of a managed folder.</summary>
    [Serializable]
    [DataContract]
    public class HeadStartActivity : Activity
    {
        private HeadStartJobType m_jobType;

        [DataMember]
        public HeadStartJobType JobType
        {
            get { return m_jobType; }
            set { m_jobType = value; }
        }
    }
}
