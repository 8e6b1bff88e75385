using System;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using Microsoft.Win32;
using SybeVan.ImageManager.Client.Support;

namespace SybeVan.ImageManager.Client.Controls
{
	public class ListView : Infragistics.Win.UltraWinListView.UltraListView
	{
		private bool m_hotTrackColumnHeaders = true;
		private AppearanceBase m_hotTrackColumnAppearance;
		private UltraListViewColumnBase m_autoSizedColumn;

		public ListView()
		{
			InitializeComponent();
			m_hotTrackColumnAppearance = StyleLibrary.Instance.ListViewColumn_HotTrack;
		}

		[
			TypeConverter(typeof(ListViewColumnTypeConverter))
		]
		public UltraListViewColumnBase AutoSizedColumn
		{
			get { return m_autoSizedColumn; }
			set { m_autoSizedColumn = value; }
		}

		public bool HotTrackColumnHeaders
		{
			get
			{
				return m_hotTrackColumnHeaders;
			}
			set
			{
				m_hotTrackColumnHeaders = value;
			}
		}

		protected override void OnMouseEnterElement(UIElementEventArgs e)
		{
			base.OnMouseEnterElement (e);

			if (m_hotTrackColumnHeaders)
			{
				UltraListViewColumnHeaderUIElement columnHeader = e.Element as UltraListViewColumnHeaderUIElement;
				if (columnHeader != null && columnHeader.Column != null)
				{
					columnHeader.Column.HeaderAppearance = m_hotTrackColumnAppearance;
				}
			}
		}

		protected override void OnMouseLeaveElement(UIElementEventArgs e)
		{
			base.OnMouseLeaveElement (e);

			if (m_hotTrackColumnHeaders)
			{
				UltraListViewColumnHeaderUIElement columnHeader = e.Element as UltraListViewColumnHeaderUIElement;
				if (columnHeader != null && columnHeader.Column != null)
				{
					columnHeader.Column.HeaderAppearance = null;
				}
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged (e);

			if (Visible)
			{
				// Resize the auto-sized column when the control becomes visible in case it wasn't possible
				// to do it while it was hidden.
				ResizeAutoSizedColumn ();
			}
		}

		protected override void OnColumnResized(ColumnResizedEventArgs e)
		{
			base.OnColumnResized(e);

			// When any of the columns are resized (including the main column), resize the auto-sized column.
			if (e.Column != m_autoSizedColumn)
			{
				ResizeAutoSizedColumn ();
			}
		}

		protected override void OnResize(EventArgs eventArgs)
		{
			base.OnResize (eventArgs);

			// When the entire control is resized, resize the auto-sized column.
			ResizeAutoSizedColumn ();
		}

		private int DisplayWidth
		{
			// Returns the width of the control's display area minus borders and the width the scroll bar.
			get
			{
				int width = ClientRectangle.Width;

				if (BorderStyle != UIElementBorderStyle.None)
				{
					width -= 4;
				}

				if ((CurrentState & UltraListViewStates.NeedsVerticalScrollbar) == UltraListViewStates.NeedsVerticalScrollbar)
				{
					width -= SystemInformation.VerticalScrollBarWidth;
				}

				return width;
			}
		}

		private void ResizeAutoSizedColumn ()
		{
			if (m_autoSizedColumn != null && this.DesignMode == false)
			{
				// suspend the layout engine until after all of the resizing is complete.
				SuspendLayout();

				// figure out the remaining display width after the main column and all defined sub-columns are applied.
				int remainingWidth = DisplayWidth;

				// subtract the main column width if it isn't the auto-sized column.
				if (MainColumn != m_autoSizedColumn)
				{
					remainingWidth -= MainColumn.Width;
				}

				foreach (UltraListViewSubItemColumn itemColumn in SubItemColumns)
				{
					// subtract the sub-item column width if it isn't the auto-sized column.
					if (itemColumn != m_autoSizedColumn)
					{
						remainingWidth -= itemColumn.Width;
					}
				}

				// set its width to the remaining width.
				m_autoSizedColumn.Width = remainingWidth;

				// resume the layout engine and do a possible redraw.
				ResumeLayout(true);
			}
		}

		#region Designer Generated Code
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// ListView
			// 
			this.ItemSettings.HideSelection = false;
			this.ItemSettings.HotTracking = true;
			this.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
			this.ViewSettingsDetails.AllowColumnMoving = false;
			this.ViewSettingsDetails.ColumnAutoSizeMode = Infragistics.Win.UltraWinListView.ColumnAutoSizeMode.VisibleItemsAndHeader;
			this.ViewSettingsDetails.FullRowSelect = true;
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion Designer Generated Code
	}
}
