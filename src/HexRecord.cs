using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace DatasetReadWrite
{
    /// <summary>
    /// Intel HEX image: data records are flattened into one address/value pair per byte, and start
    /// address lines are kept so they can be written back.
    /// </summary>
    public class HexRecord : MemoryRecord
    {
        public List<HexRecordLine> Lines = new List<HexRecordLine>();
        public HexRecord() { }
        public HexRecord(StreamReader sr)
        {
            // Set by the last extended segment or extended linear address record.
            uint base_address = 0;
            string text;
            while ((text = sr.ReadLine()) != null)
            {
                // Lines that fail to parse or fail the checksum are skipped silently.
                HexRecordLine hl = new HexRecordLine(text);
                if (!hl.IsDataValid) continue;
                if (hl.RecordType == HexRecordTypeDef.END_OF_FILE_RECORD) break;
                switch (hl.RecordType)
                {
                    case HexRecordTypeDef.DATA_RECORD:
                        for (int i = 0; i < hl.Data.Count; i++)
                        {
                            Data.Add(new HexData(base_address + hl.Address + (uint)i, hl.Data[i]));
                        }
                        break;
                    case HexRecordTypeDef.EXTENDED_SEGMENT_ADDRESS:
                        base_address = (uint)((hl.Data[0] << 8) | hl.Data[1]) << 4;
                        break;
                    case HexRecordTypeDef.EXTENDED_LINEAR_ADDRESS:
                        base_address = (uint)((hl.Data[0] << 8) | hl.Data[1]) << 16;
                        break;
                    case HexRecordTypeDef.START_SEGMENT_ADDRESS:
                    case HexRecordTypeDef.START_LINEAR_ADDRESS:
                        Lines.Add(hl);
                        HaveSpecialLines = true;
                        break;
                }
            }
        }

        public override string ToString(int line_size)
        {
            StringBuilder sb = new StringBuilder();
            // Upper 16 address bits in force; an extended linear address record changes them.
            uint upper = 0;
            uint last_addr = 0;
            HexRecordLine hl = null;
            foreach (HexData hd in Data)
            {
                // A full line, a gap or a 64 KiB boundary starts a new record.
                if (hl == null || hl.Data.Count >= line_size || hd.Address != last_addr + 1 || (hd.Address & 0xFFFF) == 0)
                {
                    if (hl != null) sb.AppendLine(hl.ToString());
                    if ((hd.Address >> 16) != upper)
                    {
                        upper = hd.Address >> 16;
                        HexRecordLine ext = new HexRecordLine(HexRecordTypeDef.EXTENDED_LINEAR_ADDRESS);
                        ext.ByteCount = 2;
                        ext.Data.Add((byte)(upper >> 8));
                        ext.Data.Add((byte)upper);
                        sb.AppendLine(ext.ToString());
                    }
                    hl = new HexRecordLine(HexRecordTypeDef.DATA_RECORD);
                    hl.Address = hd.Address & 0xFFFF;
                }
                last_addr = hd.Address;
                hl.ByteCount += 1;
                hl.Data.Add(hd.Value);
            }
            if (hl != null) sb.AppendLine(hl.ToString());

            if (HaveSpecialLines)
            {
                foreach (HexRecordLine start in Lines.Where(l => l.RecordType == HexRecordTypeDef.START_SEGMENT_ADDRESS || l.RecordType == HexRecordTypeDef.START_LINEAR_ADDRESS))
                {
                    sb.AppendLine(start.ToString());
                }
            }
            return sb.ToString();
        }
    }
}
