using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace SybeVan.ImageManager.Client.Forms
{
	/// <summary>
	/// The plainest settings dialog: a property grid on the settings object's data members (or the
	/// named ones), whose nested settings open as expandable rows. The grid edits the object itself;
	/// the caller saves it on OK.
	/// </summary>
	public class PropertiesForm : SettingsForm
	{
		private PropertyGrid PropertyGrid;

		public PropertiesForm(object settings, string caption, params string[] names)
		{
			DataMembers members = new DataMembers(settings, names);
			foreach (PropertyDescriptor property in members.GetProperties())
			{
				if (property.PropertyType.IsClass && property.PropertyType != typeof(string))
				{
					TypeDescriptor.AddAttributes(property.PropertyType, new TypeConverterAttribute(typeof(ExpandableObjectConverter)));
				}
			}
			PropertyGrid = new PropertyGrid();
			PropertyGrid.Dock = DockStyle.Fill;
			PropertyGrid.ToolbarVisible = false;
			PropertyGrid.SelectedObject = members;
			Controls.Add(PropertyGrid);
			PropertyGrid.BringToFront();
			ClientSize = new System.Drawing.Size(420, 420);
			Text = caption;
		}

		/// <summary>
		/// Shows the settings; true when the user clicked OK.
		/// </summary>
		public static bool Edit(IWin32Window owner, object settings, string caption, params string[] names)
		{
			using (PropertiesForm form = new PropertiesForm(settings, caption, names))
			{
				return form.ShowDialog(owner) == DialogResult.OK;
			}
		}

		/// <summary>
		/// The settings object as the grid sees it: only its data members, or only the named ones.
		/// </summary>
		private class DataMembers : CustomTypeDescriptor
		{
			private string[] m_names;

			public DataMembers(object settings, string[] names)
				: base(TypeDescriptor.GetProvider(settings).GetTypeDescriptor(settings))
			{
				m_names = names;
			}

			public override PropertyDescriptorCollection GetProperties()
			{
				return GetProperties(null);
			}

			public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
			{
				List<PropertyDescriptor> members = new List<PropertyDescriptor>();
				foreach (PropertyDescriptor property in base.GetProperties(attributes))
				{
					if (property.Attributes[typeof(DataMemberAttribute)] != null
						&& (m_names.Length == 0 || Array.IndexOf(m_names, property.Name) >= 0))
					{
						members.Add(property);
					}
				}
				return new PropertyDescriptorCollection(members.ToArray());
			}
		}
	}
}
