using System.IO;
using System.Linq;
using Xunit;

namespace DatasetReadWrite.Tests
{
    public class CommandLineTests
    {
        [Fact]
        public void MainMergesInputsInOrderAndFillsTheGap()
        {
            // A fresh random directory keeps parallel runs apart.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // 01 02 03 at 0x1000..0x1002, then 0xAA 0xBB at 0x1002..0x1003 and 0xCC at 0x1005.
            File.WriteAllText(Path.Combine(dir, "a.s19"), "S1061000010203E3\nS9030000FC\n");
            // 0x1002 overlaps a.s19, and 0x1004 is left as a gap.
            File.WriteAllText(Path.Combine(dir, "b.hex"), ":02100200AABB87\n:01100500CC1E\n:00000001FF\n");
            string output = Path.Combine(dir, "out.hex");

            // The argument array is wrapped once more, because Invoke takes Main's parameters as
            // an object array.
            typeof(RecordFile).Assembly.EntryPoint.Invoke(null, new object[] {
                new[] { Path.Combine(dir, "a.s19"), Path.Combine(dir, "b.hex"), @"\o:" + output, @"\rt:h", @"\g:f:EE" } });

            RecordFile merged = new RecordFile(output);
            Assert.Equal(RecordFile.RecordType.INTEL_HEX, merged.FileRecordType);
            Assert.Equal(new uint[] { 0x1000, 0x1001, 0x1002, 0x1003, 0x1004, 0x1005 }, merged.MemoryRecord.Data.Select(d => d.Address));
            // 0xAA replaced 0x03 from the earlier file, and 0xEE filled 0x1004.
            Assert.Equal(new byte[] { 0x01, 0x02, 0xAA, 0xBB, 0xEE, 0xCC }, merged.MemoryRecord.Data.Select(d => d.Value));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ParseArgumentsReadsEverySwitch()
        {
            // Only empty arguments return false, which opens the window.
            Assert.False(new CommandLineOptions().ParseArguments(new string[0]));

            CommandLineOptions help = new CommandLineOptions();
            // Without an output switch the arguments are treated as a help request.
            Assert.True(help.ParseArguments(new[] { "in.s19" }));
            Assert.True(help.IsHelp);
            CommandLineOptions asked = new CommandLineOptions();
            // \? asks for help even when an output is given.
            asked.ParseArguments(new[] { @"\?", @"\o:out.s19" });
            Assert.True(asked.IsHelp);

            CommandLineOptions fill = new CommandLineOptions();
            fill.ParseArguments(new[] { "a.s19", "b.bin", @"\o:out.bin", @"\rt:b", @"\g:f:7F", @"\sa:8000" });
            Assert.False(fill.IsHelp);
            Assert.Equal(new[] { "a.s19", "b.bin" }, fill.InputFiles.Select(f => f.Name));
            Assert.Equal("out.bin", fill.OutputPath);
            Assert.Equal(RecordFile.RecordType.BINARY, fill.OutputType);
            // The fill byte is read as hex.
            Assert.Equal(0x7F, fill.FillGaps);
            Assert.False(fill.RemoveGaps);
            // The start address is hex, 8000 meaning 0x8000.
            Assert.Equal(0x8000u, fill.StartAddress);

            CommandLineOptions remove = new CommandLineOptions();
            remove.ParseArguments(new[] { "a.s19", @"\o:out.hex", @"\rt:h", @"\g:r" });
            Assert.Equal(RecordFile.RecordType.INTEL_HEX, remove.OutputType);
            Assert.True(remove.RemoveGaps);
            // -1 marks no fill.
            Assert.Equal(-1, remove.FillGaps);
            Assert.Null(remove.StartAddress);

            // Only the first of a repeated switch counts.
            CommandLineOptions srec = new CommandLineOptions();
            srec.ParseArguments(new[] { "a.hex", @"\o:out.s19", @"\rt:s", @"\rt:h" });
            Assert.Equal(RecordFile.RecordType.MOTOROLA_SREC, srec.OutputType);
        }
    }
}
