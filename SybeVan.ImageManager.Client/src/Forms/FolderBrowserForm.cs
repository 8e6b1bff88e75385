using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Forms
{
	/// <summary>
	/// Picks a folder on the agent's machine: its logical drives, each opening into its directories
	/// as they are read from the agent.
	/// </summary>
	public class FolderBrowserForm : SettingsForm
	{
		private IAgent2 m_agent;
		private string m_selectedPath;
		private TreeView FoldersTreeView;

		public FolderBrowserForm(IAgent agent)
		{
			m_agent = (IAgent2)agent;
			FoldersTreeView = new TreeView();
			FoldersTreeView.Dock = DockStyle.Fill;
			FoldersTreeView.HideSelection = false;
			FoldersTreeView.BeforeExpand += FoldersTreeView_BeforeExpand;
			FoldersTreeView.AfterSelect += delegate { OkButton.Enabled = FoldersTreeView.SelectedNode != null; };
			Controls.Add(FoldersTreeView);
			FoldersTreeView.BringToFront();
			ClientSize = new System.Drawing.Size(380, 420);
			OkButton.Enabled = false;
			Text = "Start Managing Folder";
			LoadSettings += FolderBrowserForm_LoadSettings;
			SaveSettings += FolderBrowserForm_SaveSettings;
		}

		/// <summary>
		/// The full path of the picked folder.
		/// </summary>
		public string SelectedPath
		{
			get { return m_selectedPath; }
		}

		private void FolderBrowserForm_SaveSettings(object sender, System.ComponentModel.CancelEventArgs e)
		{
			m_selectedPath = (string)FoldersTreeView.SelectedNode.Tag;
		}

		private void FolderBrowserForm_LoadSettings(object sender, EventArgs e)
		{
			foreach (LogicalDrive drive in m_agent.GetLogicalDrives())
			{
				FoldersTreeView.Nodes.Add(NewNode(drive.Name, drive.Name));
			}
		}

		private static TreeNode NewNode(string text, string path)
		{
			TreeNode node = new TreeNode(text);
			node.Tag = path;
			// A placeholder child until the directories are read.
			node.Nodes.Add(new TreeNode());
			return node;
		}

		private void FoldersTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			if (e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Tag != null)
			{
				return;
			}
			HandleExceptions(delegate
			{
				e.Node.Nodes.Clear();
				List<string> directories = m_agent.GetDirectories((string)e.Node.Tag);
				directories.Sort(StringComparer.OrdinalIgnoreCase);
				foreach (string directory in directories)
				{
					e.Node.Nodes.Add(NewNode(System.IO.Path.GetFileName(directory.TrimEnd('/', '\\')), directory));
				}
			});
		}
	}
}
