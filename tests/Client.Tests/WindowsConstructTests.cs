using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SybeVan.ImageManager.Client.Controls;
using SybeVan.ImageManager.Client.Forms;
using SybeVan.ImageManager.Interface;
using Xunit;
using MessageBox = SybeVan.ImageManager.Client.Forms.MessageBox;

namespace Client.Tests
{
    /// <summary>Each form, panel and control of the client comes up (under X) with the resources its
    /// designer code reads; a missing one throws from InitializeComponent.</summary>
    public class WindowsConstructTests : IClassFixture<AgentStandInFixture>
    {
        readonly AgentStandInFixture m_agent;

        public WindowsConstructTests(AgentStandInFixture agent)
        {
            m_agent = agent;
        }

        [Fact]
        public void EveryWindowComesUpWithItsResources()
        {
            IAgent agent = m_agent.Login(AgentStandInFixture.Password);
            string path = Path.Combine(Path.GetTempPath(), "WindowsConstructTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            ManagedFolder folder = new ManagedFolder(agent) { Path = path };
            folder.Save();
            IReplicationService replication = folder.FindService<IReplicationService>();
            IHeadStartService headStart = folder.FindService<IHeadStartService>();

            List<Func<Control>> windows = new List<Func<Control>>
            {
                () => new BackupsPanel(),
                () => new VerificationPanel(),
                () => new ConsolidationPanel(),
                () => new ReplicationPanel(),
                () => new HeadStartPanel(),
                () => new AgentLoginControl(),
                () => new AuthenticationControl(),
                () => new BackupsGroupBox(),
                () => new FailuresGroupBox(),
                () => new HeadStartTargetView(),
                () => new HelpTasksExplorerBar(),
                () => new AgentTasksExplorerBar(agent),
                () => new FolderTasksExplorerBar(new Infragistics.Win.UltraWinListView.UltraListView()),
                () => new AgentLicensingForm(agent),
                () => new AgentActivationForm("serial"),
                () => new VerificationSettingsForm(new VerificationPolicy(), 50),
                () => new RetentionSettingsForm(agent.AgentSettings, folder.FindService<IRetentionService>()),
                () => new HeadStartTargetSettingsForm(new HeadStartTarget(), false),
                () => new HeadStartTargetImagesForm(new List<VolumeSnapshot>()),
                () => new MessageBox(MessageBoxIcon.Information, "caption", new Label { Text = "text" }),
                () => new NetworkBrowserForm(),
                () => new ConsolidationSettingsForm(folder.FindService<IConsolidationService>().Policy),
                () => new ReplicationTargetSettingsForm(new ReplicationTarget(folder.FindService<IReplicationService>()), folder.FindService<IReplicationService>(), folder),
                () => new HeadStartJobSettingsForm(new HeadStartJob(folder.FindService<IHeadStartService>()), folder.FindService<IHeadStartService>(), folder),
                () => new HeadStartFinalizeForm(new HeadStartJob()),
                () => new HeadStartImagePasswordForm(),
            };
            foreach (Func<Control> create in windows)
            {
                using (Control window = create())
                {
                    window.CreateControl();
                }
            }
        }
    }
}
