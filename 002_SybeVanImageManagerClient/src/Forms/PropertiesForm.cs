using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SybeVan.ImageManager.Client.Forms
{
	/// <summary>
	/// The plainest settings dialog: a property grid on the settings object, whose nested settings
	/// open as expandable rows. The grid edits the object itself; the caller saves it on OK.
	/// </summary>
	public class PropertiesForm : SettingsForm
	{
		private PropertyGrid PropertyGrid;

		public PropertiesForm(object settings, string caption)
		{
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(settings))
			{
				if (property.PropertyType.IsClass && property.PropertyType != typeof(string))
				{
					TypeDescriptor.AddAttributes(property.PropertyType, new TypeConverterAttribute(typeof(ExpandableObjectConverter)));
				}
			}
			PropertyGrid = new PropertyGrid();
			PropertyGrid.Dock = DockStyle.Fill;
			PropertyGrid.ToolbarVisible = false;
			PropertyGrid.SelectedObject = settings;
			Controls.Add(PropertyGrid);
			PropertyGrid.BringToFront();
			ClientSize = new System.Drawing.Size(420, 420);
			OkButton.Location = new System.Drawing.Point(ButtonPanel.Width - 170, 12);
			CancelButton_.Location = new System.Drawing.Point(ButtonPanel.Width - 87, 12);
			Text = caption;
		}

		/// <summary>
		/// Shows the settings; true when the user clicked OK.
		/// </summary>
		public static bool Edit(IWin32Window owner, object settings, string caption)
		{
			using (PropertiesForm form = new PropertiesForm(settings, caption))
			{
				return form.ShowDialog(owner) == DialogResult.OK;
			}
		}
	}
}
