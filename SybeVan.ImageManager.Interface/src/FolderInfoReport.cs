/*
 * Serializable bundle of what is reported for one managed folder: the folder, its status report,
 * its consolidation, retention and verification policies with their failures or issues,
 * activities, base volume snapshot sets and warnings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    [Serializable]
    [DataContract]
    public class FolderInfoReport
    {
        [DataMember]
        public ManagedFolder ManagedFolder;

        [DataMember]
        public ManagedFolderStatusReport StatusReport;

        [DataMember]
        public ConsolidationPolicy ConsolidationPolicy;

        [DataMember]
        public List<ConsolidationFailure> ConsolidationFailures;

        [DataMember]
        public RetentionPolicy RetentionPolicy;

        [DataMember]
        public List<RetentionIssue> RetentionIssues;

        [DataMember]
        public VerificationPolicy VerificationPolicy;

        [DataMember]
        public List<VerificationFailure> VerificationFailures;

        [DataMember]
        public List<Activity> Activities;

        [DataMember]
        public List<VolumeSnapshotSet> BaseVolumeSnapshots;

        /// <summary>
        /// Like every field here, this is left null by the parameterless constructor, so a reader
        /// must check each list for null before iterating it.
        /// </summary>
        [DataMember]
        public List<ManagedFolderIssue> Warnings;

        /// <summary>
        /// An empty, do nothing constructor
        /// This is neccessary when creating empty folders to store into this type
        /// </summary>
        public FolderInfoReport()
        {
        }

    } // FolderInfoReport
} // SybeVan.ImageManager.Interface
