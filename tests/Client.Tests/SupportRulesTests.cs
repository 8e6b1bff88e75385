using System.Collections.Generic;
using SybeVan.ImageManager.Client.Support;
using Xunit;

namespace Client.Tests
{
    /// <summary>The size and range rules the folder lists and settings dialogs rest on.</summary>
    public class SupportRulesTests
    {
        [Fact]
        public void ByteSizeShowsTheLargestWholeUnitAndSortsBySize()
        {
            Assert.Equal(512.0.ToString("N1") + " MB", new ByteSize(0.5, ByteUnit.GB).ToString());
            Assert.Equal(1.5.ToString("N1") + " GB", new ByteSize(1536, ByteUnit.MB).ToString());
            Assert.Equal(2048.0.ToString("N1") + " TB", new ByteSize(2048 * 1024, ByteUnit.GB).ToString());

            // The folder list sorts this column by the objects, so 900 MB comes before 2 GB (as text it would not).
            List<ByteSize> sizes = new List<ByteSize> { new ByteSize(2, ByteUnit.GB), new ByteSize(900, ByteUnit.MB), new ByteSize(1, ByteUnit.TB) };
            sizes.Sort((a, b) => a.CompareTo(b));
            Assert.Equal(new[] { 900.0.ToString("N1") + " MB", 2.0.ToString("N1") + " GB", 1.0.ToString("N1") + " TB" },
                sizes.ConvertAll(s => s.ToString()).ToArray());
            Assert.Equal(1, new ByteSize(1, ByteUnit.B).CompareTo(null));
        }

        [Fact]
        public void NumericRangeConstrainsToItsLimitsGivenAsAnyNumber()
        {
            // Editors hand their limits over as boxed ints; the range converts them.
            NumericRange<ushort> days = new NumericRange<ushort>(1, 365);
            Assert.Equal((ushort)1, days.Constrain(0));
            Assert.Equal((ushort)30, days.Constrain(30));
            Assert.Equal((ushort)365, days.Constrain(1000));
            Assert.Equal(100, new NumericRange<int>((short)10, 100L).Constrain(250));
        }
    }
}
