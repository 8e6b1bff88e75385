using System;

namespace SybeVan.ImageManager.Client.Controls
{
    public class HeadStartJobViewItemEventArgs : EventArgs
    {
        private HeadStartJobViewItem m_item;

        public HeadStartJobViewItemEventArgs(HeadStartJobViewItem item)
        {
            m_item = item;
        }

        public HeadStartJobViewItem Item
        {
            get
            {
                return m_item;
            }
        }
    }
}
