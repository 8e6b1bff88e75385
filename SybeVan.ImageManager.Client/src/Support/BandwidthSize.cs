using System;

namespace SybeVan.ImageManager.Client.Support
{
    // This class encapsulates an amount of data transfer bandwidth,
    // stored in kilobits per second together with its display units.
    public class BandwidthSize
    {
        // You can construct a bandwidth size straight from a specified
        // kilobits per second value, or from a double and units.
        public BandwidthSize(uint kbps)
        {
            m_kbps = kbps;
            m_units = BandwidthRange.Find(kbps).Units;
        }

        public BandwidthSize(double size, BandwidthUnit units)
        {
            switch (units)
            {
            case BandwidthUnit.Kbps:
                m_kbps = (uint)Math.Ceiling(size);
                break;
            case BandwidthUnit.Mbps:
                m_kbps = (uint)Math.Ceiling(size * 1000);
                break;
            case BandwidthUnit.Gbps:
                m_kbps = (uint)Math.Ceiling(size * 1000 * 1000);
                break;
            default:
                throw new ArgumentOutOfRangeException(
                        "BandwidthSize(..., units)");
            }
            m_units = BandwidthRange.Find(m_kbps).Units;
        }

        public uint SizeInKbps
        {
            get { return m_kbps; }
        }
        public double SizeInUnits
        {
            get
            {
                switch (m_units)
                {
                case BandwidthUnit.Kbps:
                    return m_kbps;
                case BandwidthUnit.Mbps:
                    return m_kbps / 1000.0;
                case BandwidthUnit.Gbps:
                    return m_kbps / 1000.0 / 1000.0;
                default:
                    throw new NotImplementedException(
                        string.Format(
                                "Conversion to BandwidthUnit.{0} is not "
                                + "implemented.", m_units));
                }
            }
        }
        public BandwidthUnit Units
        {
            get { return m_units; }
        }

        private uint m_kbps;
        private BandwidthUnit m_units;
    }
}
