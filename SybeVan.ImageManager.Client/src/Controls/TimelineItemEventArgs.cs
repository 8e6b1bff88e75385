/*
 * Wraps one TimelineItem as event data; the reference is stored as given, null included, and is
 * read back through Item.
 */
using System;

namespace SybeVan.ImageManager.Client.Controls
{
    public class TimelineItemEventArgs : EventArgs
    {
        private TimelineItem m_item;

        public TimelineItemEventArgs(TimelineItem item)
        {
            m_item = item;
        }

        public TimelineItem Item
        {
            get
            {
                return m_item;
            }
        }
    }
}
