using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace DatasetReadWrite.Tests
{
    public class RecordFileTests
    {
        static RecordFile Read(string text)
        {
            return new RecordFile(new MemoryStream(Encoding.ASCII.GetBytes(text)), false);
        }

        static string[] Save(RecordFile file)
        {
            MemoryStream stream = new MemoryStream();
            file.SaveRecord(stream);
            return Encoding.ASCII.GetString(stream.ToArray()).Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void SRecordIsReadAndWrittenBackWithTheMatchingEndLine()
        {
            Assert.Equal(new[] { "S1061000010203E3", "S9030000FC" }, Save(Read("S1061000010203E3\nS9030000FC\n")));
            // A 24-bit S2 file gets an S8 end line, where S1 gets S9.
            Assert.Equal(new[] { "S205012345AAE7", "S804000000FB" }, Save(Read("S205012345AAE7\nS804000000FB\n")));
        }

        [Fact]
        public void SaveWithTrimPositionDropsLowerAddresses()
        {
            MemoryStream stream = new MemoryStream();
            Read("S1061000010203E3\nS9030000FC\n").SaveRecord(stream, 0x1001);
            // 0x01 is dropped and the checksum is recomputed: 05+10+01+02+03 = 0x1B, and 0xFF -
            // 0x1B = 0xE4.
            Assert.Equal("S10510010203E4", Encoding.ASCII.GetString(stream.ToArray()).Split('\n')[0].Trim());
        }

        [Fact]
        public void EmptyOrFullyTrimmedSRecordIsSavedWithAnEndLine()
        {
            // Even an empty image ends with an S9 line.
            Assert.Equal("S9030000FC", Save(Read("")).Last());
            MemoryStream stream = new MemoryStream();
            // The trim lies above all data, yet the end line is still written.
            Read("S1061000010203E3\n").SaveRecord(stream, 0x2000);
            Assert.Equal("S9030000FC", Encoding.ASCII.GetString(stream.ToArray()).Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries).Last());
        }

        [Fact]
        public void BinaryFileIsReadByPathAndConvertedToSRecord()
        {
            // An upper-case .BIN extension is still read as binary.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".BIN");
            File.WriteAllBytes(path, new byte[] { 0x10, 0x20 });

            RecordFile file = new RecordFile(path);
            Assert.True(file.isBinary);
            // Changing the type converts the image to an SRecord.
            file.FileRecordType = RecordFile.RecordType.MOTOROLA_SREC;
            Assert.IsType<SRecord>(file.MemoryRecord);
            Assert.Equal(".s19", file.GetExtension());
            // Binary data starts at address 0. 05+10+20 = 0x35 gives checksum 0xCA.
            Assert.Equal(new[] { "S10500001020CA", "S9030000FC" }, Save(file));
            File.Delete(path);
        }

        [Fact]
        public void SaveByPathOverwritesAReadOnlyFileWhenAllowed()
        {
            string path = Path.GetTempFileName();
            File.SetAttributes(path, FileAttributes.ReadOnly);

            // true allows clearing the read-only attribute before writing.
            Read("S1061000010203E3\n").SaveRecord(path, true);

            Assert.False(File.GetAttributes(path).HasFlag(FileAttributes.ReadOnly));
            Assert.StartsWith("S1061000010203E3", File.ReadAllText(path));
            File.Delete(path);
        }
    }
}
