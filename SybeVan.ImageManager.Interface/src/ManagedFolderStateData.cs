/*
 * Data contract reporting one managed folder's state and image count, filled in one step by the
 * constructor and exchanged through the data-contract and binary serializers its attributes name.
 */
using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    [DataContract]
    [Serializable]
    public class ManagedFolderStateData
    {
        public ManagedFolderStateData(Guid folderId, FolderState folderState, int imageCount)
        {
            FolderId = folderId;
            FolderState = folderState;
            ImageCount = imageCount;
        }            

        [DataMember]
        public Guid FolderId { get; set; }

        [DataMember]
        public FolderState FolderState { get; set; }

        [DataMember]
        public int ImageCount { get; set; }
    }
}
