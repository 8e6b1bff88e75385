/*
 * Data contracts describing a backup image as seen from up to three places (the local volume
 * snapshot, a replicated copy and a remote copy), plus upload progress. ImageInformation combines
 * them, taking each derived value from whichever source is present in a fixed order of preference.
 * It also compares the local or replicated size with the remote size.
 */
using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    [Serializable]
    [DataContract]
    public class RemoteImageInfo
    {
        public RemoteImageInfo(string name, double fileSize, DateTime checkedStamp)
        {
            Name = name;
            FileSize = fileSize;
            CheckedStamp = checkedStamp;
        }

        [DataMember]
        public string Name 
        { 
            get; 
            set; 
        }

        [DataMember]
        public double FileSize 
        { 
            get; 
            set; 
        }

        [DataMember]
        public DateTime CheckedStamp 
        { 
            get; 
            set; 
        }
    }

    [Serializable]
    [DataContract]
    public class UploadInfo
    {
        /// <summary>
        /// CompletedPercent defaults to 0; as a Byte it can range from 0 to 255, and nothing here
        /// caps it at 100.
        /// </summary>
        public UploadInfo(UploadState state, Byte completedPercent = 0)
        {
            State = state;
            CompletedPercent = completedPercent;
        }

        [DataMember]
        public UploadState State 
        { 
            get; 
            set; 
        }

        [DataMember]
        public Byte CompletedPercent 
        { 
            get; 
            set; 
        }
    }

    [Serializable]
    [DataContract]
    public class ReplicatedInfo
    {
        [DataMember]
        public string Name
        { 
            get; 
            set; 
        }

        [DataMember]
        public Guid FileId 
        { 
            get; 
            set; 
        }

        [DataMember]
        public Guid ChainId
        {
            get;
            set;
        }

        [DataMember]
        public double FileSize
        {
            get;
            set;
        }

        [DataMember]
        public DateTime SendStarted
        {
            get;
            set;
        }

        [DataMember]
        public DateTime SendFinished
        { 
            get; 
            set; 
        }
    }

    [Serializable]
    [DataContract]
    public class ImageInformation
    {
        [DataMember]
        public VolumeSnapshot LocalInfo 
        { 
            get; 
            set; 
        }

        [DataMember]
        public ReplicatedInfo ReplicatedInfo
        { 
            get; 
            set; 
        }

        [DataMember]
        public RemoteImageInfo RemoteInfo
        {
            get;
            set;
        }

        [DataMember]
        public UploadInfo UploadInfo 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Prefers the local snapshot's file name, then the replicated name, then the remote name,
        /// and returns an empty string if none is set.
        /// </summary>
        public string Name
        {
            get
            {
                if (LocalInfo != null)
                {
                    return LocalInfo.Filename; 
                }
                else if (null != ReplicatedInfo)
                {
                    return ReplicatedInfo.Name;
                }
                else if (null != RemoteInfo)
                {
                    return RemoteInfo.Name;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Uses a different order than Name: the replicated size first, then the local size
        /// converted from megabytes, then 0; the remote copy is not consulted here.
        /// </summary>
        public double FileSize
        {
            get
            {
                if (null != ReplicatedInfo)
                {
                    return ReplicatedInfo.FileSize;
                }
                else if (null != LocalInfo)
                {
                    // Multiplies by 1024 twice, so a FileSizeMB of 2 gives 2097152.
                    return LocalInfo.FileSizeMB * 1024d * 1024d;
                }
                else
                {
                    return 0;
                }
            }
        }

        public double RemoteFileSize { get { return (null != RemoteInfo ? RemoteInfo.FileSize : 0); } }

        /// <summary>
        /// Any difference counts, including when there is no remote info: a local image of 2 MB
        /// with RemoteInfo null compares 2097152 against 0 and reports true. Both sides are
        /// doubles, so the sizes must match exactly.
        /// </summary>
        public bool IsCorrupted { get { return (FileSize != RemoteFileSize); } }

        /// <summary>
        /// Takes the local snapshot first, then the replicated copy; remote info carries no id, so
        /// a remote-only image gives Guid.Empty. ChainId below uses the same order.
        /// </summary>
        public Guid FileId
        {
            get
            {
                if (LocalInfo != null)
                {
                    return LocalInfo.FileId;
                }
                else if (null != ReplicatedInfo)
                {
                    return ReplicatedInfo.FileId;
                }
                else
                {
                    return Guid.Empty;
                }
            }
        }

        public Guid ChainId
        {
            get
            {
                if (LocalInfo != null)
                {
                    return LocalInfo.ChainId;
                }
                else if (null != ReplicatedInfo)
                {
                    return ReplicatedInfo.ChainId;
                }
                else
                {
                    return Guid.Empty;
                }
            }
        }

        /// <summary>
        /// The hash comes from Name, so it changes if a different source becomes the first one set.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return this.Name.GetHashCode();
        }
    }
}
