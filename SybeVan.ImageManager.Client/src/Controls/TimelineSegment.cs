using System;
using System.Collections.Generic;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// A quarter of an hour of a TimelineControl's day and the items that fall into it.
    /// </summary>
    public class TimelineSegment
    {
        private TimeSpan m_start;
        private TimeSpan m_end;
        private List<TimelineItem> m_items = new List<TimelineItem>();

        public TimelineSegment(TimeSpan start, TimeSpan end)
        {
            m_start = start;
            m_end = end;
        }

        public TimeSpan Start { get { return m_start; } }

        public TimeSpan End { get { return m_end; } }

        public List<TimelineItem> Items { get { return m_items; } }

        /// <summary>
        /// Whether the time of day of the given time lies in [Start, End).
        /// </summary>
        public bool RangeIncludes(DateTime time)
        {
            return time.TimeOfDay >= m_start && time.TimeOfDay < m_end;
        }
    }
}
