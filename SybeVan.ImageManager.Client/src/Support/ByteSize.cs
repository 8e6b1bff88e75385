using System;

namespace SybeVan.ImageManager.Client.Support
{
    public enum ByteUnit
    {
        B,
        KB,
        MB,
        GB,
        TB
    }

    /// <summary>
    /// An amount of storage, shown in the largest unit that keeps it at 1 or more (e.g. "1.5 GB")
    /// and ordered by its size, so list columns holding it sort by size rather than by text.
    /// </summary>
    public class ByteSize : IComparable
    {
        private readonly double m_bytes;

        public ByteSize(double size, ByteUnit unit)
        {
            m_bytes = size * Math.Pow(1024, (int)unit);
        }

        public int CompareTo(object obj)
        {
            ByteSize other = obj as ByteSize;
            return (other == null) ? 1 : m_bytes.CompareTo(other.m_bytes);
        }

        public override string ToString()
        {
            double size = m_bytes;
            ByteUnit unit = ByteUnit.B;
            while (size >= 1024 && unit < ByteUnit.TB)
            {
                size /= 1024;
                unit++;
            }
            return size.ToString("N1") + " " + unit;
        }
    }
}
