/*
 * Adds snapshot-level verification: checks one chain, checks a batch of images, and reads status
 * for given snapshots.
 */
using System.Collections.Generic;

namespace SybeVan.ImageManager.Interface
{
    public interface IVerificationService3 : IVerificationService2
    {
        void VerifyChain(VolumeSnapshot snapshot);
        void VerifyImages(List<VolumeSnapshot> snapshots);
        List<VerificationStatus> GetStatus(List<VolumeSnapshot> snapshots);
    }
}
