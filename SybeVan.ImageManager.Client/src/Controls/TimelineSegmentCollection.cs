/*
 * Provides a read-only list of timeline segments with lookups. A time indexer searches only the
 * four slots that belong to the given time's hour. First-match, all-match and per-item helpers
 * scan the list in order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SybeVan.ImageManager.Client.Controls
{
    public class TimelineSegmentCollection : ReadOnlyCollection<TimelineSegment>
    {
        public TimelineSegmentCollection(TimelineSegment[] segments)
            : base(segments)
        {

        }
        public TimelineSegment this[DateTime time]
        {
            get
            {
                // Assumes four segments per hour, laid out from midnight: at 13:20, start is 52
                // and slots 52 to 55 are checked. Fewer than start + 4 items makes Items throw.
                int start = time.Hour * 4;
                for(int i = start; i < start + 4; i++)
                {
                    if(Items[i].RangeIncludes(time))
                    {
                        return Items[i];
                    }
                }
                // Null when none of that hour's four segments includes time.
                return null;
            }
        }

        /// <summary>
        /// Returns the earliest match in list order.
        /// </summary>
        public TimelineSegment Find(Predicate<TimelineSegment> match)
        {
            foreach (TimelineSegment thisItem in Items)
            {
                if (match(thisItem))
                {
                    return thisItem;
                }
            }
            return null;
        }

        public List<TimelineSegment> FindAll(Predicate<TimelineSegment> match)
        {
            // Empty rather than null when nothing matches.
            List< TimelineSegment> matches = new List<TimelineSegment>();
            foreach (TimelineSegment thisItem in Items)
            {
                if (match(thisItem))
                {
                    matches.Add(thisItem);
                }
            }
            return matches;
        }
        public void ForEach(Action<TimelineSegment> action)
        {
            foreach (TimelineSegment thisItem in Items)
            {
                action(thisItem);
            }
        }

    }
}
