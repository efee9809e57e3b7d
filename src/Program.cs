using System;
using System.IO;

namespace DatasetReadWrite
{
    static class Program
    {
        const string Usage =
@"Usage: MergeMemoryRecords in1 in2 ... \o:OUT [\rt:s|h|b] [\g:r | \g:f:HH] [\sa:HEX]
  in1 in2 ...  input files, merged in order (a later file wins at a shared address);
               .bin is read as binary, other files as S-record or Intel HEX
  \o:OUT       output file
  \rt:s|h|b    output type: S-record (default), Intel HEX or binary
  \g:r         remove gaps
  \g:f:HH      fill gaps with the hex byte HH
  \sa:HEX      start address: bytes below it are dropped
  \?           this help
Without arguments the window opens.";

        /// <summary>
        /// No arguments open the window; otherwise the command line merges the input files.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            CommandLineOptions options = new CommandLineOptions();
            try
            {
                if (!options.ParseArguments(args))
                {
                    new MergeMemoryRecords(true).ShowDialog();
                    return;
                }
                if (options.IsHelp)
                {
                    Console.WriteLine(Usage);
                    return;
                }
                // The empty base carries the output type that the save uses.
                RecordFile baseFile = new RecordFile(16, options.OutputType);
                foreach (FileInfo file in options.InputFiles)
                {
                    RecordFile tmpFile = new RecordFile(file.FullName);
                    // True means this file replaced bytes already merged. Merging in argument
                    // order is what lets a later file win.
                    if (baseFile.MemoryRecord.MergeMemoryRecords(tmpFile.MemoryRecord))
                    {
                        Console.WriteLine(file.Name + " has some address that overwrite previous files values");
                    }
                }
                // FillGaps is -1 when no fill byte was given.
                if (options.FillGaps >= 0)
                {
                    baseFile.MemoryRecord.FillAddressGapsOnData((byte)options.FillGaps);
                }
                if (options.RemoveGaps)
                {
                    baseFile.MemoryRecord.RemoveAddressGapsOnData();
                }
                // File.Create truncates an existing output file.
                if (options.StartAddress.HasValue)
                    baseFile.SaveRecord(File.Create(options.OutputPath), (int)options.StartAddress);
                else
                    baseFile.SaveRecord(File.Create(options.OutputPath));
            }
            catch (Exception ex)
            {
                // Any failure, including in the window, ends with a message and exit code 1.
                Console.Error.WriteLine(ex.Message);
                Environment.ExitCode = 1;
            }
        }
    }
}
