using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    [Serializable]
    [DataContract]
    public class ConsolidationFailure
    {
        /// <summary>Drive letter</summary>
        [DataMember]
        public Char Volume
        {
            get { return m_volume; }
            set { m_volume = Char.ToUpper(value); }
        }

        [DataMember]
        public DateTime FailureTime
        {
            get { return Utils.fixJsonSerialization(m_failureTime); }
            set { m_failureTime = value; }
        }

        [DataMember]
        public String Filename
        {
            get { return m_filename; }
            set { m_filename = value; }
        }

        [DataMember]
        public String Reason
        {
            get { return m_reason; }
            set { m_reason = value; }
        }

        private Char m_volume;
        private DateTime m_failureTime;
        private String m_filename;
        private String m_reason;
    }
}
