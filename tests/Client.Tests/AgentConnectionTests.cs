using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using SybeVan.ImageManager.Client;
using SybeVan.ImageManager.Interface;
using Xunit;

namespace Client.Tests
{
    /// <summary>Runs the agent stand-in in its own AppDomain, with its settings pointing at a free local port.</summary>
    public sealed class AgentStandInFixture : IDisposable
    {
        public const string Password = "s3cret";
        public readonly int Port;
        readonly AppDomain m_domain;

        public AgentStandInFixture()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string config = Path.Combine(Path.GetTempPath(), "AgentStandIn." + Port + ".config");
            File.WriteAllText(config, "<configuration><appSettings><add key=\"Agent TCP Port\" value=\"" + Port +
                "\"/><add key=\"Agent Password\" value=\"" + Password + "\"/></appSettings></configuration>");
            m_domain = AppDomain.CreateDomain("AgentStandIn", null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            m_domain.DoCallBack(SybeVan.ImageManager.AgentStandIn.Program.Start);
        }

        public IAgent Login(string password)
        {
            return ClientAgentFactory.Create("localhost", Port, new PasswordHash().ComputeAsBase64(password));
        }

        public void Dispose()
        {
            AppDomain.Unload(m_domain);
        }
    }

    public class AgentConnectionTests : IClassFixture<AgentStandInFixture>
    {
        readonly AgentStandInFixture m_agent;

        public AgentConnectionTests(AgentStandInFixture agent)
        {
            m_agent = agent;
        }

        static string NewFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "AgentConnectionTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        [Fact]
        public void Login_TakesTheRightPasswordAndRefusesAWrongOne()
        {
            Assert.NotNull(m_agent.Login(AgentStandInFixture.Password).HostName);
            UnauthorizedAccessException refused = Assert.Throws<UnauthorizedAccessException>(() => m_agent.Login("wrong"));
            Assert.False(string.IsNullOrEmpty(refused.Message));
        }

        [Fact]
        public void Login_ToAnUnreachableAgent_SaysWhere()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            ApplicationException e = Assert.Throws<ApplicationException>(
                () => ClientAgentFactory.Create("localhost", closedPort, new PasswordHash().ComputeAsBase64("x")));
            Assert.Contains("localhost:" + closedPort, e.Message);
        }

        [Fact]
        public void ManagedFolder_Saved_IsListedWithItsImagesAsSnapshotSets()
        {
            string path = NewFolder();
            DateTime day = new DateTime(2026, 12, 10, 9, 0, 0);
            foreach (string name in new[] { "C_VOL-b001.spf", "D_VOL-b001.spf", "C_VOL-b001-i001.spi" })
            {
                File.WriteAllBytes(Path.Combine(path, name), new byte[100]);
                File.SetLastWriteTime(Path.Combine(path, name), name.EndsWith(".spi") ? day.AddDays(1) : day);
            }
            IAgent agent = m_agent.Login(AgentStandInFixture.Password);

            ManagedFolder folder = new ManagedFolder(agent) { Path = path, Description = "backups" };
            folder.Save();

            ManagedFolder listed = agent.ManagedFolders.Single(f => f.Id == folder.Id);
            Assert.Equal(3, listed.ImageFileCount);
            IVolumeImagingService2 images = listed.FindService<IVolumeImagingService2>();
            Assert.Equal(day.AddDays(1), images.LatestBackupTime);
            List<VolumeSnapshotSet> sets = images.FindAllSnapshotSetsInRange(day.Date, day.Date.AddDays(1));
            Assert.Equal(2, sets.Count);
            Assert.Equal(new[] { "C_VOL-b001.spf", "D_VOL-b001.spf" },
                images.FindAllSnapshotSetsOn(day).Single().Snapshots.Select(s => s.Filename).OrderBy(n => n));
        }

        [Fact]
        public void VerificationPolicy_SavedThroughSave_IsReadBack()
        {
            IAgent agent = m_agent.Login(AgentStandInFixture.Password);
            ManagedFolder folder = new ManagedFolder(agent) { Path = NewFolder() };
            folder.Save();
            IVerificationService verification = folder.FindService<IVerificationService>();

            VerificationPolicy policy = verification.Policy;
            policy.ReverifyInterval = 3;
            policy.VerifyNewImages = false;
            policy.Save();

            Assert.Equal(3, verification.Policy.ReverifyInterval);
            Assert.False(verification.Policy.VerifyNewImages);
        }

        [Fact]
        public void ReplicationTarget_SavedThroughSave_IsReadBackAndDeleted()
        {
            IAgent agent = m_agent.Login(AgentStandInFixture.Password);
            ManagedFolder folder = new ManagedFolder(agent) { Path = NewFolder() };
            folder.Save();
            IReplicationService replication = folder.FindService<IReplicationService>();
            Location destination = new Location(agent) { Name = "copies", Path = NewFolder(), Type = LocationType.Local };
            destination.Save();

            new ReplicationTarget(replication) { Name = "offsite", Destination = destination }.Save();
            ReplicationTarget target = replication.Targets.Single();
            Assert.Equal(destination.Path, target.FullPath);

            target.Delete();
            Assert.Empty(replication.Targets);
        }
    }
}
