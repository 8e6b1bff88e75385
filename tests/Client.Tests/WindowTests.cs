using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinSchedule;
using SybeVan.ImageManager.Client.Controls;
using SybeVan.ImageManager.Client.Forms;
using SybeVan.ImageManager.Interface;
using Xunit;
using ListView = SybeVan.ImageManager.Client.Controls.ListView;
using MessageBox = SybeVan.ImageManager.Client.Forms.MessageBox;

namespace Client.Tests
{
	/// <summary>
	/// The client's jobs through its main window, on a UI thread of their own, against the agent stand-in.
	/// </summary>
	public class WindowTests : IClassFixture<AgentStandInFixture>
	{
		readonly AgentStandInFixture m_agent;

		public WindowTests(AgentStandInFixture agent)
		{
			m_agent = agent;
		}

		#region Helpers

		/// <summary>Runs the test body on an STA thread and rethrows its failure.</summary>
		[ThreadStatic] static Exception s_shownError;

		static void OnUiThread(Action body)
		{
			Exception error = null;
			Thread thread = new Thread(() =>
			{
				try { body(); }
				catch (Exception e) { error = e; }
				error = s_shownError ?? error;
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		static void WaitFor(Func<bool> condition)
		{
			DateTime until = DateTime.Now.AddSeconds(30);
			while (!condition())
			{
				if (DateTime.Now > until)
					throw new TimeoutException();
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>Acts on the next shown T (a modal dialog) from inside its message loop.</summary>
		static void WhenShown<T>(Action<T> act) where T : Form
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += delegate
			{
				T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (form == null)
					return;
				timer.Stop();
				timer.Dispose();
				try { act(form); }
				catch (Exception e) { s_shownError = s_shownError ?? e; form.Close(); }
			};
			timer.Start();
		}

		static T Find<T>(Control root, string name = null) where T : Control
		{
			foreach (Control child in root.Controls)
			{
				if (child is T && (name == null || child.Name == name))
					return (T)child;
				T found = Find<T>(child, name);
				if (found != null)
					return found;
			}
			return null;
		}

		static void Click(UltraExplorerBar bar, string key)
		{
			UltraExplorerBarItem item = bar.Groups[0].Items[key];
			typeof(UltraExplorerBar).GetMethod("OnItemClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(bar, new object[] { new ItemEventArgs(item) });
		}

		/// <summary>A private field of the control, such as a designer's list view.</summary>
		static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		static void Click(ServicePanel panel, string tool)
		{
			Infragistics.Win.UltraWinToolbars.ToolBase button = Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(panel, "ToolbarsManager")
				.Toolbars["ActionsToolbar"].Tools[tool];
			typeof(Infragistics.Win.UltraWinToolbars.ToolBase).GetMethod("RaiseToolClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, null);
		}

		static void ClickOk(Form form)
		{
			Find<Button>(form, "OkButton").PerformClick();
		}

		static string NewFolder()
		{
			string path = Path.Combine(Path.GetTempPath(), "WindowTests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(path);
			return path;
		}

		/// <summary>A managed folder on the agent, with a full and an incremental image on the given day.</summary>
		ManagedFolder NewManagedFolder(DateTime? imagesOn = null)
		{
			string path = NewFolder();
			if (imagesOn.HasValue)
			{
				foreach (string name in new[] { "C_VOL-b001.spf", "C_VOL-b001-i001.spi" })
				{
					File.WriteAllBytes(Path.Combine(path, name), new byte[100]);
					File.SetLastWriteTime(Path.Combine(path, name), name.EndsWith(".spi") ? imagesOn.Value.AddHours(1) : imagesOn.Value);
				}
			}
			IAgent agent = m_agent.Login(AgentStandInFixture.Password);
			ManagedFolder folder = new ManagedFolder(agent) { Path = path };
			folder.Save();
			return folder;
		}

		MainForm Open()
		{
			MainForm form = new MainForm();
			form.Show();
			Application.DoEvents();
			return form;
		}

		AgentLoginControl TypeLogin(MainForm form, string password)
		{
			AgentLoginControl login = Find<AgentLoginControl>(form);
			login.Host = "localhost";
			login.Port = m_agent.Port;
			Find<Control>(login, "PasswordTextEditor").Text = password;
			((IButtonControl)Find<Control>(login, "ConnectButton")).PerformClick();
			return login;
		}

		MainForm LogIn()
		{
			MainForm form = Open();
			TypeLogin(form, AgentStandInFixture.Password);
			WaitFor(() => form.View.Agent != null);
			return form;
		}

		static FolderListViewItem Select(MainForm form, ManagedFolder folder)
		{
			FolderListViewItem item = form.View.FolderList.Items.Cast<FolderListViewItem>().Single(i => i.Folder.Id == folder.Id);
			form.View.FolderList.SelectedItems.Clear();
			form.View.FolderList.SelectedItems.Add(item);
			Application.DoEvents();
			return item;
		}

		static UltraExplorerBar Bar(MainForm form, string name)
		{
			return Find<UltraExplorerBar>(form, name);
		}

		void SetInactivityDays(int days)
		{
			NotificationSettings settings = m_agent.Login(AgentStandInFixture.Password).NotificationSettings;
			settings.InactivityDaysThreshold = days;
			settings.Save();
		}

		static HeadStartJob NewJob(string name, params string[] destinations)
		{
			return new HeadStartJob
			{
				Name = name,
				Type = HeadStartJobType.Vhd,
				Targets = destinations.Select(d => new HeadStartTarget { Id = Guid.NewGuid(), DestinationPath = d }).ToList()
			};
		}

		#endregion

		[Fact]
		public void Login_EmptyServerKeepsConnectDisabled_WrongPasswordBringsTheLoginBackWithTheMessage()
		{
			OnUiThread(() =>
			{
				using (MainForm form = Open())
				{
					AgentLoginControl login = Find<AgentLoginControl>(form);
					login.Host = "  ";
					Assert.False(Find<Control>(login, "ConnectButton").Enabled);

					TypeLogin(form, "wrong");
					Control message = Find<Control>(login, "MessageLabel");
					WaitFor(() => login.Visible && message.Visible);
					Assert.Null(form.View.Agent);
					Assert.False(string.IsNullOrEmpty(message.Text));
				}
			});
		}

		[Fact]
		public void FolderList_AfterLogin_ShowsTheManagedFoldersUnderTheAgentsName()
		{
			ManagedFolder folder = NewManagedFolder();
			OnUiThread(() =>
			{
				using (MainForm form = LogIn())
				{
					Assert.Contains(form.View.FolderList.Items.Cast<FolderListViewItem>(), i => i.Folder.Path == folder.Path);
					UltraExplorerBarItem agentItem = Bar(form, "AgentsExplorerBar").Groups[0].Items.Cast<UltraExplorerBarItem>().Single();
					Assert.Equal("localhost : " + m_agent.Port, agentItem.Text);
				}
			});
		}

		[Fact]
		public void Manage_AddsThePickedFolder_Unmanage_RemovesIt()
		{
			string path = NewFolder();
			OnUiThread(() =>
			{
				using (MainForm form = LogIn())
				{
					WhenShown<FolderBrowserForm>(browser =>
					{
						TreeView tree = Find<TreeView>(browser);
						TreeNodeCollection nodes = tree.Nodes;
						TreeNode node = nodes.Cast<TreeNode>().Single(n => (string)n.Tag == "/");
						foreach (string part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
						{
							node.Expand();
							node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == part);
						}
						tree.SelectedNode = node;
						ClickOk(browser);
					});
					Click(Bar(form, "FolderTasks"), "Manage");
					FolderListViewItem added = form.View.FolderList.Items.Cast<FolderListViewItem>().Single(i => i.Folder.Path == path);

					Select(form, added.Folder);
					Click(Bar(form, "FolderTasks"), "Unmanage");
					Assert.DoesNotContain(form.View.FolderList.Items.Cast<FolderListViewItem>(), i => i.Folder.Path == path);
					Assert.DoesNotContain(form.View.Agent.ManagedFolders, f => f.Path == path);
				}
			});
		}

		[Fact]
		public void FolderDetails_ListsTheImagesOfTheLastWeek_AndOpensTheChainForm()
		{
			ManagedFolder folder = NewManagedFolder(DateTime.Today.AddDays(-1).AddHours(8));
			OnUiThread(() =>
			{
				using (MainForm form = LogIn())
				{
					Select(form, folder);
					FolderDetailsControl details = Find<FolderDetailsControl>(form);
					ListView snapshots = Field<ListView>(details, "SnapshotsListView");
					Assert.Equal(2, snapshots.Items.Count);

					details.GetType().GetField("clickedItem", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(details, snapshots.Items[0]);
					Field<ToolStripMenuItem>(details, "viewChainShortestPathToolStripMenuItem").PerformClick();
					Form chain = Application.OpenForms.OfType<ChainForm>().Single();
					chain.Close();
				}
			});
		}

		[Fact]
		public void FolderDetails_OnTheWarningsPage_GoBackToTheFolderPageWhenARefreshFindsNoIssues()
		{
			ManagedFolder folder = NewManagedFolder(DateTime.Today.AddDays(-5));
			SetInactivityDays(1);
			try
			{
				OnUiThread(() =>
				{
					using (MainForm form = LogIn())
					{
						Select(form, folder);
						FolderDetailsControl details = Find<FolderDetailsControl>(form);
						TabControl pages = Field<TabControl>(details, "FolderDetailsTabControl");
						typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<CheckBox>(details, "WarningButton"), new object[] { EventArgs.Empty });
						Assert.Same(Field<TabPage>(details, "WarningsTabPage"), pages.SelectedTab);

						SetInactivityDays(30);
						Click(Bar(form, "AgentTasks"), "Refresh");
						Assert.Same(Field<TabPage>(details, "NonStoreTabPage"), pages.SelectedTab);
					}
				});
			}
			finally
			{
				SetInactivityDays(7);
			}
		}

		[Fact]
		public void BackupsPanel_ShowsTheBackupTimesOfTheLatestDay()
		{
			ManagedFolder folder = NewManagedFolder(DateTime.Today.AddDays(-2).AddHours(8));
			OnUiThread(() =>
			{
				using (MainForm form = LogIn())
				{
					Select(form, folder);
					Infragistics.Win.UltraWinListView.UltraListView times = Field<Infragistics.Win.UltraWinListView.UltraListView>(Find<BackupsPanel>(form), "BackupTimesListView");
					Assert.Equal(2, times.Items.Count);
				}
			});
		}

		[Fact]
		public void BackupsPanel_WithTheDateCleared_DayArrowsAndRefreshShowNoError()
		{
			ManagedFolder folder = NewManagedFolder(DateTime.Today.AddDays(-2).AddHours(8));
			OnUiThread(() =>
			{
				using (MainForm form = LogIn())
				{
					Select(form, folder);
					BackupsPanel panel = Find<BackupsPanel>(form);
					UltraCalendarCombo date = Field<UltraCalendarCombo>(panel, "CalendarComboEditor");
					date.Value = null;
					Field<UltraButton>(panel, "DateLeftButton").PerformClick();
					Field<UltraButton>(panel, "DateRightButton").PerformClick();
					panel.RefreshContents();
					Assert.Equal(DateTime.Today.AddDays(-2), ((DateTime)date.Value).Date);
				}
			});
		}

		[Fact]
		public void VerificationSettings_SavedInItsForm_ReachTheAgent()
		{
			ManagedFolder folder = NewManagedFolder();
			Assert.True(folder.FindService<IVerificationService>().Policy.VerifyNewImages);
			OnUiThread(() =>
			{
				using (MainForm form = LogIn())
				{
					Select(form, folder);
					WhenShown<VerificationSettingsForm>(settings =>
					{
						Find<CheckBox>(settings, "VerifyNewImagesCheckBox").Checked = false;
						ClickOk(settings);
					});
					Click(Find<VerificationPanel>(form), "Settings");
				}
			});
			Assert.False(folder.FindService<IVerificationService>().Policy.VerifyNewImages);
		}

		[Fact]
		public void ConsolidationSettings_SavedInItsForm_ReachTheAgent()
		{
			ManagedFolder folder = NewManagedFolder();
			bool enabled = folder.FindService<IConsolidationService>().Policy.IsEnabled;
			OnUiThread(() =>
			{
				using (MainForm form = LogIn())
				{
					Select(form, folder);
					WhenShown<ConsolidationSettingsForm>(settings =>
					{
						Find<CheckBox>(settings, "EnableConsolidationCheckBox").Checked = !enabled;
						ClickOk(settings);
					});
					Click(Find<ConsolidationPanel>(form), "Settings");
				}
			});
			Assert.Equal(!enabled, folder.FindService<IConsolidationService>().Policy.IsEnabled);
		}

		[Fact]
		public void RetentionSettings_OverridingTheAgentsPolicyInItsForm_ReachTheAgent()
		{
			ManagedFolder folder = NewManagedFolder();
			bool agentEnabled = folder.Agent.AgentSettings.AgentRetentionPolicy.IsEnabled;
			Assert.Null(folder.FindService<IRetentionService>().Policy);
			OnUiThread(() =>
			{
				using (MainForm form = LogIn())
				{
					Select(form, folder);
					WhenShown<RetentionSettingsForm>(settings =>
					{
						Find<CheckBox>(settings, "OverrideCheckBox").Checked = true;
						Find<CheckBox>(settings, "EnableRetentionCheckBox").Checked = !agentEnabled;
						ClickOk(settings);
					});
					Click(Bar(form, "FolderTasks"), "RetentionSettings");
				}
			});
			Assert.Equal(!agentEnabled, folder.FindService<IRetentionService>().Policy.IsEnabled);
		}

		[Fact]
		public void ReplicationTarget_AddedInItsDialog_AppearsInThePanel()
		{
			ManagedFolder folder = NewManagedFolder();
			string destination = NewFolder();
			OnUiThread(() =>
			{
				using (MainForm form = LogIn())
				{
					Select(form, folder);
					ReplicationPanel panel = Find<ReplicationPanel>(form);
					Assert.False(panel.HasTargets);
					WhenShown<ReplicationTargetSettingsForm>(settings =>
					{
						Find<Control>(settings, "NameTextEditor").Text = "offsite";
						Find<Control>(settings, "DestinationComboEditor").Text = destination;
						ClickOk(settings);
					});
					Click(panel, "Add");
					Assert.True(panel.HasTargets);
				}
			});
			Assert.Equal(destination, folder.FindService<IReplicationService>().Targets.Single().FullPath);
		}

		[Fact]
		public void HeadStartJob_AddedInItsDialog_AppearsInThePanel_RefusedInputKeepsTheDialogOpen()
		{
			ManagedFolder folder = NewManagedFolder(DateTime.Today.AddDays(-1).AddHours(8));
			string disks = NewFolder();
			OnUiThread(() =>
			{
				using (MainForm form = LogIn())
				{
					Select(form, folder);
					HeadStartPanel panel = Find<HeadStartPanel>(form);
					Assert.False(panel.HasJobs);
					WhenShown<HeadStartJobSettingsForm>(settings =>
					{
						// Refused input (no folder) keeps the dialog open with what was typed.
						Find<Control>(settings, "NameTextEditor").Text = "standby";
						WhenShown<MessageBox>(box => box.Close());
						ClickOk(settings);
						Assert.True(settings.Visible);
						Find<Control>(settings, "PathTextEditor").Text = disks;
						ClickOk(settings);
					});
					Click(panel, "Add");
					Assert.True(panel.HasJobs);
				}
			});
			Assert.Equal("standby", folder.FindService<IHeadStartService>().FindAllJobs().Single().Name);
		}

		[Fact]
		public void HeadStartTargetSettings_SavedWithoutANewPassword_KeepTheTargetsPassword()
		{
			HeadStartTarget target = new HeadStartTarget
			{
				SourceSnapshot = new VolumeSnapshot { Volume = 'C', Filename = "C_VOL-b001.spf", IsEncrypted = true },
				SourceSnapshotPassword = "image password",
				DestinationFilename = "C_VOL-b001.vhd"
			};
			OnUiThread(() =>
			{
				using (HeadStartTargetSettingsForm form = new HeadStartTargetSettingsForm(target, false))
				{
					form.Show();
					Application.DoEvents();
					ClickOk(form);
				}
			});
			Assert.Equal("image password", target.SourceSnapshotPassword);
		}

		[Fact]
		public void HeadStartJobView_ShowsATargetWhoseImageIsDeleted_AndRemovingTheSelectedJobChangesTheSelection()
		{
			OnUiThread(() =>
			{
				using (HeadStartJobView view = new HeadStartJobView())
				{
					HeadStartJobViewItem deleted = new HeadStartJobViewItem(NewJob("deleted image", "/disks"));
					view.Items.Add(deleted);
					view.Items.Add(new HeadStartJobViewItem(NewJob("other", "/disks")));
					view.SelectedItem = deleted;
					int changes = 0;
					view.SelectedItemChanged += delegate { changes++; };
					view.Items.Remove(deleted);
					Assert.Equal(1, changes);
					Assert.Null(view.SelectedItem);
				}
			});
		}

		[Fact]
		public void HeadStartRows_TargetsStackInTheirOrder_AndALongJobNameLeavesTheButtonsInside()
		{
			OnUiThread(() =>
			{
				using (HeadStartTargetView view = new HeadStartTargetView())
				{
					view.Update(NewJob("job", "/a", "/b", "/c"));
					view.Add(HeadStartJobType.Vhd, new HeadStartTarget { DestinationPath = "/d" });
					Control rows = Field<Panel>(view, "TargetsPanel");
					Assert.Equal(new[] { "/a", "/b", "/c", "/d" },
						rows.Controls.Cast<HeadStartTargetItem>().OrderBy(r => r.Top).Select(r => r.Target.DestinationPath));
				}
				using (HeadStartJobItem item = new HeadStartJobItem(NewJob(new string('W', 200))))
				{
					Assert.True(Field<UltraButton>(item, "RemoveButton").Right <= item.Width);
				}
			});
		}

		[Fact]
		public void GroupBoxHeader_WithTheDeclaredDefaultTextColour_ShowsItsText()
		{
			OnUiThread(() =>
			{
				using (CollapsibleGroupBox box = new CollapsibleGroupBox { HeaderText = "Backups" })
				{
					Control header = Field<Control>(box, "HeaderPanel");
					using (Bitmap bitmap = new Bitmap(header.Width, header.Height))
					{
						header.DrawToBitmap(bitmap, new Rectangle(Point.Empty, header.Size));
						bool text = false;
						for (int x = 0; x < bitmap.Width && !text; x++)
							for (int y = 0; y < bitmap.Height && !text; y++)
								text = bitmap.GetPixel(x, y).B - bitmap.GetPixel(x, y).R > 40;
						Assert.True(text);
					}
				}
			});
		}

		[Fact]
		public void Activation_IsRefused_AndTheAgentStaysUnlicensed()
		{
			string error = null;
			OnUiThread(() =>
			{
				using (MainForm form = LogIn())
				{
					WhenShown<AgentLicensingForm>(licensing =>
					{
						Find<Control>(licensing, "CustomerNameTextBox").Text = "A User";
						Find<Control>(licensing, "OrganizationNameTextBox").Text = "An Organisation";
						Find<Control>(licensing, "SerialNumberTextBox").Text = "SERIAL-0001";
						WhenShown<MessageBox>(box => { error = Find<Label>(box)?.Text ?? box.Text; box.Close(); });
						ClickOk(licensing);
						licensing.Close();
					});
					Click(Bar(form, "AgentTasks"), "Licensing");
				}
			});
			Assert.NotNull(error);
			Assert.Null(m_agent.Login(AgentStandInFixture.Password).License);
		}

		[Fact]
		public void AgentTasks_SaveNotificationSettings_StartProcessing_AndDisconnect()
		{
			OnUiThread(() =>
			{
				using (MainForm form = LogIn())
				{
					WhenShown<PropertiesForm>(settings =>
					{
						// Mono's grid hands out the object its rows edit.
						((NotificationSettings)Find<PropertyGrid>(settings).SelectedObject).InactivityDaysThreshold = 12;
						ClickOk(settings);
					});
					Click(Bar(form, "AgentTasks"), "NotificationSettings");
					Click(Bar(form, "AgentTasks"), "StartProcessing");
					Click(Bar(form, "AgentTasks"), "Disconnect");
					Assert.Null(form.View.Agent);
					Assert.True(Find<AgentLoginControl>(form).Visible);
				}
			});
			Assert.Equal(12, m_agent.Login(AgentStandInFixture.Password).NotificationSettings.InactivityDaysThreshold);
		}
	}
}
