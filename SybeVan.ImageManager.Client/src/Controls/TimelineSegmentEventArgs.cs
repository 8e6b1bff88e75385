/*
 * Wraps one TimelineSegment as event data; the reference is stored as given, null included, and is
 * read back through Segment.
 */
using System;

namespace SybeVan.ImageManager.Client.Controls
{
    public class TimelineSegmentEventArgs : EventArgs
    {
        private TimelineSegment m_segment;

        public TimelineSegmentEventArgs(TimelineSegment segment)
        {
            m_segment = segment;
        }

        public TimelineSegment Segment
        {
            get
            {
                return m_segment;
            }
        }
    }
}
