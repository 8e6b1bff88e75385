/*
 * Shows one agent view as an explorer-bar item. The item starts with a placeholder caption and
 * changes to "host : port" when its view raises Connecting. IsNew relies on that change to pick
 * out items that have never connected.
 */
using SybeVan.ImageManager.Client.Properties;
using System;

namespace SybeVan.ImageManager.Client.Controls
{
	public class AgentExplorerBarItem : Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem
	{

		private AgentView m_view;

		/// <summary>
		/// A new GUID as the key keeps every item distinct.
		/// </summary>
		public AgentExplorerBarItem(AgentView view)
			: base(Guid.NewGuid().ToString())
		{

			m_view = view;
			this.m_view.Connecting += AgentView_Connecting;
			this.Text = Strings.AgentExplorerBarItem_New;
		}

		public bool IsNew
		{
			get
			{
				return this.Text == Strings.AgentExplorerBarItem_New;
			}
		}

		public AgentView View
		{
			get
			{
				return m_view;
			}
		}

		private void AgentView_Connecting(object sender, EventArgs e)
		{
			this.Text = string.Format("{0} : {1}", this.m_view.Host, this.m_view.Port);
		}

	}
}
