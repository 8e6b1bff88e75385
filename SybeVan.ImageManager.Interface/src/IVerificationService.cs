/*
 * Folder service contract for verification: reads the policy, the last success time and the
 * failures, replaces the policy, and repairs one failure.
 */
using System;
using System.Collections.Generic;

namespace SybeVan.ImageManager.Interface
{
    public interface IVerificationService : IFolderService
    {
        VerificationPolicy Policy { get; }
        DateTime LastSuccessTime { get; }
        List<VerificationFailure> Failures { get; }

        void Update(VerificationPolicy policy);
        void Repair(VerificationFailure failure);
    }
}
