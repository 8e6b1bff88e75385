/*
 * Represents one managed folder as a list view row. The main value is the imaged computer, and
 * four subitems show size, image file count, path with state, and free space percentage. Each
 * subitem class fills its own value from the folder when it is built. RefreshContents, which the
 * Folder setter also runs, calls every subitem's RefreshContents through the shared private
 * interface so the row follows the folder's latest data.
 */
using System.Diagnostics.CodeAnalysis;

using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// Represents a managed folder item used in a <see cref="FolderListView"/> control.
    /// </summary>
    public class FolderListViewItem : Infragistics.Win.UltraWinListView.UltraListViewItem
    {
        /// <summary>
        /// The managed folder associated with this list view item.
        /// </summary>
        private ManagedFolder m_folder;

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Constructors are generally exempt.")]
        public FolderListViewItem(ManagedFolder folder) : base(folder.ImagedComputer, new Infragistics.Win.UltraWinListView.UltraListViewSubItem[]
            { // Subitems
                new SizeSubItem(folder),
                new FilesSubItem(folder),
                new PathSubItem(folder),
                new FreeSubItem(folder)
            })
        {
            // The subitems were already filled from the folder during the base constructor call,
            // before this field is set.
            this.m_folder = folder;
            this.Key = this.m_folder.Id.ToString();
            // Every row uses the same computer icon; the path subitem carries the state icon.
            this.Appearance.Image = Resources.Computer_16x16;
        }

        /// <summary>
        /// Gets or sets the underlying folder.
        /// </summary>
        public ManagedFolder Folder
        {
            get
            {
                return this.m_folder;
            }
            set
            {
                // Assigning a folder immediately refreshes the main value and every subitem.
                this.m_folder = value;
                this.RefreshContents();
            }
        }
        
        /// <summary>
        /// Updates all subitems with the latest information from the folder.
        /// </summary>
        public void RefreshContents()
        {
            // The main value is reset as well, so a change of imaged computer also reaches the
            // main column.
            this.Value = this.m_folder.ImagedComputer;
            // Every subitem must implement IFolderListViewSubItem; a subitem of any other type
            // would make this cast throw InvalidCastException.
            foreach (Infragistics.Win.UltraWinListView.UltraListViewSubItem item in this.SubItems)
            {
                IFolderListViewSubItem subItem = (IFolderListViewSubItem)item;
                subItem.RefreshContents(this.m_folder);
            }
        }

        /// <summary>
        /// Folder path and state subitem.
        /// </summary>
        private class PathSubItem : Infragistics.Win.UltraWinListView.UltraListViewSubItem, IFolderListViewSubItem
        {
            #region IFolderListViewSubItem Members

            /// <summary>
            /// Instantiates a new instance of this subitem.
            /// </summary>
            public PathSubItem(ManagedFolder folder)
            {
                // Each subitem constructor runs the same RefreshContents that the row calls later,
                // so the first fill and later updates produce the same values.
                this.RefreshContents(folder);
            }

            /// <summary>
            /// Updates the display contents based on the current folder state.
            /// </summary>
            public void RefreshContents(ManagedFolder folder)
            {
                // Only the Offline state adds text: two spaces and the localized offline note
                // after the path.
                this.itemValue = folder.Path + (folder.State == FolderState.Offline ? "  " + Strings.FolderListViewItem_Offline : string.Empty);

                // Update UI
                switch (folder.State)
                {
                    // Synchronizing, Offline and Failed have their own icons; every other state
                    // falls through to the default success icon.
                    case FolderState.Syncing:
                        this.Appearance.Image = Resources.Folder_Syncing_16x16;
                        break;
                    case FolderState.Offline:
                        this.Appearance.Image = Resources.Folder_Offline_16x16;
                        break;
                    case FolderState.Failure:
                        this.Appearance.Image = Resources.Folder_Failure_16x16;
                        break;
                    default:
                        this.Appearance.Image = Resources.Folder_Success_16x16;
                        break;
                }
            }

            #endregion
        }

        /// <summary>
        /// Folder size subitem.
        /// </summary>
        private class SizeSubItem : Infragistics.Win.UltraWinListView.UltraListViewSubItem, IFolderListViewSubItem
        {
            /// <summary>
            /// Instantiates a new instance of this subitem.
            /// </summary>
            public SizeSubItem(ManagedFolder folder)
            {
                this.RefreshContents(folder);
            }

            #region IFolderListViewSubItem Members

            /// <summary>
            /// Updates the display contents based on the current folder state.
            /// </summary>
            public void RefreshContents(ManagedFolder folder)
            {
                // The value is kept as a ByteSize object rather than text, so that object is what
                // the sort comparer compares for this column.
                this.itemValue = new ByteSize(folder.FolderUsedSpaceMB, ByteUnit.MB);
            }

            #endregion
        }

        /// <summary>
        /// Folder free space subitem.
        /// </summary>
        private class FreeSubItem : Infragistics.Win.UltraWinListView.UltraListViewSubItem, IFolderListViewSubItem
        {
            /// <summary>
            /// Instantiates a new instance of this subitem.
            /// </summary>
            public FreeSubItem(ManagedFolder folder)
            {
                this.RefreshContents(folder);
            }

            #region IFolderListViewSubItem Members

            /// <summary>
            /// Updates the display contents based on the current folder state.
            /// </summary>
            public void RefreshContents(ManagedFolder folder)
            {
                // The "0.0%" format multiplies the ratio by 100 and keeps one decimal, so a ratio
                // of 0.25 shows as 25.0%. A zero volume capacity gives 0.0% instead of dividing by
                // zero. The value is stored as text, so the comparer orders this column as
                // strings.
                this.itemValue = string.Format("{0:0.0%}", folder.VolumeCapacityMB == 0 ? 0 : folder.VolumeFreeSpaceMB / folder.VolumeCapacityMB);
            }

            #endregion
        }

        /// <summary>
        /// Folder file count subitem.
        /// </summary>
        private class FilesSubItem : Infragistics.Win.UltraWinListView.UltraListViewSubItem, IFolderListViewSubItem
        {
            /// <summary>
            /// Instantiates a new instance of this subitem.
            /// </summary>
            public FilesSubItem(ManagedFolder folder)
            {
                this.RefreshContents(folder);
            }

            #region IFolderListViewSubItem Members

            /// <summary>
            /// Updates the display contents based on the current folder state.
            /// </summary>
            public void RefreshContents(ManagedFolder folder)
            {
                // The count is stored as-is, so the comparer compares the raw count rather than
                // formatted text.
                this.itemValue = folder.ImageFileCount;
            }

            #endregion
        }

        /// <summary>
        /// Defines the interface for folder list view subitems.
        /// </summary>
        private interface IFolderListViewSubItem
        {
            /// <summary>
            /// Refreshes the display contents of this subitem.
            /// </summary>
            void RefreshContents(ManagedFolder folder);
        }
    }
}
