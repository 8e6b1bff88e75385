using System;

namespace SybeVan.ImageManager.Client.Support
{
    /// <summary>
    /// An inclusive range of numbers; the limits may come as any numeric object (e.g. an editor's
    /// MinValue and MaxValue) and are converted to T.
    /// </summary>
    public class NumericRange<T> where T : IComparable
    {
        private readonly T m_min;
        private readonly T m_max;

        public NumericRange(object min, object max)
        {
            m_min = (T)Convert.ChangeType(min, typeof(T));
            m_max = (T)Convert.ChangeType(max, typeof(T));
        }

        /// <summary>The value itself when in range, else the nearer limit.</summary>
        public T Constrain(T value)
        {
            if (value.CompareTo(m_min) < 0)
            {
                return m_min;
            }
            return (value.CompareTo(m_max) > 0) ? m_max : value;
        }
    }
}
