/*
 * Builds an infrastructure tree node for a vSphere managed object reference by picking an
 * initialiser for the object's type and loading entity views through the shared VimClient. Each
 * initialiser sets the node's text and icon and fills the container entity and an optional
 * resource pool, which the public properties expose. ChildrenContainers reads those two fields to
 * give callers the references for the next tree level. The string constructor makes a plain
 * labelled node with both fields left null.
 */
using System;
using System.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using SybeVan.ImageManager.Client.Support;
using VMware.Vim;

namespace SybeVan.ImageManager.Client.Controls
{
	public class EsxContainerTreeNode : UltraTreeNode
	{
		private readonly VimClient m_client;
		ManagedEntity m_container;
		ResourcePool m_resourcePool;

		private void CreateDatacenter(ManagedObjectReference moref)
		{
			var d = (Datacenter)m_client.GetView(moref, null);
			// A datacenter node stands for its host folder, so ChildrenContainers later lists the
			// host folder's child entities, not the datacenter itself.
			m_container = (Folder)m_client.GetView(d.HostFolder, null);
			m_resourcePool = null;
			Text = d.Name;
			Override.NodeAppearance.Image = Properties.Resources.EsxBrowser_Datacenter_16x16;
			Override.NodeSpacingBefore = 4;
			// Datacenter children keep server order, while resource pool nodes sort their children
			// ascending.
			this.Nodes.Override.Sort = SortType.None;
		}

		private void CreateFolder(ManagedObjectReference moref)
		{
			m_container = (Folder)m_client.GetView(moref, null);
			m_resourcePool = null;
			Text = m_container.Name;
			Override.NodeAppearance.Image = Properties.Resources.EsxBrowser_HostFolder_16x16;
		}

		private void CreateClusterComputeResource(ManagedObjectReference moref)
		{
			m_container = (ClusterComputeResource)m_client.GetView(moref, null);
			// Clusters and hosts keep both the entity and its root resource pool; once a pool is
			// set, ChildrenContainers returns the pool's child pools instead of folder entries.
			m_resourcePool = (ResourcePool)m_client.GetView(((ClusterComputeResource)m_container).ResourcePool, null);
			Text = m_container.Name;
			Override.NodeAppearance.Image = Properties.Resources.EsxBrowser_Cluster_16x16;
		}

		private void CreateComputeResource(ManagedObjectReference moref)
		{
			m_container = (ComputeResource)m_client.GetView(moref, null);
			m_resourcePool = (ResourcePool)m_client.GetView(((ComputeResource)m_container).ResourcePool, null);
			Text = m_container.Name;
			Override.NodeAppearance.Image = Properties.Resources.EsxBrowser_Host_16x16;
		}

		private void CreateResourcePool(ManagedObjectReference moref)
		{
			m_resourcePool = (ResourcePool)m_client.GetView(moref, null);
			// The container becomes the pool's owning compute resource, so Container is never the
			// pool itself.
			m_container = (ComputeResource)m_client.GetView(m_resourcePool.Owner, null);
			Text = m_resourcePool.Name;
			Override.NodeAppearance.Image = Properties.Resources.EsxBrowser_ResourcePool_16x16;
			Nodes.Override.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
		}

		private void CreateVirtualApp(ManagedObjectReference moref)
		{
			// Fills the same fields as a resource pool; only the icon is replaced.
			CreateResourcePool(moref);
			Override.NodeAppearance.Image = Properties.Resources.EsxBrowser_VirtualApplication_16x16;
		}

		private void CreateUnknown(ManagedObjectReference moref)
		{
			m_resourcePool = null;
			m_container = null;
			Text = moref.Type + " " + moref.Value;
			Override.NodeAppearance.Image = Properties.Resources.Activity_Unknown_16x16;
			// Both fields are null here, so no expansion indicator is shown.
			Override.ShowExpansionIndicator = ShowExpansionIndicator.Never;
		}

		internal class SupportedManagedType
		{
			public readonly Type type;
			public readonly Action<EsxContainerTreeNode, ManagedObjectReference> factory;

			public SupportedManagedType(Type t, Action<EsxContainerTreeNode, ManagedObjectReference> f)
			{
				type = t;
				factory = f;
			}
		}

		/// <summary>
		/// Array order matters only for the assignable fallback: an unlisted type derived from a
		/// listed one takes the first listed base that accepts it.
		/// </summary>
		static SupportedManagedType[] supportedNodeTypes = new SupportedManagedType[]
		{
			new SupportedManagedType(typeof(Datacenter),					(t, r) => t.CreateDatacenter(r)),
			new SupportedManagedType(typeof(Folder),						(t, r) => t.CreateFolder(r)),
			new SupportedManagedType(typeof(ClusterComputeResource),		(t, r) => t.CreateClusterComputeResource(r)),
			new SupportedManagedType(typeof(ComputeResource),				(t, r) => t.CreateComputeResource(r)),
			new SupportedManagedType(typeof(VirtualApp),					(t, r) => t.CreateVirtualApp(r)),
			new SupportedManagedType(typeof(ResourcePool),					(t, r) => t.CreateResourcePool(r)),
		};

		public EsxContainerTreeNode(VimClient client, ManagedObjectReference moref)
			: base(moref.ToString())
		{
			m_client = client;

			SupportedManagedType find = null;
			// A moref type such as "Datacenter" resolves to VMware.Vim.Datacenter in VimClient's
			// assembly; an unknown name yields null without throwing.
			var realType = m_client.GetType().Assembly.GetType(String.Format("VMware.Vim.{0}", moref.Type), false);
			if (realType != null)
			{
				// An exact type match wins before any assignable match is tried.
				find = supportedNodeTypes.FirstOrDefault(t => t.type == realType);
				if (find == null) find = supportedNodeTypes.FirstOrDefault(t => t.type.IsAssignableFrom(realType));
			}

			if (find != null)
			{
				find.factory(this, moref);
			}
			else
			{
				Tracer.Instance.WriteLine("Unexpected ESX entity type '{0}'.", moref.Type);
				CreateUnknown(moref);
			}
		}

		public EsxContainerTreeNode(string text)
			: base(text, text)
		{
		}

		public ManagedEntity Container { get { return m_container; } }
		public ResourcePool ResourcePool { get { return m_resourcePool; } }
		/// <summary>
		/// Yields an empty array rather than null when no pool is set, unlike ChildrenContainers.
		/// </summary>
		public ManagedObjectReference[] ResourcePoolMoRefs { get { return m_resourcePool != null ?  m_resourcePool.resourcePool : new ManagedObjectReference[] { }; } }

		public ManagedObjectReference[] ChildrenContainers
		{
			get
			{
				if (m_resourcePool != null) return m_resourcePool.resourcePool;
				var folder = Container as Folder;
				// Unknown nodes and text-only nodes end here with null.
				if (folder == null) return null;
				return folder.ChildEntity;
			}
		}
	}
}
