/*
 * Holds a time of day, as an hour and a minute, for one timeline entry, plus an optional image
 * that callers may replace at any time.
 */
using System;
using System.Drawing;

namespace SybeVan.ImageManager.Client.Controls {
    public class TimelineItem {

        uint m_hour = 0;
        uint m_minute = 0;
        Image m_image = null;

        public TimelineItem(uint hour, uint minute) {

            // Because both values are unsigned, only the upper bounds need checking, so the valid
            // ranges are 0–23 and 0–59. For example, an hour of 24 throws.
            if (hour >= 24) {
                throw new ArgumentOutOfRangeException("TimelineItem(hour, ...)");
            }

            if (minute >= 60) {
                throw new ArgumentOutOfRangeException("TimelineItem(..., minute)");
            }

            m_hour = hour;
            m_minute = minute;
        }

        public uint Hour { get { return m_hour; } }
        public uint Minute { get { return m_minute; } }
        public Image Image {
            get { return m_image; }
            set { m_image = value; }
        }
    }
}
