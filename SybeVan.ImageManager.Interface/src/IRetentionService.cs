/*
 * Folder service contract that exposes the retention policy and its issues, with Update replacing
 * the policy.
 */
using System.Collections.Generic;

namespace SybeVan.ImageManager.Interface
{
    public interface IRetentionService : IFolderService
    {
        RetentionPolicy Policy { get; }
        List<RetentionIssue> Issues { get; }

        void Update(RetentionPolicy policy);
    }
}
