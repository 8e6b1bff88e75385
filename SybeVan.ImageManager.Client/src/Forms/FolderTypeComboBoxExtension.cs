/*
 * Extension helpers that convert between FolderType values and UltraComboEditor items whose
 * DataValue holds a FolderType.
 */
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Forms
{
    internal static class FolderTypeComboBoxExtension
    {
        /// <summary>
        /// Scans items in order and returns the first match, so with duplicates the earlier item
        /// wins; returns -1 when nothing matches or the list is empty.
        /// </summary>
        public static int FindIndex(this UltraComboEditor folderTypeComboEditor, FolderType folderType)
        {
            for (int i = 0; i < folderTypeComboEditor.Items.Count; ++i)
            {
                // Unboxing a null DataValue here throws.
                if ((FolderType)folderTypeComboEditor.Items[i].DataValue == folderType)
                {
                    return i;
                }
            }
            return -1;
        }

        public static FolderType ToFolderType(this ValueListItem item)
        {
            // Same unboxing cast as FindIndex, so a null DataValue throws.
            return (FolderType)item.DataValue;
        }
    }
}
