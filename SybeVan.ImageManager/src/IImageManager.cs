using System;

namespace SybeVan.ImageManager
{
    /// <summary>
    /// A managed folder's policy as the remoting callers see it.
    /// </summary>
    [Serializable]
    public class ImageManagerPolicy
    {
        public Guid policyGuid;
        public string watchPath;
        public TimeSpan dailyCollapseStart;
        public bool deleteFilesPolicy;
        public int keepDays;
        public int keepDaysCollapseDaily;
        public int keepDaysCollapseWeekly;
        public bool keepCollapseFiles;
        public bool collapse;
        public bool verify;
        public int verifyDaysBetween;
    }

    /// <summary>
    /// Remote interface of the service, handed out by IImageManagerFactory.
    /// </summary>
    public interface IImageManager
    {
        ImageManagerPolicy[] GetPolicies();
        void AddPolicy(ImageManagerPolicy policy);
        void EditPolicy(ImageManagerPolicy policy);
        void DeletePolicy(ImageManagerPolicy policy);
        bool TestConnection();
        void GetPolicyFileSpaceUsage(Guid policyGuid,
                                     out ulong numFilesInDir,
                                     out ulong totalSizeOfAllDirFiles,
                                     out ulong totalVolumeFreeSpace,
                                     out ulong totalVolumeSize);
        string GetPolicyLog(Guid policyGuid, DateTime oldestIncludedLogDate);
        string GetGlobalLog(DateTime oldestIncludedLogDate);
        string[] GetSubdirectories(string directory);
    }

    /// <summary>
    /// Published at "IImageManagerFactoryEndPoint"; gives an IImageManager for the right password.
    /// </summary>
    public interface IImageManagerFactory
    {
        IImageManager CreateIImageManager(string password);
        bool TestConnection();
    }
}
