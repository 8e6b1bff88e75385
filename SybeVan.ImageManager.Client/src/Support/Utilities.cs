using System;
using System.IO;

namespace SybeVan.ImageManager.Client.Support
{
    public static class Utilities
    {
        /// <summary>
        /// Conditionally combines two paths together taking into account
        /// the OS combining path characters. That is only '/' for Unix, but
        /// '\' for everything else (i.e. Windows)
        /// </summary>
        /// <param name="path1">First part of the path</param>
        /// <param name="path2">Second part of the path</param>
        /// <param name="platformID">Exact type of the platform being used</param>
        /// <returns>Combination of path1 and path2 along with a correct path-delimiting character</returns>
        public static string CombinePath(string path1, string path2,
            PlatformID platformID)
        {
            if (platformID == PlatformID.Unix)
            {
                if (path1.Equals("/"))
                {
                    return path1 + path2;
                }
                else
                {
                    return path1 + "/" + path2;
                }
            }
            else
            {
                return Path.Combine(path1, path2);
            }
        }
    }
}
