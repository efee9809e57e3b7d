/*
 * Loads a memory image from Intel hex, Motorola S-record or raw binary input, and writes it back
 * out in the format currently chosen. The stream constructor picks the format from the caller's
 * binary flag. For text it checks whether the first character is a colon, then hands the reader to
 * the matching record class. FileRecordType can be changed afterwards: its setter copies the held
 * data into a fresh record of the new kind, so a file read in one format can be saved in another.
 * The save methods write raw values for binary, or the record text followed by a closing line
 * chosen by format.
 */
using System.IO;
using System.Text;
using System.Linq;
using DatasetReadWrite.Utils;

namespace DatasetReadWrite
{
    public class RecordFile
    {
        public enum RecordType { INTEL_HEX, MOTOROLA_SREC, BINARY };
        /// <summary>
        /// Returns null for a value outside the three listed types.
        /// </summary>
        public static string
        GetExtension(RecordType type)
        {
            switch (type)
            {
                case RecordType.MOTOROLA_SREC:
                    return ".s19";
                case RecordType.INTEL_HEX:
                    return ".hex";
                case RecordType.BINARY:
                    return ".bin";
                default:
                    return null;
            }
        }
        public string
        GetExtension() 
        {
            return GetExtension(FileRecordType);
        }
        /// <summary>
        /// Default format; the stream constructor assigns this same value first, so that assignment
        /// causes no data copy in the setter.
        /// </summary>
        private RecordType fileRecordType = RecordType.MOTOROLA_SREC;
        /// <summary>
        /// Maximum data bytes per text line when saving; the stream constructor sets 16, the others
        /// take the caller's value.
        /// </summary>
        public int PreferredLineSize { get; set; }
        public RecordType FileRecordType
        {
            get { return fileRecordType; }
            set
            {
                if (value != fileRecordType)
                {
                    fileRecordType = value;
                    // Reading MemoryRecord goes through its getter, which creates an empty record
                    // when none is held, so the copy below runs on every format change.
                    if (MemoryRecord != null)
                    {
                        MemoryRecord tmp = new MemoryRecord(); //base class
                        if (value == RecordType.INTEL_HEX)
                            tmp = new HexRecord();
                        else if (value == RecordType.MOTOROLA_SREC)
                            tmp = new SRecord();
                        else if (value == RecordType.BINARY)
                            tmp = new BinaryRecord();
                        // Only the Data list is carried over; anything else the old record held,
                        // such as S-record header and count lines kept in Lines, stays behind.
                        tmp.Data.AddRange(MemoryRecord.Data);
                        MemoryRecord = tmp;
                    }
                }
            }
        }
        public bool isS19 { get { return FileRecordType == RecordType.MOTOROLA_SREC; } }
        public bool isBinary { get { return FileRecordType == RecordType.BINARY; } }

        /// <summary>
        /// Backing field, null until first read or assignment.
        /// </summary>
        private MemoryRecord memoryRecord;
        public MemoryRecord MemoryRecord
        {
            get
            {
                if (memoryRecord == null)
                    memoryRecord = new MemoryRecord();
                return memoryRecord;
            }
            set
            {
                memoryRecord = value;
            }
        }

        /// <summary>
        /// The isBinary flag bypasses content checks; a text stream is identified by its first
        /// character alone.
        /// </summary>
        public RecordFile(Stream dataStream, bool isBinary)
        {
            FileRecordType = RecordType.MOTOROLA_SREC; //default
            if (isBinary)
            {
                FileRecordType = RecordType.BINARY;
                BinaryReader br = new BinaryReader(dataStream);
                MemoryRecord = new BinaryRecord(br);
            }
            else
            {
                StreamReader sr = new StreamReader(dataStream);
                // Peek leaves the character in the reader for the record parser; an empty stream
                // gives -1 and falls through to the S-record path.
                int c = sr.Peek();
                if (c == ':')
                {
                    FileRecordType =  RecordType.INTEL_HEX;
                    MemoryRecord = new HexRecord(sr);
                }
                else
                {
                    MemoryRecord = new SRecord(sr);
                }
            }
            // Set after reading, so a file loaded this way saves with 16 data bytes per line
            // unless changed.
            PreferredLineSize = 16; //Default
        }

        /// <summary>
        /// Reads a file, as binary when its extension is .bin, else as text.
        /// </summary>
        public RecordFile(string path)
            : this(new MemoryStream(File.ReadAllBytes(path)), Path.GetExtension(path).ToLower() == ".bin")
        {
        }

        /// <summary>
        /// Passing isS19 false means Intel hex; binary is only available through the RecordType
        /// overload.
        /// </summary>
        public RecordFile(int line_size, bool isS19)
        {
            PreferredLineSize = line_size;
            if (isS19)
            {
                FileRecordType = RecordType.MOTOROLA_SREC;
                MemoryRecord = new SRecord();
            }
            else
            {
                FileRecordType = RecordType.INTEL_HEX;
                MemoryRecord = new HexRecord();
            }
        }
        public RecordFile(int line_size, RecordType recType)
        {
            PreferredLineSize = line_size;
            FileRecordType = recType;
            switch (recType)
            {
                case RecordType.INTEL_HEX:
                    MemoryRecord = new HexRecord();
                    break;
                case RecordType.MOTOROLA_SREC:
                    MemoryRecord = new SRecord();
                    break;
                case RecordType.BINARY:
                    MemoryRecord = new BinaryRecord();
                    break;
            }
        }
        /// <summary>
        /// Creates or replaces the file; a read-only file is made writable first only when
        /// overwriteReadOnly is true.
        /// </summary>
        public void SaveRecord(string path, bool overwriteReadOnly)
        {
            // Without clearing the flag, File.Create throws on a read-only file; with
            // overwriteReadOnly false that exception reaches the caller.
            FileInfo file = new FileInfo(path);
            if (file.Exists && overwriteReadOnly && file.Attributes.IsAttributeSet(FileAttributes.ReadOnly))
            {
                file.Attributes &= ~FileAttributes.ReadOnly;
            }
            // The stream from File.Create is closed when the writer inside SaveRecord(Stream) is
            // disposed.
            SaveRecord(File.Create(path));
        }
        /// <summary>
        /// Disposes the given stream along with its writer, so callers cannot keep using it after
        /// saving.
        /// </summary>
        public void SaveRecord(Stream dataStream)
        {
            if (isBinary)
            {
                using (BinaryWriter bw = new BinaryWriter(dataStream))
                {
                    // Each Value is written back to back in Data order and addresses are not
                    // stored, so gaps between addresses vanish from the output.
                    foreach (var d in MemoryRecord.Data)
                    {
                        bw.Write(d.Value);
                    }
                }
            }
            else
            {
                using (StreamWriter sw = new StreamWriter(dataStream))
                {
                    StringBuilder sb = new StringBuilder();

                    sb.Append(MemoryRecord.ToString(PreferredLineSize));
                    // The end line follows the Address of Data.Max(): 0x1234 gives S9, 0x12345
                    // gives S8, 0x1234567 gives S7, and 0xFFFF itself falls to S8 because the test
                    // is strict.
                    if (isS19)
                    {
                        SRecordTypeDef end_block_type = SRecordTypeDef.END_OF_BLOCK_4B;
                        // Empty data, where ToString returns a message text, ends with the S9.
                        if (MemoryRecord.Data.Count == 0 || MemoryRecord.Data.Max().Address < 0x0000FFFF)
                            end_block_type = SRecordTypeDef.END_OF_BLOCK_2B;
                        else if (MemoryRecord.Data.Max().Address < 0x00FFFFFF)
                            end_block_type = SRecordTypeDef.END_OF_BLOCK_3B;
                        sb.AppendLine(SRecordLine.EndBlockLine( end_block_type) );
                    }
                    else
                    {
                        // Every non-S-record text save ends with the line from
                        // HexRecordLine.EndBlockLine.
                        sb.AppendLine(HexRecordLine.EndBlockLine());
                    }
                    sw.Write(sb.ToString());
                }
            }
        }
        /// <summary>
        /// Same output as SaveRecord(Stream), but TrimData(trim_position) runs on the held record
        /// first, so whatever it changes stays changed in this RecordFile after the save.
        /// </summary>
        public void SaveRecord(Stream dataStream, int trim_position)
        {
            if (isBinary)
            {
                using (BinaryWriter bw = new BinaryWriter(dataStream))
                {
                    MemoryRecord.TrimData(trim_position);
                    foreach (var d in MemoryRecord.Data)
                    {
                        bw.Write(d.Value);
                    }
                }
            }
            else
            {
                using (StreamWriter sw = new StreamWriter(dataStream))
                {

                    StringBuilder sb = new StringBuilder();
                    MemoryRecord.TrimData(trim_position);
                    sb.Append(MemoryRecord.ToString(PreferredLineSize));
                    if (isS19)
                    {
                        SRecordTypeDef end_block_type = SRecordTypeDef.END_OF_BLOCK_4B;
                        if (MemoryRecord.Data.Count == 0 || MemoryRecord.Data.Max().Address < 0x0000FFFF)
                            end_block_type = SRecordTypeDef.END_OF_BLOCK_2B;
                        else if (MemoryRecord.Data.Max().Address < 0x00FFFFFF)
                            end_block_type = SRecordTypeDef.END_OF_BLOCK_3B;
                        sb.AppendLine(SRecordLine.EndBlockLine(end_block_type));
                    }
                    else
                    {
                        sb.AppendLine(HexRecordLine.EndBlockLine());
                    }
                    sw.Write(sb.ToString());
                }
            }
        }
    }
}
