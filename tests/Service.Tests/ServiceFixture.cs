using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SybeVan.ImageManager.Service.Tests
{
    /// <summary>
    /// Runs the service inside the test process as mono-service would (its ImageManagerSrvc and ThreadProc), with the
    /// registry and the ODBC driver list in a temporary folder, and connects to its remoting endpoint
    /// (port and password from this project's App.config).
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "imagemanager-tests-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        public readonly string Password = ConfigurationManager.AppSettings["Image Manager Password"];
        public readonly string Port = ConfigurationManager.AppSettings["Image Manager TCP Port"];
        public readonly ImageManagerSrvc Service;
        public readonly IImageManagerFactory Factory;
        public readonly IImageManager Manager;

        public ServiceFixture()
        {
            // what the start script lays down: registry folder with the Parameters key, the Access driver registered
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            Environment.SetEnvironmentVariable("ODBCSYSINI", Path.Combine(Root, "odbc"));
            Directory.CreateDirectory(Path.Combine(Root, "odbc"));
            File.WriteAllText(Path.Combine(Root, "odbc", "odbcinst.ini"), "");
            Run(Path.Combine(RepoDir, "stubs", "AccessOdbc", "register"), "");
            // a scheduled consolidation comes 1 second after a policy's daily start (CollapseDelay, default 30)
            using (RegistryKey parameters = Registry.LocalMachine.CreateSubKey(ImageManagerSrvc.ParametersKey))
                parameters.SetValue("CollapseDelay", 1);

            // another test run holding the port would answer in our place: wait for it to finish
            Assert.True(WaitFor(() => PortIsFree(int.Parse(Port)), 300), "port " + Port + " stays in use");
            Service = new ImageManagerSrvc();
            Service.imageManagerState.ThreadProc();
            Factory = (IImageManagerFactory)Activator.GetObject(typeof(IImageManagerFactory), EndPoint(Port));
            Manager = Factory.CreateIImageManager(Password);
        }

        public static string EndPoint(string port)
        {
            return "tcp://localhost:" + port + "/IImageManagerFactoryEndPoint";
        }

        public static string BinDir
        {
            get { return Path.GetDirectoryName(new Uri(typeof(ServiceFixture).Assembly.CodeBase).LocalPath); }
        }

        public static string RepoDir
        {
            get
            {
                string dir = BinDir;
                while (!File.Exists(Path.Combine(dir, "ImageManager.sln")))
                    dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        public string NewFolder()
        {
            string dir = Path.Combine(Root, Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public ImageManagerPolicy AddPolicy(string folder)
        {
            ImageManagerPolicy policy = new ImageManagerPolicy();
            policy.watchPath = folder;
            policy.dailyCollapseStart = new TimeSpan(3, 30, 0);
            policy.keepDays = 5;
            policy.keepDaysCollapseDaily = 20;
            policy.keepDaysCollapseWeekly = 60;
            policy.verifyDaysBetween = 9;
            Manager.AddPolicy(policy);
            ImageManagerPolicy added = Find(folder);
            Assert.NotNull(added);
            return added;
        }

        public ImageManagerPolicy Find(string folder)
        {
            return Array.Find(Manager.GetPolicies(), p => p.watchPath == folder);
        }

        public static bool WaitFor(Func<bool> done, int seconds)
        {
            for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(200))
                if (done())
                    return true;
            return done();
        }

        public static bool PortIsFree(int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Any, port);
            try
            {
                listener.Start();
                listener.Stop();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public static string Run(string file, string args)
        {
            ProcessStartInfo start = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process p = Process.Start(start))
            {
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, file + " failed: " + output);
                return output;
            }
        }

        public void Dispose()
        {
            Service.imageManagerState.Stop();
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("Service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }
}
