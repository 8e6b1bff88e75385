using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    [Serializable]
    [DataContract]
    public class HSRJobStatusReport
    {
        [DataMember]
        public DateTime CreationTime;

        /// <summary> The name of the HSR target." </summary>
        [DataMember]
        public String Name;

        /// <summary> The unique ID of the HSR target." </summary>
        [DataMember]
        public Guid Id;

        /// <summary> The state of the HSR target. "State": <string> </summary>
        [DataMember]
        public HeadStartState State;

        /// <summary>String version of a state for DataContractJsonSerializer. </summary>
        [DataMember]
        public string Status;

        /// <summary> This is a report for the managed folder's HSR target jobs. </summary>
        [DataMember]
        public List<HSRTargetStatusReport> HSRTargetReports;

        public HSRJobStatusReport()
        {
            CreationTime = DateTime.Now;
        }
    } // HSRJobStatusReport
} // SybeVan.ImageManager.Interface
