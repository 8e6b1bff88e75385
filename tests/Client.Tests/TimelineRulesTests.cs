using System;
using System.Collections.Generic;
using SybeVan.ImageManager.Client.Controls;
using Xunit;

namespace Client.Tests
{
    /// <summary>The backups timeline the backups group box rests on: a day in quarter-hour segments.</summary>
    public class TimelineRulesTests
    {
        [Fact]
        public void TimesFallIntoTheirQuarterHour_SelectingRaisesTheEvent_ClearDropsAllSilently()
        {
            TimelineControl timeline = new TimelineControl();
            List<TimelineSegment> raised = new List<TimelineSegment>();
            timeline.SelectionChanged += (sender, e) => raised.Add(e.Segment);

            DateTime day = new DateTime(2026, 12, 18);
            timeline.Segments[day.AddHours(10).AddMinutes(15)].Items.Add(new TimelineItem(10, 15));
            timeline.Segments[day.AddHours(10).AddMinutes(14).AddSeconds(59)].Items.Add(new TimelineItem(10, 14));

            Assert.Equal(96, timeline.Segments.Count);
            List<TimelineSegment> populated = timeline.PopulatedSegments;
            Assert.Equal(new[] { TimeSpan.FromHours(10), TimeSpan.FromMinutes(615) }, populated.ConvertAll(s => s.Start));

            timeline.SelectedSegment = populated[1];
            Assert.Equal(new[] { populated[1] }, raised);

            timeline.Clear();
            Assert.Null(timeline.SelectedSegment);
            Assert.Empty(timeline.PopulatedSegments);
            Assert.Single(raised);
        }
    }
}
