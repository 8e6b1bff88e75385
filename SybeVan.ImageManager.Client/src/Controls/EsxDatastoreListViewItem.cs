/*
 * Shows one vSphere datastore as a list view row named from its summary, with three sub-items
 * built from the same datastore, and keeps the datastore for callers.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using SybeVan.ImageManager.Client.Support;
using VMware.Vim;

namespace SybeVan.ImageManager.Client.Controls
{
	public partial class EsxDatastoreListViewItem : UltraListViewItem
	{
		Datastore m_datastore;

		public EsxDatastoreListViewItem(Datastore datastore)
			: base(datastore.Summary.Name, new UltraListViewSubItem[] { new CapacitySubItem(datastore), new TypeSubItem(datastore), new AccessSubItem(datastore) })
		{
			m_datastore = datastore;
		}

		public Datastore Datastore { get { return m_datastore;  } }

		class CapacitySubItem : UltraListViewSubItem
		{
			/// <summary>
			/// Summary capacity is divided by 1024 before formatting, e.g. 1073741824 becomes
			/// 1048576, the same kilobyte unit EsxVmdkTreeNode hands to ByteSize.
			/// </summary>
			public CapacitySubItem(Datastore datastore) : base(new ByteSize((ulong)datastore.Summary.Capacity / 1024).ToString(), null) { }
		}

		class TypeSubItem : UltraListViewSubItem
		{
			public TypeSubItem(Datastore datastore) : base(datastore.Summary.Type, null) { }
		}
	}
}
