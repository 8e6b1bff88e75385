/*
 * Builds list view rows for locations, grouped by location type. Each LocationListViewItem shows
 * the location name, a path sub-item and a per-type icon. LocationListViewGroup.FindOrCreate keys
 * groups by the type's string form and keeps them sorted by type value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SybeVan.ImageManager.Interface;
using Infragistics.Win.UltraWinListView;
using System.Drawing;
using System.Collections;
using SybeVan.ImageManager.Client.Support;

namespace SybeVan.ImageManager.Client.Controls
{
	public class LocationListViewGroup: UltraListViewGroup
	{
		public static LocationListViewGroup FindOrCreate(UltraListView listView, LocationType locationType)
		{
			// A group is added only once per type, and re-sorting after each add keeps groups in
			// enum order whatever order types first appear in.
			if (listView.Groups.Exists(locationType.ToString()) == false)
			{
				listView.Groups.Add(new LocationListViewGroup(locationType));
				listView.Groups.Sort(new Comparer());
			}

			return (LocationListViewGroup)listView.Groups[locationType.ToString()];
		}

		public LocationListViewGroup(LocationType locationType)
		{
			Key = locationType.ToString();
			// The caption comes from the string resource named LocationSettingsForm_Type_ followed
			// by the type name.
			Text = Properties.Strings.ResourceManager.GetString(string.Format("LocationSettingsForm_Type_{0}", locationType));
			m_locationType = locationType;
		}

		public LocationType LocationType
		{
			get
			{
				return m_locationType;
			}
		}

		private class Comparer: IComparer
		{
			#region IComparer Members

			public int Compare(object x, object y)
			{
				return ((LocationListViewGroup)x).LocationType.CompareTo(((LocationListViewGroup)y).LocationType);
			}

			#endregion
		}
		private LocationType m_locationType;
	}


	public class LocationListViewItem : UltraListViewItem
	{
		public LocationListViewItem(Location location) : base(location.Name, new UltraListViewSubItem[] { new PathSubItem(location) })
		{
			// Cloud backup folders reuse the remote folder icon, so no
			// Location_CloudBackupFolder_16x16 resource is needed.
			Appearance.Image = Properties.Resources.ResourceManager.GetObject(string.Format("Location_{0}_16x16", (location.Type != LocationType.CloudBackupFolder) ? location.Type : LocationType.RemoteFolder));
			m_location = location;
		}

		public override void Dispose()
		{
			if (Appearance.Image != null)
			{
				((Image)(Appearance.Image)).Dispose();
				Appearance.Image = null;
			}

			base.Dispose();
		}

		public Location Location
		{
			get
			{
				return m_location;
			}
		}

		public void RefreshContents()
		{
			// Only the name is refreshed; the path sub-item keeps the path given at construction.
			Value = m_location.Name;
		}

		public class PathSubItem : UltraListViewSubItem
		{
			public PathSubItem(Location location)
				: base(location.Path, null)
			{
			}
		}

		private Location m_location;
	}
}
