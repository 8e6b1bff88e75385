/*
 * Extends the second replication contract with per-target calls: image info filtered by state and
 * time range, resync, remote refresh, and re-upload of named images.
 */
using System;
using System.Collections.Generic;

namespace SybeVan.ImageManager.Interface
{
    public interface IReplicationService3 : IReplicationService2
    {
        List<ImageInformation> GetImagesInfo(Guid targetId, ReplicationState state, DateTime begin, DateTime end);
        IAsyncOperation<bool> Resync(Guid targetId);
        IAsyncOperation<bool> RefreshRemoteContent(Guid targetId);
        bool ReUpload(Guid targetId, List<string> images);
    }
}
