/*
 * Stacks job items top to bottom and tracks which of them is selected. The item collection's
 * insert, remove and clear events drive adding and removing child controls and attaching the
 * item's mouse and key handlers. Selection changes through mouse down, the Up and Down keys, or
 * the SelectedItem and SelectedIndex setters, all ending in the SelectedItem setter, which raises
 * SelectedItemChanged only when the selection really changes. Double clicks are re-raised with the
 * clicked item as sender.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// A set of HeadStartJobView instances presented in a table-like layout.
    /// </summary>
    public partial class HeadStartJobView : UserControl
    {
	  /// <summary>
	  /// Notify interested parties that the SelectedIndex or SelectedItem has changed.
	  /// </summary>
	  public event EventHandler SelectedItemChanged;

	  /// <summary>
	  /// Notify interested parties that the SelectedItem has been clicked on.
	  /// </summary>
	  public event EventHandler SelectedItemDoubleClicked;

        /// <summary>
        /// Collection of HeadStartJobViewItem's to be displayed in this control.
        /// </summary>
        private HeadStartJobViewItemCollection		m_items;

        /// <summary>
        /// Initialize a new instance of this class.
        /// </summary>
        public HeadStartJobView()
        {
            InitializeComponent();

            // Handlers are attached right after creating the collection, so every item inserted
            // later is turned into a child control.
            m_items = new HeadStartJobViewItemCollection( );
            m_items.ItemInserted += new EventHandler<HeadStartJobViewItemEventArgs>( Items_ItemInserted );
            m_items.ItemRemoved += new EventHandler<HeadStartJobViewItemEventArgs>( Items_ItemRemoved );
            m_items.ItemsCleared += new EventHandler( Items_ItemsCleared );
        }

        /// <summary>
        /// Get a projection of the underlying collection of HeadStartJobViewItem's currently being rendered.
        /// </summary>
        public HeadStartJobViewItemCollection Items
        {
            get { return m_items; }
        }

	/// <summary>
	/// Get or set which item is selected based on a reference equality test with HeadStartJobViewItem.
	/// </summary>
	public HeadStartJobViewItem SelectedItem {
	    // The selection is not stored separately; it is found by searching the items for the one
	    // whose Selected flag is set.
	    get { return m_items.Find( ( HeadStartJobViewItem i ) => { return i.Selected; } ); }
	    set {
		HeadStartJobViewItem oldSelection = SelectedItem;
		HeadStartJobViewItem newSelection = value;

		// The comparison is by reference, so assigning the item already selected does nothing and
		// raises no event.
		if( newSelection != oldSelection ) {
		    // Clearing every item first leaves at most one selected; each assignment repaints that
		    // item.
		    m_items.ForEach( ( HeadStartJobViewItem i ) => { i.Selected = false; } );

		    if( newSelection != null )
			newSelection.Selected = true;

		    if( SelectedItemChanged != null )
			SelectedItemChanged( this, new EventArgs( ) );
		}
	    }
	}

	/// <summary>
	/// Get or set which item is selected based on the index into the Items array.
	/// </summary>
	public int SelectedIndex {
	    get { return m_items.IndexOf(SelectedItem); }
	    set {
		// Only the upper bound is checked: with 3 items, 3 throws and 2 selects the last; -1
		// clears the selection, and values below -1 go straight to the indexer.
		if( value > m_items.Count - 1 )
		    throw new IndexOutOfRangeException( string.Format( "HeadStartJobView.SelectedIndex greater than HeadStartJobView.Items.Count. value = {0}", value ) );

		SelectedItem = ( value == -1 ) ? null : m_items[ value ];
	    }
	}

        /// <summary>
        /// Handle the insertion of HeadStartJobViewItem's by adding them as child controls.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Items_ItemInserted( object sender, HeadStartJobViewItemEventArgs e )
        {
            // Add control to visual layout
            this.Controls.Add( e.Item );
            // BringToFront moves the new item to the front of the z-order, which is docked last,
            // so it sits below the items added earlier and the stack keeps insertion order.
            e.Item.Dock = DockStyle.Top;
            e.Item.BringToFront( );

		    // Add mouse events
		    e.Item.MouseDown +=new MouseEventHandler(Item_MouseDown);
		    e.Item.DoubleClick +=new EventHandler(Item_DoubleClick);
		    e.Item.KeyDown += new KeyEventHandler( Item_KeyDown );
        }

        /// <summary>
        /// Handle the removal of HeadStartJobViewItem's by removing them as child controls.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Items_ItemRemoved( object sender, HeadStartJobViewItemEventArgs e )
        {
            this.Controls.Remove( e.Item );

		    // Detaching the handlers stops a removed item from changing selection or raising
		    // events in this view.
		    e.Item.MouseDown -= new MouseEventHandler( Item_MouseDown );
		    e.Item.DoubleClick -= new EventHandler( Item_DoubleClick );
		    e.Item.KeyDown -= new KeyEventHandler( Item_KeyDown );

		    // The removed item is already out of the collection: when no item left is selected,
		    // SelectedItemChanged is raised directly; otherwise the selection is cleared through SelectedItem.
		    if( e.Item.Selected ) {
				if( SelectedItem == null ) {
				if( SelectedItemChanged != null )
					SelectedItemChanged( this, new EventArgs( ) );
				} else
			        SelectedItem = null;
		    }
        }

        /// <summary>
        /// Handle the clearing of the contained HeadStartJobViewItem's by removing them as child controls.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Items_ItemsCleared( object sender, EventArgs e )
        {
            // The loop runs backwards because each removal shrinks Controls; every child is cast
            // to an item, so the view must hold only items.
            for ( int i = this.Controls.Count - 1; i >= 0; i-- )
			Items_ItemRemoved( sender, new HeadStartJobViewItemEventArgs( (HeadStartJobViewItem)this.Controls[ i ] ) );
        }

	/// <summary>
	/// Set the currently selected item.
	/// </summary>
	private void Item_MouseDown( object sender, MouseEventArgs e ) {
	    // Any mouse button selects the item that raised the event.
	    SelectedItem = (HeadStartJobViewItem)sender;
    }

	/// <summary>
	/// Notify interested parties that the selected item has been double clicked.
	/// </summary>
	private void Item_DoubleClick( object sender, EventArgs e ) {
	    // The item itself is passed as sender, not this view.
	    if( SelectedItemDoubleClicked != null )
		SelectedItemDoubleClicked( sender, e );
    }

	/// <summary>
	/// Scroll through items using keyboard navigation.
	/// </summary>
	private void Item_KeyDown( object sender, KeyEventArgs e ) {
	    // With 3 items and none selected, Up selects index 0 and Down selects index 2; at either
	    // end the index stays put.
	    int index = SelectedIndex;

	    if( e.KeyCode == Keys.Up ) {
		if( index == -1 && Items.Count > 0 ) {
		    index = 0;
		} else if( index != 0 && index > 0 ) {
		    index--;
		}
	    }

	    if( e.KeyCode == Keys.Down ) {
		if( index == -1 && Items.Count > 0 ) {
		    index = Items.Count - 1;
		} else if( index != Items.Count - 1 && index < Items.Count - 1 ) {
		    index++;
		}
	    }

	    // Other keys reassign the current index, which changes nothing and raises no event.
	    SelectedIndex = index;
	}
    }
}
