namespace SybeVan.ImageManager.ResetPassword
{
    using System;
    using System.IO;
    using System.Security.Principal;
    using System.ServiceProcess;

    /// <summary>
    /// Class used to reset the ImageManager service password.
    /// </summary>
    internal class Program
    {
        /// <summary>
        /// The application entry point.
        /// </summary>
        /// <param name="arguments">The process's arguments.</param>
        /// <returns>The application exit code.</returns>
        public static int Main(string[] arguments)
        {
            try
            {
                Console.WriteLine();
                Console.WriteLine(" {0} v{1}", AssemblyInfo.ProductName, AssemblyInfo.ProductVersion);
                Console.WriteLine(" {0}", AssemblyInfo.Copyright);

                WindowsPrincipal process = new WindowsPrincipal(WindowsIdentity.GetCurrent());

                if (!process.IsInRole(WindowsBuiltInRole.Administrator)) // We need to run this application as an administrator!
                {
                    Console.WriteLine();
                    Console.Error.WriteLine(" Access Denied. This application requires administrative privileges.");

                    return 740; // ERROR_ELEVATION_REQUIRED
                }

                char drive = Environment.SystemDirectory[0]; // This is dependent on the Operating System installation and the fact that the ImageManager can only be installed on the OS volume
                bool removed = false;
                string[] directories = new[]
                    {
                        drive + @":\Documents and Settings\Default User\Local Settings\Application Data\SybeVan_Technology_C", // 2k3/XP
                        drive + @":\Documents and Settings\LocalService\Local Settings\Application Data\SybeVan_Technology_C", // 2k3/XP
                        drive + @":\Documents and Settings\NetworkService\Local Settings\Application Data\SybeVan_Technology_C", // 2k3/XP
                        drive + @":\Windows\System32\config\systemprofile\AppData\Local\SybeVan_Technology_C", // Win2k8/Vista+
                        drive + @":\Windows\SysWOW64\config\systemprofile\AppData\Local\SybeVan_Technology_C", // Win2k8/Vista+
                    };

                foreach (string path in directories)
                {
                    if (Directory.Exists(path))
                    {
                        Console.WriteLine();
                        Console.WriteLine(" Searching {0}", path);

                        try
                        {
                            foreach (string directory in Directory.GetDirectories(path, "ImageManager.exe_Url_*"))
                            {
                                Directory.Delete(directory, true);
                                Console.WriteLine("    Removed {0}" + Environment.NewLine, directory);

                                removed = true;
                            }
                        }
                        catch (UnauthorizedAccessException e)
                        {
                            Console.WriteLine("    WARNING:  {0}", e.Message);
                        }
                    }
                }

                if (!removed)
                {
                    Console.WriteLine();
                    Console.WriteLine(" WARNING:  Cannot find ImageManager configuration directory.");
                }

                ServiceController[] services = ServiceController.GetServices();
                ServiceController service = Array.Find(services, s => s.ServiceName.Equals("ShadowProtect ImageManager", StringComparison.OrdinalIgnoreCase) || s.ServiceName.Equals("ShadowControl ImageManager", StringComparison.OrdinalIgnoreCase) || s.ServiceName.Equals("SybeVan ImageManager", StringComparison.OrdinalIgnoreCase));

                // Does the service exist?
                if (service == null)
                {
                    throw new InvalidOperationException("Cannot find ImageManager service.");
                }

                Console.WriteLine();
                Console.Write(" Restarting ImageManager service... ");

                using (service)
                {
                    if (service.Status == ServiceControllerStatus.Running) // The service is running, stop it before restarting!
                    {
                        service.Stop();
                        service.WaitForStatus(ServiceControllerStatus.Stopped);
                    }

                    service.Start();
                    service.WaitForStatus(ServiceControllerStatus.Running);
                }

                Console.WriteLine("Done.");

                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine();
                Console.WriteLine(" ERROR:  " + e.Message);

                return 1;
            }
        }
    }
}
