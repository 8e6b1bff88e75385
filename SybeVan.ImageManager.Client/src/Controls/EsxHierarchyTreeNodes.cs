/*
 * Builds Infragistics tree nodes that show VMware datacenters and folders. Each node's key joins
 * the object's name with its managed object reference value, and its text is the name alone.
 * Folder nodes hold a Folder view, either fetched from a datacenter's VM folder or passed in
 * directly.
 */
using VMware.Vim;
using Infragistics.Win.UltraWinTree;

namespace SybeVan.ImageManager.Client.Controls
{
    public class EsxDatacenterTreeNode : UltraTreeNode
    {
        public EsxDatacenterTreeNode(Datacenter datacenter)
            : base( datacenter.Name + datacenter.MoRef.Value, datacenter.Name )
        {
            Override.NodeAppearance.Image
                = Properties.Resources.EsxBrowser_Datacenter_16x16;
            Override.NodeSpacingBefore = 4;
            Expanded = true;
        }
    }

    public class EsxFolderTreeNode : UltraTreeNode
    {
        private Folder m_folder;
        public EsxFolderTreeNode(Datacenter datacenter)
            : base( datacenter.Name + datacenter.MoRef.Value, datacenter.Name )
        {
            // Fetches the datacenter's VM folder from the server at construction, with no property
            // filter.
            m_folder = (Folder)datacenter.Client.GetView(datacenter.VmFolder,
                    null);
            Override.NodeAppearance.Image
                = Properties.Resources.EsxBrowser_Datacenter_16x16;
            Override.ExpandedNodeAppearance.Image
                = Properties.Resources.EsxBrowser_Datacenter_16x16;
        }

        /// <summary>
        /// This overload sets no image.
        /// </summary>
        public EsxFolderTreeNode(Folder folder)
            : base( folder.Name + folder.MoRef.Value, folder.Name )
        {
            m_folder = folder;
        }

        public Folder Folder
        {
            get { return m_folder; }
        }
    }
}
