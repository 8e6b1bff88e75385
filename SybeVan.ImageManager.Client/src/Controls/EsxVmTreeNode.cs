/*
 * Tree node for one virtual machine, keyed by name plus managed object value, with an icon chosen
 * from its power state when constructed.
 */
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using SybeVan.ImageManager.Client.Support;
using VMware.Vim;

namespace SybeVan.ImageManager.Client.Controls
{
	public class EsxVmTreeNode : UltraTreeNode
	{
		VirtualMachine m_vm;

		public EsxVmTreeNode(VirtualMachine vm, bool hasDisks)
			: base(vm.Name + vm.MoRef.Value, vm.Name)
		{
			m_vm = vm;

			switch (m_vm.Runtime.PowerState)
			{
				case VirtualMachinePowerState.poweredOn:
					Override.NodeAppearance.Image = Properties.Resources.EsxBrowser_VirtualMachine_Running_16x16;
					break;

				case VirtualMachinePowerState.suspended:
					Override.NodeAppearance.Image = Properties.Resources.EsxBrowser_VirtualMachine_Paused_16x16;
					break;

				default:
					// Powered-off and every other state share the plain icon.
					Override.NodeAppearance.Image = Properties.Resources.EsxBrowser_VirtualMachine_16x16;
					break;
			}

			// Known disks make the control check for children when the node is displayed;
			// otherwise the check waits until the node is expanded.
			Override.ShowExpansionIndicator = hasDisks ? ShowExpansionIndicator.CheckOnDisplay : ShowExpansionIndicator.CheckOnExpand;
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

		/// <summary>
		/// The setter swaps the VM view without updating the icon or text.
		/// </summary>
		public VirtualMachine VirtualMachine { get { return m_vm; } set { m_vm = value; } }
	}
}
