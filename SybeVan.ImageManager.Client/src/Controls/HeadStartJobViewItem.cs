/*
 * Renders one replication job as a bordered block: a header label showing name, path, a state
 * suffix and an icon, above a details table with one row per target. Every child control forwards
 * mouse enter and leave, mouse down, double click and key down to the item, so the parent view
 * deals with a single control. Hover and selection flags feed Render, which recomputes the height
 * from the row count and recolors the children from one of three shared appearances.
 * RefreshContents rebuilds the rows from the job, while RefreshStatus only updates the existing
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTree;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;
using Infragistics.Win.UltraWinListView;

namespace SybeVan.ImageManager.Client.Controls {
  /// <summary>
  /// Represent a single HeadStart (Replication) job.
  /// </summary>
  public partial class HeadStartJobViewItem : UserControl {
	/// <summary>
	/// Whether the current item is selected or not.
	/// </summary>
	private bool	m_selected;

	/// <summary>
	/// Whether the mouse is over this control or not.
	/// </summary>
	private bool	m_hotTracked;

	/// <summary>
	/// Store a reference to the HeadStartJob that this item visually represents.
	/// </summary>
	private HeadStartJob m_job;

      /// <summary>
      /// Set from the job id in the constructor and replaceable through Key; RefreshContents resets
      /// Name to the id, not to this key.
      /// </summary>
      private string m_key = string.Empty;


      /// <summary>
	  /// Initialize a new instance of this class.
	  /// </summary>
	  /// <param name="job"></param>
	public HeadStartJobViewItem(HeadStartJob job) {
		// LocalizeComponent must run after InitializeComponent, because it rewrites the column
		// headers the designer created, whose text is a resource key.
		InitializeComponent();
		LocalizeComponent();

		m_job			 = job;
            // A null job throws here, before any appearance or content is set.
            m_key = m_job.Id.ToString();

		// These must be assigned before RefreshContents, because Render reads BackColor from them.
		m_normalAppearance	    = Support.StyleLibrary.Instance.Item_Normal;
		m_hotTrackAppearance    = Support.StyleLibrary.Instance.Item_HotTracked;
		m_selectedAppearance    = Support.StyleLibrary.Instance.Item_Selected;

		RefreshContents();
	}

      public HeadStartJob Job { get { return m_job; } }
      public string Key { get { return m_key; } set { m_key = value; } }

	  /// <summary>
	  /// Get/Set whether this item is selected
	  /// </summary>
	  public bool Selected {
		get { return m_selected; }
		set {
			// Render runs even when the value is unchanged, so assigning the current value still
			// resizes and recolors.
			if ( m_selected != value ) {
				m_selected = value;
			}
			Render();
		}
	  }

		/// <summary>
		/// Collects, in Items order, the items whose job state is Error; an empty view gives an
		/// empty list.
		/// </summary>
		public static List<HeadStartJobViewItem> FindAllFailures( HeadStartJobView view )
		{
			List<HeadStartJobViewItem> items = new List<HeadStartJobViewItem>( );

			foreach( HeadStartJobViewItem item in view.Items )
				if( item.Job.State == HeadStartState.Failure )
					items.Add( item );

			return items;
		}

	/// <summary>
	///	Refresh the visual contents of the item using the information contained in the bound HeadStartJob object.
	/// </summary>
	public void RefreshContents() {
		HeadStartState	jobState= m_job.State;

		// Name is reset to the job id on every refresh.
		this.Name = m_job.Id.ToString( );

		// Initialize other child controls
		HeaderLabel.Text            = String.Format( Properties.Strings.HeadStartJobViewItem_HeaderLabel, m_job.Name, m_job.Path );
		// Finalizing and Finalized each append two spaces and a suffix to the formatted header.
		if( jobState == HeadStartState.Finalizing )
			HeaderLabel.Text        += "  " + Properties.Strings.HeadStartJobViewItem_Header_Finalizing;
		if( jobState == HeadStartState.Finalized )
			HeaderLabel.Text        += "  " + Properties.Strings.HeadStartJobViewItem_Header_Finalized;

		// A disabled job shows the disabled icon whatever its state, so a disabled job in Error
		// never shows the failure icon.
		if( !m_job.IsEnabled )
			HeaderLabel.Appearance.Image        = Properties.Resources.HeadStart_Disabled_16x16;
		else if( jobState == HeadStartState.Finalizing )
			HeaderLabel.Appearance.Image        = Properties.Resources.HeadStart_Finalizing_16x16;
		else if( jobState == HeadStartState.Finalized )
			HeaderLabel.Appearance.Image        = Properties.Resources.HeadStart_Finalized_16x16;
		else if( jobState == HeadStartState.Failure )
			HeaderLabel.Appearance.Image        = Properties.Resources.HeadStart_Failure_16x16;
		else
			HeaderLabel.Appearance.Image        = Properties.Resources.HeadStart_16x16;

		TargetsListView.DrawFilter  = new NoFocusRectDrawFilter( );

		// Rows never highlight or select on their own; the whole item is highlighted through
		// Render instead.
		TargetsListView.ItemSettings.HotTracking    = false;
		TargetsListView.ItemSettings.SelectionType  = SelectionType.None;

		// Rows are rebuilt from scratch in target order; a job with no targets leaves an empty
		// table, and Render shrinks the item to match.
		TargetsListView.Items.Clear( );
		TargetsListView.Items.AddRange( m_job.Targets.ConvertAll<HeadStartTargetListViewItem>( ( HeadStartTarget t ) => { return new HeadStartTargetListViewItem( m_job, t ); } ).ToArray( ) );

		Render( );
	}

	/// <summary>
	/// Only rows already present are updated; targets added to or removed from the job appear only
	/// after RefreshContents.
	/// </summary>
	public void RefreshStatus( )
	{
		foreach( HeadStartTargetListViewItem hsti in TargetsListView.Items )
			hsti.RefreshStatus( );
	}

	/// <summary>
	///	Initiate a visual update.
	/// </summary>
	protected override void OnMouseEnter(EventArgs e) {
		base.OnMouseEnter(e);
		// The flag is set before Render so the hover appearance is chosen.
		m_hotTracked = true;
		Render();
	}

	/// <summary>
	///	Initiate a visual update.
	/// </summary>
	protected override void OnMouseLeave(EventArgs e) {
		base.OnMouseLeave(e);
		m_hotTracked = false;
		Render();
	}

	/// <summary>
	///	Initiate a visual update.
	/// </summary>
	private void ChildControl_MouseEnter(object sender, EventArgs e) {
		// Calling OnMouseEnter also raises the item's own MouseEnter event.
		this.OnMouseEnter(e);
	}

	/// <summary>
	///	Initiate a visual update.
	/// </summary>
	private void ChildControl_MouseLeave(object sender, EventArgs e) {
		this.OnMouseLeave(e);
	}

	/// <summary>
	///	Absorb mouse down event on inner controls and bubble it up to the outside.
	/// </summary>
	private void ChildControl_MouseDown(object sender, MouseEventArgs e) {
		// The event args pass through unchanged, so their coordinates stay relative to the child
		// that was clicked.
		this.OnMouseDown(e);
	}

	/// <summary>
	///	Absorb double click event on inner controls and bubble it up to the outside.
	/// </summary>
	private void ChildControl_DoubleClick(object sender, EventArgs e) {
		this.OnDoubleClick(e);
	}

	/// <summary>
	///	Absorb key down event on inner controls and bubble it up to the outside.
	/// </summary>
	private void ChildControl_KeyDown(object sender, KeyEventArgs e) {
		// Forwarding lets the parent view handle arrow keys pressed while a child has focus.
		this.OnKeyDown(e);
	}

	/// <summary>
	/// Repaint this control.
	/// </summary>
	private void Render() {
		// Dynamically determine height based on heights of child controls.
		int height =	SpacerTopLabel.Height +
					HeaderLabel.Height +
					( 21 + TargetsListView.Items.Count * 19 ) +
					SpacerBottomLabel.Height;

		// With three targets: 2 + 24 + (21 + 3 × 19) + 2 = 106, plus the horizontal scrollbar
		// height and 2; with a scrollbar height of 17 that gives 125.
		this.Height = height + SystemInformation.HorizontalScrollBarHeight + 2;

		// Select current visual style set.
		AppearanceBase appearance = null;
		// Hover takes precedence, so a selected item under the mouse shows the hover colors.
		if ( m_hotTracked ) {
			appearance = m_hotTrackAppearance;
		} else if ( m_selected ) {
			appearance = m_selectedAppearance;
		} else {
			appearance = m_normalAppearance;
		}

		// Update colors of child controls
		HeaderLabel.Appearance.BackColor   = appearance.BackColor;
		SpacerLeftLabel.Appearance.BackColor    = appearance.BackColor;
		SpacerRightLabel.Appearance.BackColor   = appearance.BackColor;
		TargetsListView.Appearance.BackColor    = appearance.BackColor;

		// Update colors of child controls
		HeaderLabel.Appearance.BackColor2   = appearance.BackColor2;
		SpacerLeftLabel.Appearance.BackColor2    = appearance.BackColor2;
		SpacerRightLabel.Appearance.BackColor2   = appearance.BackColor2;
		TargetsListView.Appearance.BackColor2   = appearance.BackColor2;

		// The panel's 1-pixel padding lets this color show as a border around the header and
		// table.
		TargetsPanel.BackColor = appearance.BorderColor;
	}
}
}
