using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace SybeVan.ImageManager.Service.Tests
{
    [Collection("Service")]
    public class StartStopTests
    {
        private readonly ServiceFixture service;

        public StartStopTests(ServiceFixture service)
        {
            this.service = service;
        }

        [Fact]
        public void StartScriptRunsTheServiceUnderMonoServiceAndSigtermStopsIt()
        {
            // a copy of the built service on a free port, started by its start script in the foreground
            string bin = service.NewFolder(), state = service.NewFolder();
            foreach (string name in new[] { "ImageManager.exe", "ImageManager.exe.config", "ImageManager.clean.mdb", "libkernel32.so" })
                File.Copy(Path.Combine(ServiceFixture.BinDir, name), Path.Combine(bin, name));
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string port = ((IPEndPoint)free.LocalEndpoint).Port.ToString();
            free.Stop();
            string config = Path.Combine(bin, "ImageManager.exe.config");
            File.WriteAllText(config, File.ReadAllText(config).Replace("\"Image Manager TCP Port\" value=\"56764\"", "\"Image Manager TCP Port\" value=\"" + port + "\""));

            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(ServiceFixture.RepoDir, "SybeVan.ImageManager", "start"), "--no-daemon")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            start.EnvironmentVariables["IMAGEMANAGER_BIN"] = bin;
            start.EnvironmentVariables["IMAGEMANAGER_STATE"] = state;
            using (Process p = Process.Start(start))
            {
                IImageManagerFactory factory = (IImageManagerFactory)Activator.GetObject(typeof(IImageManagerFactory), ServiceFixture.EndPoint(port));
                Assert.True(ServiceFixture.WaitFor(() => { try { return factory.TestConnection(); } catch (Exception) { return false; } }, 60));
                string password = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = config },
                    ConfigurationUserLevel.None).AppSettings.Settings["Image Manager Password"].Value;
                Assert.True(ServiceFixture.WaitFor(() => { try { return factory.CreateIImageManager(password).GetPolicies() != null; } catch (Exception) { return false; } }, 30));

                ServiceFixture.Run("kill", "-TERM " + p.Id);
                Assert.True(p.WaitForExit(30000));
            }
            string events = string.Join("\n", Array.ConvertAll(Directory.GetFiles(Path.Combine(state, "eventlog"), "*.log", SearchOption.AllDirectories), File.ReadAllText));
            Assert.Contains("Successfully started IImageManagerFactory remoting interface.", events);
            Assert.Contains("Watch threads running.", events);
            Assert.Contains("Watch threads terminated.", events);
        }
    }
}
