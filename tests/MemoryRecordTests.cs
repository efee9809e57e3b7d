using System.Linq;
using Xunit;

namespace DatasetReadWrite.Tests
{
    public class MemoryRecordTests
    {
        /// <summary>
        /// Arguments alternate address and value; an odd count runs past the array.
        /// </summary>
        static MemoryRecord Image(params uint[] addressValuePairs)
        {
            MemoryRecord record = new MemoryRecord();
            for (int i = 0; i < addressValuePairs.Length; i += 2)
            {
                record.Data.Add(new HexData(addressValuePairs[i], (byte)addressValuePairs[i + 1]));
            }
            return record;
        }

        [Fact]
        public void MergeLetsTheLaterImageWinAndReportsOverlap()
        {
            // Input is unordered, and the merge sorts by address.
            MemoryRecord merged = Image(5, 0x50, 0, 0x01, 1, 0x02);
            // Address 1 overlaps, so true is returned and 0x99 replaces 0x02.
            Assert.True(merged.MergeMemoryRecords(Image(1, 0x99, 7, 0x70)));
            // No shared address returns false.
            Assert.False(merged.MergeMemoryRecords(Image(3, 0x30)));

            Assert.Equal(new uint[] { 0, 1, 3, 5, 7 }, merged.Data.Select(d => d.Address));
            Assert.Equal(new byte[] { 0x01, 0x99, 0x30, 0x50, 0x70 }, merged.Data.Select(d => d.Value));
        }

        [Fact]
        public void GapsAreFilledOrClosed()
        {
            MemoryRecord filled = Image(2, 0xA, 5, 0xB);
            filled.FillAddressGapsOnData(0xFF);
            Assert.Equal(new uint[] { 2, 3, 4, 5 }, filled.Data.Select(d => d.Address));
            Assert.Equal(new byte[] { 0xA, 0xFF, 0xFF, 0xB }, filled.Data.Select(d => d.Value));

            MemoryRecord closed = Image(2, 0xA, 5, 0xB, 9, 0xC);
            // Later bytes move down so addresses run on consecutively from the first one.
            closed.RemoveAddressGapsOnData();
            Assert.Equal(new uint[] { 2, 3, 4 }, closed.Data.Select(d => d.Address));
            Assert.Equal(new byte[] { 0xA, 0xB, 0xC }, closed.Data.Select(d => d.Value));
        }
    }
}
