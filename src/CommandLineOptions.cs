/*
 * Turns command-line arguments into conversion settings: the output record type, output path,
 * start address, gap handling and input files. Arguments that start with a backslash are named
 * options, matched by prefix. Every other argument is taken as an input file path. Callers run
 * ParseArguments once and then read the properties, where IsHelp means usage should be shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace DatasetReadWrite
{
    class CommandLineOptions
    {
        private RecordFile.RecordType outputType = RecordFile.RecordType.MOTOROLA_SREC;

        public RecordFile.RecordType OutputType
        {
            get { return outputType; }
            set { outputType = value; }
        }
        private string outputPath;

        public string OutputPath
        {
            get { return outputPath; }
            set { outputPath = value; }
        }
        private uint? startAddress = null;

        public uint? StartAddress
        {
            get { return startAddress; }
            set { startAddress = value; }
        }
        /// <summary>
        /// -1 means no fill byte was given; when set, ParseArguments stores a value from 0 to 255
        /// here.
        /// </summary>
        private int fillGaps = -1;

        public int FillGaps
        {
            get { return fillGaps; }
            set { fillGaps = value; }
        }
        private bool removeGaps = false;

        public bool RemoveGaps
        {
            get { return removeGaps; }
            set { removeGaps = value; }
        }
        private List<FileInfo> inputFiles;

        public List<FileInfo> InputFiles
        {
            get 
            {
                // Creating the list on first read lets ParseArguments add input files without a
                // separate setup step.
                if (inputFiles == null)
                {
                    inputFiles = new List<FileInfo>();
                }
                return inputFiles; 
            }
            set { inputFiles = value; }
        }
        private bool isHelp = false;

        public bool IsHelp
        {
            get { return isHelp; }
            private set { isHelp = value; }
        }

        /// <summary>
        /// Returns false only for an empty array. A missing \o: option sets IsHelp but still
        /// returns true. When an option is repeated, its first occurrence wins.
        /// </summary>
        public Boolean ParseArguments(string[] args)
        {
            if (args.Length == 0)
            {
                return false;
            }
            if (args.Any(i=>i.StartsWith(@"\?")))
            {
                IsHelp = true;
            }
            // For example, "a.s19" becomes an input file, while "\?" and "\o:x" are skipped as
            // named options.
            var iNonNamedParams = args.Where(i => !i.StartsWith(@"\"));
            foreach (string p in iNonNamedParams)
            {
                InputFiles.Add(new FileInfo(p));
            }
            if (args.Any(i => i.StartsWith(@"\o:")))
            {
                outputPath = args.Where(i => i.StartsWith(@"\o:")).First();
                outputPath = outputPath.Substring(@"\o:".Length);
            }
            else
            {
                IsHelp = true;
            }
            if (args.Any(i => i.StartsWith(@"\rt:")))
            {
                // A letter other than s, b or h leaves OutputType unchanged, which is Motorola
                // S-record by default.
                switch (args.Where(i => i.StartsWith(@"\rt:")).First().Substring(@"\rt:".Length))
                {
                    case "s":
                        OutputType = RecordFile.RecordType.MOTOROLA_SREC;
                        break;
                    case "b":
                        OutputType = RecordFile.RecordType.BINARY;
                        break;
                    case "h":
                        OutputType = RecordFile.RecordType.INTEL_HEX;
                        break;
                }
            }
            if (args.Any(i => i.StartsWith(@"\sa:")))
            {
                // The value is read as hexadecimal, so "\sa:8000" gives 0x8000, which is 32768.
                startAddress = Convert.ToUInt32(args.Where(i => i.StartsWith(@"\sa:")).First().Substring(@"\sa:".Length), 16);
            }

            if (args.Any(i => i.StartsWith(@"\g:")))
            {
                // Only the first character after "\g:" picks the mode. For "\g:f:FF" that
                // character is 'f', and the fill byte becomes 0xFF, which is 255.
                switch (args.Where(i => i.StartsWith(@"\g:")).First().Substring(@"\g:".Length, 1))
                {
                    case "r":
                        RemoveGaps = true;
                        break;
                    case "f":
                        FillGaps = Convert.ToByte(args.Where(i => i.StartsWith(@"\g:f:")).First().Substring(@"\g:f:".Length), 16);
                        break;
                }
            }

            return true;
        }
    }
}
