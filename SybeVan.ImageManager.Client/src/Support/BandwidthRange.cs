namespace SybeVan.ImageManager.Client.Support
{
    public enum BandwidthUnit
    {
        Kbps,
        Mbps,
        Gbps
    }

    /// <summary>
    /// The range of kilobits per second that each bandwidth unit shows (steps of 1000, as
    /// BandwidthSize converts).
    /// </summary>
    public class BandwidthRange
    {
        private static readonly BandwidthRange[] Ranges =
        {
            new BandwidthRange(BandwidthUnit.Kbps, 1000),
            new BandwidthRange(BandwidthUnit.Mbps, 1000 * 1000),
            new BandwidthRange(BandwidthUnit.Gbps, uint.MaxValue)
        };

        private readonly uint m_maxKbpsExclusive;

        private BandwidthRange(BandwidthUnit units, uint maxKbpsExclusive)
        {
            Units = units;
            m_maxKbpsExclusive = maxKbpsExclusive;
        }

        public BandwidthUnit Units { get; private set; }

        /// <summary>The range holding the value; the largest one for values beyond all.</summary>
        public static BandwidthRange Find(uint kbps)
        {
            foreach (BandwidthRange range in Ranges)
            {
                if (kbps < range.m_maxKbpsExclusive)
                {
                    return range;
                }
            }
            return Ranges[Ranges.Length - 1];
        }
    }
}
