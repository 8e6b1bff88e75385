using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;

namespace SybeVan.ImageManager.Client.Support
{
    public static class Extension
    {
        /// <summary>
        /// Centers a child form within the boundaries of a parent form
        /// </summary>
        /// <param name="child">Form to be centered</param>
        /// <param name="parent">Form within whose borders to center</param>
        public static void CenterForm(this Form child, Form parent)
        {
            child.StartPosition = FormStartPosition.Manual;
            child.Location = new System.Drawing.Point(parent.Location.X +
                (parent.Width - child.Width) / 2,
                parent.Location.Y + (parent.Height - child.Height) / 2);
        }

        /// <summary>
        /// Centers the child form on its parent and shows it owned by the parent
        /// </summary>
        /// <param name="child">Form whose child is to be shown</param>
        /// <param name="parent">Parent form of the child</param>
        public static void ShowCentered(this Form child, Form parent)
        {
            child.CenterForm(parent);
            child.Show(parent);
        }

        /// <summary>
        /// Tries to get either the list of selected items or,
        /// otherwise, the list view item under the mouse cursor
        /// </summary>
        /// <param name="l">Selected list view</param>
        /// <param name="location">Cursor's location</param>
        /// <returns>List of list item indices</returns>
        public static List<int> SelectedIndicesList(this ListView l, System.Drawing.Point location)
        {
            ListView.SelectedIndexCollection selectedIndices =
                l.SelectedIndices;
            List<int> indices = null;

            if (selectedIndices.Count != 0)
            {
                indices = new List<int>(selectedIndices.Count);
                foreach (int index in selectedIndices)
                {
                    indices.Add(index);
                }
            }
            else
            {
                ListViewHitTestInfo info = l.HitTest(location);
                if (info.Item != null)
                {
                    indices = new List<int>(1);
                    indices.Add(info.Item.Index);
                }
            }
            return indices;
        }
    }
}
