/*
 * Carries one integer distance as event data for a drag on a timeline hour tile; it is set at
 * construction and cannot change afterwards.
 */
using System;

namespace SybeVan.ImageManager.Client.Controls
{
    public class TimelineHourTileDragEventArgs : EventArgs
    {
        private int m_distance;

        public TimelineHourTileDragEventArgs(int distance)
        {
            m_distance = distance;
        }

        public int Distance
        {
            get
            {
                return m_distance;
            }
        }
    }
}
