/*
 * The client's main window, the first form opened. The agents bar lists one AgentExplorerBarItem
 * per AgentView and shows the clicked one; below it the agent, folder and help task bars act on
 * the shown view, its agent and its selected folder, by the keys of their items.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using SybeVan.ImageManager.Client.Controls;
using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Forms
{
	public class MainForm : Form
	{
		private AgentView m_view;

		private Panel TasksPanel;
		private Panel ViewsPanel;
		private UltraExplorerBar AgentsExplorerBar;
		private UltraExplorerBarGroup AgentsGroup;
		private AgentTasksExplorerBar AgentTasks;
		private FolderTasksExplorerBar FolderTasks;
		private HelpTasksExplorerBar HelpTasks;

		public MainForm()
		{
			InitializeComponent();
			ShowView(NewView());
		}

		/// <summary>
		/// The agent view on show.
		/// </summary>
		public AgentView View
		{
			get { return m_view; }
		}

		#region Agent views

		private AgentView NewView()
		{
			AgentView view = new AgentView();
			view.Dock = DockStyle.Fill;
			view.Visible = false;
			view.AgentChanged += delegate { if (view == m_view) RefreshTasks(); };
			view.SelectionChanged += delegate { if (view == m_view) RefreshTasks(); };
			view.CancelClicked += AgentView_CancelClicked;
			ViewsPanel.Controls.Add(view);
			AgentsGroup.Items.AddRange(new UltraExplorerBarItem[] { new AgentExplorerBarItem(view) });
			return view;
		}

		private void ShowView(AgentView view)
		{
			foreach (Control control in ViewsPanel.Controls)
			{
				control.Visible = control == view;
			}
			m_view = view;
			RefreshTasks();
		}

		private void RefreshTasks()
		{
			AgentTasks.RefreshContents(m_view.Agent);
			FolderTasks.RefreshContents(m_view.FolderList);
			Text = m_view.Agent == null ? "ImageManager" : string.Format("ImageManager - {0} : {1}", m_view.Host, m_view.Port);
		}

		/// <summary>
		/// Cancel on a login goes back to another agent (a connected one first), or closes the window
		/// when there is none.
		/// </summary>
		private void AgentView_CancelClicked(object sender, EventArgs e)
		{
			AgentView other = null;
			foreach (UltraExplorerBarItem item in AgentsGroup.Items)
			{
				AgentView view = ((AgentExplorerBarItem)item).View;
				if (view != sender && (other == null || other.Agent == null))
				{
					other = view;
				}
			}
			if (other == null)
			{
				Close();
			}
			else
			{
				ShowView(other);
			}
		}

		#endregion

		#region Tasks

		private void AgentsExplorerBar_ItemClick(object sender, ItemEventArgs e)
		{
			ShowView(((AgentExplorerBarItem)e.Item).View);
		}

		private void TasksExplorerBar_ItemClick(object sender, ItemEventArgs e)
		{
			try
			{
				DoTask(e.Item.Key);
			}
			catch (Exception exception)
			{
				Support.Tracer.Instance.Write("MainForm." + e.Item.Key, exception);
				MessageBox.ShowError(this, exception.Message, Text);
			}
		}

		private void DoTask(string key)
		{
			IAgent agent = m_view.Agent;
			ManagedFolder folder = m_view.SelectedFolder;
			switch (key)
			{
				case "Connect":
					AgentView newView = null;
					foreach (UltraExplorerBarItem item in AgentsGroup.Items)
					{
						if (((AgentExplorerBarItem)item).IsNew)
						{
							newView = ((AgentExplorerBarItem)item).View;
						}
					}
					ShowView(newView ?? NewView());
					return;
				case "Disconnect":
					m_view.Disconnect();
					return;
				case "Refresh":
					break;
				case "StartProcessing":
					agent.StartProcessing();
					break;
				case "NotificationSettings":
					NotificationSettings notificationSettings = agent.NotificationSettings;
					if (PropertiesForm.Edit(this, notificationSettings, "Notification Settings"))
					{
						notificationSettings.Agent = agent;
						notificationSettings.Save();
					}
					break;
				case "Licensing":
					using (AgentLicensingForm form = new AgentLicensingForm(agent))
					{
						form.ShowDialog(this);
					}
					break;
				case "AgentSettings":
					AgentSettings agentSettings = agent.AgentSettings;
					if (PropertiesForm.Edit(this, agentSettings, "Agent Settings"))
					{
						agent.AgentSettings = agentSettings;
					}
					break;
				case "Manage":
					using (FolderBrowserForm form = new FolderBrowserForm(agent))
					{
						if (form.ShowDialog(this) != DialogResult.OK)
						{
							return;
						}
						new ManagedFolder(agent) { Path = form.SelectedPath }.Save();
					}
					break;
				case "Unmanage":
					folder.Delete();
					break;
				case "VerificationSettings":
					// As the verification panel opens it: the agent reports no default throttle.
					using (VerificationSettingsForm form = new VerificationSettingsForm(folder.FindService<IVerificationService>().Policy, 100))
					{
						form.ShowDialog(this);
					}
					break;
				case "ConsolidationSettings":
					using (ConsolidationSettingsForm form = new ConsolidationSettingsForm(folder.FindService<IConsolidationService>().Policy))
					{
						form.ShowDialog(this);
					}
					break;
				case "RetentionSettings":
					using (RetentionSettingsForm form = new RetentionSettingsForm(agent.AgentSettings, folder.FindService<IRetentionService>()))
					{
						form.ShowDialog(this);
					}
					break;
				case "FolderSettings":
					ManagedFolder settings = agent.FindFolder(folder.Id);
					settings.Agent = agent;
					// The folder's own settings, without its identity and the figures the agent measures.
					if (PropertiesForm.Edit(this, settings, "Folder Settings", "Description", "Priority", "RequiresAuthentication",
						"Credentials", "ImagePassword", "FolderType", "AutoManageChildFolders"))
					{
						settings.Save();
					}
					break;
				case "Contents":
					ShowHelp();
					return;
			}
			m_view.RefreshContents();
		}

		/// <summary>
		/// Shows where the help is, as the login's password link shows its page.
		/// </summary>
		private void ShowHelp()
		{
			using (Hyperlink linkControl = new Hyperlink())
			{
				linkControl.Url = Settings.Default.HelpUrl;
				using (MessageBox messageBox = new MessageBox(MessageBoxIcon.Information, HelpTasks.ContentsItem.Text.Replace("&", ""), linkControl))
				{
					messageBox.ShowDialog(this);
				}
			}
		}

		#endregion

		private void InitializeComponent()
		{
			TasksPanel = new Panel();
			ViewsPanel = new Panel();
			AgentsExplorerBar = new UltraExplorerBar();
			AgentsGroup = new UltraExplorerBarGroup();
			AgentTasks = new AgentTasksExplorerBar(null);
			FolderTasks = new FolderTasksExplorerBar(null);
			HelpTasks = new HelpTasksExplorerBar();
			TasksPanel.SuspendLayout();
			SuspendLayout();
			//
			// AgentsExplorerBar
			//
			AgentsGroup.Key = "Agents";
			AgentsGroup.Text = "Agents";
			AgentsExplorerBar.Groups.AddRange(new UltraExplorerBarGroup[] { AgentsGroup });
			AgentsExplorerBar.Dock = DockStyle.Fill;
			AgentsExplorerBar.Name = "AgentsExplorerBar";
			AgentsExplorerBar.ItemClick += AgentsExplorerBar_ItemClick;
			//
			// Task bars, docked at the bottom of the tasks panel.
			//
			AgentTasks.Name = "AgentTasks";
			AgentTasks.ItemClick += TasksExplorerBar_ItemClick;
			FolderTasks.Name = "FolderTasks";
			FolderTasks.ItemClick += TasksExplorerBar_ItemClick;
			HelpTasks.Name = "HelpTasks";
			HelpTasks.ItemClick += TasksExplorerBar_ItemClick;
			//
			// TasksPanel
			//
			TasksPanel.Controls.Add(AgentsExplorerBar);
			TasksPanel.Controls.Add(AgentTasks);
			TasksPanel.Controls.Add(FolderTasks);
			TasksPanel.Controls.Add(HelpTasks);
			TasksPanel.Dock = DockStyle.Left;
			TasksPanel.Name = "TasksPanel";
			TasksPanel.Width = 200;
			//
			// ViewsPanel
			//
			ViewsPanel.Dock = DockStyle.Fill;
			ViewsPanel.Name = "ViewsPanel";
			//
			// MainForm
			//
			ClientSize = new System.Drawing.Size(960, 680);
			Controls.Add(ViewsPanel);
			Controls.Add(TasksPanel);
			Name = "MainForm";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "ImageManager";
			TasksPanel.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
