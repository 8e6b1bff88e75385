/*
 * Tree node for a vSphere VM folder, built either from a datacenter, loading its VM folder view
 * and showing the datacenter icon, or directly from a folder with no icon. The key joins name and
 * managed object value so same-named nodes stay distinct.
 */
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using SybeVan.ImageManager.Client.Support;
using VMware.Vim;

namespace SybeVan.ImageManager.Client.Controls
{
	public class EsxVmFolderTreeNode : UltraTreeNode
	{
		Folder m_folder;

		public EsxVmFolderTreeNode(Datacenter datacenter)
			: base(datacenter.Name + datacenter.MoRef.Value, datacenter.Name)
		{
			m_folder = (Folder)datacenter.Client.GetView(datacenter.VmFolder, null);

			Override.NodeAppearance.Image = Properties.Resources.EsxBrowser_Datacenter_16x16;
			Override.ExpandedNodeAppearance.Image = Properties.Resources.EsxBrowser_Datacenter_16x16;
		}

		public override void Dispose()
		{
			// Only datacenter-built nodes set an image, so folder-built nodes skip this disposal.
			if (Override.NodeAppearance.Image != null)
			{
				((Image)Override.NodeAppearance.Image).Dispose();
				Override.NodeAppearance.Image = null;
			}
			base.Dispose();
		}

		public EsxVmFolderTreeNode(Folder folder)
			: base(folder.Name + folder.MoRef.Value, folder.Name)
		{
			m_folder = folder;
		}

		public Folder Folder { get { return m_folder; } }
	}
}
