using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.CalendarCombo;

namespace SybeVan.ImageManager.Client.Properties
{
	/// <summary>
	/// Sets the texts of controls, columns, explorer bar groups and items from the Strings resources.
	/// Localize keeps the designer's text when the key has no (or an empty) resource;
	/// LocalizeIgnoreDefault always takes the resource.
	/// </summary>
	public class Localizer
	{
		public void Localize(Control control, string key)
		{
			control.Text = GetString(key, control.Text);
		}

		public void LocalizeIgnoreDefault(Control control, string key)
		{
			control.Text = Strings.ResourceManager.GetString(key, Strings.Culture);
		}

		/// <summary>A calendar combo's own text is its date, so only its date buttons take the text.</summary>
		public void Localize(UltraCalendarCombo editor, string key)
		{
			foreach (DateButton dateButton in editor.DateButtons)
			{
				Localize(dateButton, key);
			}
		}

		public void Localize(DateButton dateButton, string key)
		{
			dateButton.Caption = GetString(key, dateButton.Caption);
		}

		public void Localize(ToolStripItem item, string key)
		{
			item.Text = GetString(key, item.Text);
		}

		public void Localize(UltraListViewColumnBase column, string key)
		{
			column.Text = GetString(key, column.Text);
		}

		public void Localize(UltraExplorerBarGroup group, string key)
		{
			group.Text = GetString(key, group.Text);
		}

		public void Localize(UltraExplorerBarItem item, string key, string tooltipKey)
		{
			item.Text = GetString(key, item.Text);
			item.ToolTipText = GetString(tooltipKey, item.ToolTipText);
		}

		private static string GetString(string key, string defaultText)
		{
			string text = Strings.ResourceManager.GetString(key, Strings.Culture);
			return string.IsNullOrEmpty(text) ? defaultText : text;
		}
	}
}
