/*
 * Wraps a location as a dropdown value stored in DataValue, showing its path or, when the path is
 * empty, its name.
 */
using System;
using Infragistics.Win;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
	public class LocationValueListItem : ValueListItem
	{
		public LocationValueListItem(Location location)
		{
			Location = location;
		}

		public Location Location
		{
			get
			{
				return (Location)DataValue;
			}
			set
			{
				DataValue = value;
				DisplayText = value.Path != String.Empty ? value.Path : value.Name;
			}
		}
	}
}
