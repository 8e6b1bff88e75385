/*
 * Entry point of the process: it hands a single ImageManagerSrvc instance to ServiceBase.Run.
 */
#region Using

using System.ServiceProcess;

#endregion

namespace SybeVan.ImageManager
{
    internal static class Program
    {
        // Entry point of the service process
        private static void Main()
        {
            ServiceBase[] servicesToRun = new ServiceBase[] { new ImageManagerSrvc() };
            ServiceBase.Run(servicesToRun);
        }
    }
}
