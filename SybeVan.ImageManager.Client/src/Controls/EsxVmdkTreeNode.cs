/*
 * Leaf tree node for one virtual disk of a VM, holding its path and capacity in kilobytes for
 * callers.
 */
using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;
using VMware.Vim;

namespace SybeVan.ImageManager.Client.Controls
{
	public class EsxVmdkTreeNode : UltraTreeNode
	{
		EsxPath m_path;
		long m_sizeKB;

		public EsxVmdkTreeNode(VirtualMachine vm, VirtualDisk disk)
		{
			// The path pairs the VM's managed object value with the disk's backing file name; the
			// cast requires a file-backed disk and throws otherwise.
			m_path = new EsxPath(vm.MoRef.Value, ((VirtualDeviceFileBackingInfo)disk.Backing).FileName);
			m_sizeKB = disk.CapacityInKB;

			// The key uses the full path form while the text shows the native path with the size
			// formatted from kilobytes.
			Key = m_path.FullPath;
			Text = String.Format("{0} ({1})", m_path.NativePath, new ByteSize((ulong)m_sizeKB));
			Override.NodeAppearance.Image = Properties.Resources.EsxBrowser_Vmdk_16x16;
			// Disks have no children, so no expander is shown.
			Override.ShowExpansionIndicator = ShowExpansionIndicator.Never;
		}

		public override void Dispose()
		{
			if (Override.NodeAppearance.Image != null)
			{
				((Image)Override.NodeAppearance.Image).Dispose();
				Override.NodeAppearance.Image = null;
			}
			base.Dispose();
		}

		public EsxPath Path { get { return m_path; } }
		public long VmdkSizeKB { get { return m_sizeKB; } }
	}
}
