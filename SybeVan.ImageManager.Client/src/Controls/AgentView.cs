/*
 * One agent in the main window. It starts on the login control; Connect raises Connecting, shows
 * the wait control and opens the agent through ClientAgentFactory on a worker thread, coming back
 * on the UI thread to show the agent's managed folders or, on failure, the login again with the
 * error's message. For the selected folder it shows the folder details with its failures and the
 * five service panels, each refreshed with that folder's service. Errors of the panels and group
 * boxes, and of each refresh, are shown to the user.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinListView;
using SybeVan.ImageManager.Client.Forms;
using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
	public class AgentView : UserControl
	{
		private IAgent m_agent;
		private string m_host;
		private int m_port;
		private Guid m_detailsFolderId;

		private AgentLoginControl LoginControl;
		private AgentWaitControl WaitControl;
		private SplitContainer ContentSplitter;
		private ListView FoldersListView;
		private TabControl ServiceTabControl;
		private TabPage DetailsTabPage;
		private FailuresGroupBox FailuresGroupBox;
		private FolderDetailsControl FolderDetails;
		private BackupsPanel BackupsPanel;
		private VerificationPanel VerificationPanel;
		private ConsolidationPanel ConsolidationPanel;
		private ReplicationPanel ReplicationPanel;
		private HeadStartPanel HeadStartPanel;

		/// <summary>
		/// Raised on the UI thread when Connect is clicked, before the agent is reached.
		/// </summary>
		public event EventHandler Connecting;

		/// <summary>
		/// Raised when the view has connected to its agent or gone back to the login.
		/// </summary>
		public event EventHandler AgentChanged;

		/// <summary>
		/// Raised when the folder list's selection changes.
		/// </summary>
		public event EventHandler SelectionChanged;

		/// <summary>
		/// Raised when Cancel is clicked on the login.
		/// </summary>
		public event EventHandler CancelClicked;

		public AgentView()
		{
			InitializeComponent();

			LoginControl.ConnectClicked += LoginControl_ConnectClicked;
			LoginControl.CancelClicked += delegate(object sender, EventArgs e) { if (CancelClicked != null) CancelClicked(this, e); };
			FoldersListView.ItemSelectionChanged += delegate { ShowSelectedFolder(); if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty); };

			foreach (ServicePanel panel in new ServicePanel[] { BackupsPanel, VerificationPanel, ConsolidationPanel, ReplicationPanel, HeadStartPanel })
			{
				panel.ThreadException += ShowThreadException;
			}
			FailuresGroupBox.ThreadException += ShowThreadException;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The login starts without a message.
			LoginControl.Activate(null);
		}

		#region Properties

		public string Host
		{
			get { return m_host; }
		}

		public int Port
		{
			get { return m_port; }
		}

		/// <summary>
		/// The connected agent, or null while the login shows.
		/// </summary>
		public IAgent Agent
		{
			get { return m_agent; }
		}

		/// <summary>
		/// The list of managed folders: one FolderListViewItem for each.
		/// </summary>
		public UltraListView FolderList
		{
			get { return m_agent == null ? null : FoldersListView; }
		}

		/// <summary>
		/// The selected managed folder, or null.
		/// </summary>
		public ManagedFolder SelectedFolder
		{
			get
			{
				FolderListViewItem item = FoldersListView.SelectedItems.First as FolderListViewItem;
				return item == null ? null : item.Folder;
			}
		}

		#endregion

		#region Connection

		private void LoginControl_ConnectClicked(object sender, EventArgs e)
		{
			m_host = LoginControl.Host.Trim();
			m_port = LoginControl.Port;
			string host = m_host;
			int port = m_port;
			string password = LoginControl.Password;

			if (Connecting != null)
			{
				Connecting(this, EventArgs.Empty);
			}

			WaitControl.Text = string.Format("Connecting to {0} : {1}...", host, port);
			WaitControl.Visible = true;
			WaitControl.BringToFront();
			LoginControl.Visible = false;

			ThreadPool.QueueUserWorkItem(delegate
			{
				IAgent agent = null;
				Exception error = null;
				try
				{
					agent = ClientAgentFactory.Create(host, port, password);
				}
				catch (Exception exception)
				{
					error = exception;
				}
				BeginInvoke(new MethodInvoker(delegate
				{
					if (error == null)
					{
						OnConnected(agent);
					}
					else
					{
						ShowLogin(error.Message);
					}
				}));
			});
		}

		private void OnConnected(IAgent agent)
		{
			m_agent = agent;
			FoldersListView.Items.Clear();
			ContentSplitter.Visible = true;
			ContentSplitter.BringToFront();
			ContentSplitter.SplitterDistance = 180;
			WaitControl.Visible = false;
			RefreshContents();
			if (AgentChanged != null)
			{
				AgentChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Leaves the agent and shows the login again.
		/// </summary>
		public void Disconnect()
		{
			ShowLogin(null);
		}

		private void ShowLogin(string message)
		{
			m_agent = null;
			ContentSplitter.Visible = false;
			WaitControl.Visible = false;
			LoginControl.Visible = true;
			LoginControl.Activate(message);
			if (AgentChanged != null)
			{
				AgentChanged(this, EventArgs.Empty);
			}
		}

		#endregion

		#region Contents

		/// <summary>
		/// Reads the agent's managed folders again and refreshes the selected folder's details.
		/// </summary>
		public void RefreshContents()
		{
			if (m_agent == null)
			{
				return;
			}
			HandleExceptions(delegate
			{
				List<ManagedFolder> folders = m_agent.ManagedFolders;
				new Support.SelectionPreserver(FoldersListView, delegate
				{
					FoldersListView.Items.Clear();
					foreach (ManagedFolder folder in folders)
					{
						folder.Agent = m_agent;
						FoldersListView.Items.Add(new FolderListViewItem(folder));
					}
				});
				ShowSelectedFolder();
			});
		}

		private void ShowSelectedFolder()
		{
			ManagedFolder folder = SelectedFolder;
			ServiceTabControl.Visible = folder != null;
			if (folder == null)
			{
				return;
			}
			HandleExceptions(delegate
			{
				ManagedFolderTree.FolderNode node = new ManagedFolderTree.FolderNode(folder);
				IVolumeImagingService imaging = folder.FindService<IVolumeImagingService>();
				if (FolderDetails != null && m_detailsFolderId == folder.Id)
				{
					FolderDetails.Update(node, imaging);
				}
				else
				{
					// Another folder gets a control of its own, with the date range of its latest backups.
					if (FolderDetails != null)
					{
						FolderDetails.Dispose();
					}
					FolderDetails = new FolderDetailsControl(node);
					FolderDetails.Dock = DockStyle.Fill;
					DetailsTabPage.Controls.Add(FolderDetails);
					FolderDetails.BringToFront();
					m_detailsFolderId = folder.Id;
				}
				FailuresGroupBox.RefreshContents(folder.FindService<IVerificationService>(),
					folder.FindService<IConsolidationService>(), folder.FindService<IRetentionService>());
				BackupsPanel.RefreshContents(imaging);
				VerificationPanel.RefreshContents(folder.FindService<IVerificationService>());
				ConsolidationPanel.RefreshContents(folder.FindService<IConsolidationService>());
				ReplicationPanel.RefreshContents(folder.FindService<IReplicationService>(), folder);
				HeadStartPanel.RefreshContents(folder.FindService<IHeadStartService>(), folder);
			});
		}

		#endregion

		#region Errors

		private void HandleExceptions(MethodInvoker action)
		{
			try
			{
				action.Invoke();
			}
			catch (Exception exception)
			{
				ShowThreadException(this, new ThreadExceptionEventArgs(exception));
			}
		}

		private void ShowThreadException(object sender, ThreadExceptionEventArgs e)
		{
			Support.Tracer.Instance.Write("AgentView", e.Exception);
			Forms.MessageBox.ShowError(ParentForm, e.Exception.Message, ParentForm == null ? Text : ParentForm.Text);
		}

		#endregion

		private void InitializeComponent()
		{
			LoginControl = new AgentLoginControl();
			WaitControl = new AgentWaitControl();
			ContentSplitter = new SplitContainer();
			FoldersListView = new ListView();
			ServiceTabControl = new TabControl();
			DetailsTabPage = new TabPage();
			FailuresGroupBox = new FailuresGroupBox();
			BackupsPanel = new BackupsPanel();
			VerificationPanel = new VerificationPanel();
			ConsolidationPanel = new ConsolidationPanel();
			ReplicationPanel = new ReplicationPanel();
			HeadStartPanel = new HeadStartPanel();
			ContentSplitter.Panel1.SuspendLayout();
			ContentSplitter.Panel2.SuspendLayout();
			ContentSplitter.SuspendLayout();
			SuspendLayout();
			//
			// LoginControl
			//
			LoginControl.Dock = DockStyle.Fill;
			LoginControl.Name = "LoginControl";
			//
			// WaitControl
			//
			WaitControl.Dock = DockStyle.Top;
			WaitControl.Name = "WaitControl";
			WaitControl.Visible = false;
			//
			// FoldersListView: the managed folders, sorted by FolderListViewSortComparer.
			//
			UltraListViewSubItemColumn sizeColumn = new UltraListViewSubItemColumn("Size");
			UltraListViewSubItemColumn filesColumn = new UltraListViewSubItemColumn("Files");
			UltraListViewSubItemColumn pathColumn = new UltraListViewSubItemColumn("Path");
			UltraListViewSubItemColumn freeColumn = new UltraListViewSubItemColumn("Free");
			sizeColumn.Text = "Size";
			filesColumn.Text = "Image Files";
			pathColumn.Text = "Path";
			pathColumn.Width = 300;
			freeColumn.Text = "Free";
			FoldersListView.SubItemColumns.AddRange(new UltraListViewSubItemColumn[] { sizeColumn, filesColumn, pathColumn, freeColumn });
			FoldersListView.MainColumn.Text = "Imaged Computer";
			FoldersListView.MainColumn.Width = 160;
			FoldersListView.MainColumn.SortComparer = new FolderListViewSortComparer(FoldersListView.MainColumn);
			foreach (UltraListViewSubItemColumn column in FoldersListView.SubItemColumns)
			{
				column.SortComparer = new FolderListViewSortComparer(column);
			}
			FoldersListView.MainColumn.Sorting = Sorting.Ascending;
			FoldersListView.AutoSizedColumn = pathColumn;
			FoldersListView.Dock = DockStyle.Fill;
			FoldersListView.Name = "FoldersListView";
			FoldersListView.View = UltraListViewStyle.Details;
			FoldersListView.ItemSettings.SelectionType = SelectionType.Single;
			FoldersListView.ItemSettings.HideSelection = false;
			FoldersListView.ViewSettingsDetails.AllowColumnSorting = true;
			FoldersListView.ViewSettingsDetails.ColumnsShowSortIndicators = true;
			FoldersListView.ViewSettingsDetails.FullRowSelect = true;
			//
			// ServiceTabControl: the selected folder's details and its five services.
			//
			DetailsTabPage.Text = "Details";
			DetailsTabPage.Controls.Add(FailuresGroupBox);
			FailuresGroupBox.Dock = DockStyle.Top;
			ServiceTabControl.TabPages.Add(DetailsTabPage);
			AddServiceTab("Backups", BackupsPanel, Resources.Backups_16x16, Resources.Backups_Failure_16x16);
			AddServiceTab("Verification", VerificationPanel, Resources.Folder_Verification_16x16, Resources.Activity_Issue_16x16);
			AddServiceTab("Consolidation", ConsolidationPanel, Resources.Folder_Consolidation_16x16, Resources.Activity_Issue_16x16);
			AddServiceTab("Replication", ReplicationPanel, Resources.Computer_Networked_16x16, Resources.Activity_Issue_16x16);
			AddServiceTab("HeadStart", HeadStartPanel, Resources.HeadStart_16x16, Resources.HeadStart_Failure_16x16);
			ServiceTabControl.Dock = DockStyle.Fill;
			ServiceTabControl.Name = "ServiceTabControl";
			ServiceTabControl.Visible = false;
			//
			// ContentSplitter
			//
			ContentSplitter.Dock = DockStyle.Fill;
			ContentSplitter.Orientation = Orientation.Horizontal;
			ContentSplitter.Panel1.Controls.Add(FoldersListView);
			ContentSplitter.Panel2.Controls.Add(ServiceTabControl);
			ContentSplitter.FixedPanel = FixedPanel.Panel1;
			ContentSplitter.Visible = false;
			//
			// AgentView
			//
			Controls.Add(ContentSplitter);
			Controls.Add(WaitControl);
			Controls.Add(LoginControl);
			Name = "AgentView";
			Size = new System.Drawing.Size(700, 560);
			ContentSplitter.Panel1.ResumeLayout(false);
			ContentSplitter.Panel2.ResumeLayout(false);
			ContentSplitter.ResumeLayout(false);
			ResumeLayout(false);
		}

		private void AddServiceTab(string text, ServicePanel panel, System.Drawing.Image icon, System.Drawing.Image failureIcon)
		{
			ServiceTabPage page = new ServiceTabPage();
			page.Text = text;
			page.TabIconNormal = icon;
			page.TabIconFailure = failureIcon;
			panel.Dock = DockStyle.Fill;
			page.Controls.Add(panel);
			ServiceTabControl.TabPages.Add(page);
		}
	}
}
