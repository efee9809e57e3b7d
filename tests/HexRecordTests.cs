using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace DatasetReadWrite.Tests
{
    public class HexRecordTests
    {
        static HexRecord Read(string text)
        {
            return new HexRecord(new StreamReader(new MemoryStream(Encoding.ASCII.GetBytes(text))));
        }

        [Fact]
        public void ReadingAppliesTheExtendedAddressAndSkipsBadLines()
        {
            // Type 04 with 0001 sets the upper 16 bits. ":01000200CC00" fails its checksum, and
            // the line after end-of-file is ignored.
            HexRecord record = Read(":020000040001F9\n:02000000AABB99\n:01000200CC00\n:00000001FF\n:01001000DD12\n");
            Assert.Equal(new uint[] { 0x10000, 0x10001 }, record.Data.Select(d => d.Address));
            Assert.Equal(new byte[] { 0xAA, 0xBB }, record.Data.Select(d => d.Value));

            // Segment 0x1000 times 16 is 0x10000, plus 0x10 gives 0x10010.
            HexRecord segment = Read(":020000021000EC\n:01001000DD12\n");
            Assert.Equal(0x10010u, segment.Data.Single().Address);
        }

        [Fact]
        public void WritingAcross64KiBAddsExtendedAddressAndReadsBack()
        {
            HexRecord record = new HexRecord();
            // Sixteen bytes from 0xFFF8 cross the 64 KiB boundary.
            for (uint a = 0xFFF8; a < 0x10008; a++) { record.Data.Add(new HexData(a, (byte)(a - 0xFFF8))); }

            string text = record.ToString(16);
            // Each side of the boundary gets its own data line, with an extended linear address
            // line between them. No end-of-file line is written.
            Assert.Equal(new[] { ":08FFF8000001020304050607E5", ":020000040001F9", ":0800000008090A0B0C0D0E0F9C" },
                         text.Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries));
            HexRecord back = Read(text);
            Assert.Equal(record.Data.Select(d => d.Address), back.Data.Select(d => d.Address));
            Assert.Equal(record.Data.Select(d => d.Value), back.Data.Select(d => d.Value));
        }

        [Fact]
        public void StartAddressLineIsCarriedIntoAnotherFile()
        {
            HexRecord source = Read(":02000000AABB99\n:0400000500001234B1\n:00000001FF\n");
            // A type 05 start address line sets HaveSpecialLines.
            Assert.True(source.HaveSpecialLines);

            HexRecord target = new HexRecord();
            target.Data.Add(new HexData(0, 0xAA));
            target.Lines.AddRange(source.Lines.Where(l => l.RecordType == HexRecordTypeDef.START_LINEAR_ADDRESS));
            // Copying the lines is not enough; the flag must be set for ToString to write them.
            target.HaveSpecialLines = true;
            Assert.Contains(":0400000500001234B1", target.ToString(16));
        }

        [Fact]
        public void LineChecksumsFollowEveryField()
        {
            Assert.Equal(":00000001FF", HexRecordLine.EndBlockLine());
            // 4A matches the worked sum 0xB6.
            HexRecordLine line = new HexRecordLine(":0400080011223344" + "4A");
            Assert.True(line.IsDataValid);
            line.RecordType = HexRecordTypeDef.EXTENDED_LINEAR_ADDRESS;
            // Type 04 raises the sum to 0xBA, so 0x100 - 0xBA = 0x46.
            Assert.Equal(0x46, line.CalcChecksum);
            // Two data bytes are missing, so parsing fails and the line stays invalid.
            Assert.False(new HexRecordLine(":04000800112233").IsDataValid);
        }
    }
}
