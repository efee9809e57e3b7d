/*
 * Parses S-record text into a flat list of per-byte address and value entries, and rebuilds
 * S-record text from that list. Reading keeps header and count lines in Lines and sets
 * HaveSpecialLines. ToString(line_size) then emits the headers, then the data split into lines at
 * address gaps or every line_size bytes, then the count lines with their counts refreshed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace DatasetReadWrite
{
    public class SRecord : MemoryRecord
    {
        public List<SRecordLine> Lines = new List<SRecordLine>();
        public SRecord() { }
        public SRecord(StreamReader sr) 
        {
            // Lines that fail the checksum or lack the S prefix are skipped; any other valid line
            // type, such as an S7, S8 or S9 end line, stops reading.
            while (!sr.EndOfStream)
            {
                SRecordLine sl = new SRecordLine(sr.ReadLine());
                if (sl.IsDataValid)
                {
                    if (sl.RecordType == SRecordTypeDef.DATA_BLOCK_32BITS ||
                        sl.RecordType == SRecordTypeDef.DATA_BLOCK_24BITS ||
                        sl.RecordType == SRecordTypeDef.DATA_BLOCK_16BITS)
                    {
                        // Each data byte becomes its own entry at consecutive addresses, so a line
                        // at 0x1000 with three bytes yields 0x1000, 0x1001 and 0x1002.
                        for (uint i = 0; i < sl.Data.Count; i++)
                        {
                            Data.Add(new HexData(sl.Address + i, sl.Data[(int)i]));
                        }
                        Lines.Add(sl);
                    }
                    else
                    {
                        if (sl.RecordType != SRecordTypeDef.RECORD_COUNT &&
                            sl.RecordType != SRecordTypeDef.RECORD_COUNT_3B &&
                            sl.RecordType != SRecordTypeDef.BLOCK_HEADER)
                            break;
                        Lines.Add(sl);
                        HaveSpecialLines = true;
                    }
                }
            }
        }

        public override string ToString(int line_size)
        {
            // An empty image gives this text rather than records, and it ends up in the saved
            // file as a line of its own.
            if (Data.Count <= 0) return "No Data on Memory Record" + Environment.NewLine;
            List<SRecordLine> slList = new List<SRecordLine>();
            int j = 0;
            SRecordLine sl = null;
            SRecordTypeDef type = SRecordTypeDef.DATA_BLOCK_32BITS;
            // One record width is used for the whole output, taken from the Address of Data.Max().
            if(Data.Max().Address < 0xFFFF )  {  type = SRecordTypeDef.DATA_BLOCK_16BITS; }
            else if(Data.Max().Address < 0xFFFFFF )  {  type = SRecordTypeDef.DATA_BLOCK_24BITS; }

            if (HaveSpecialLines)
            {
                foreach (SRecordLine header in Lines.Where(l => l.RecordType == SRecordTypeDef.BLOCK_HEADER))
                {
                    slList.Add(header);
                }
            }
            // Starting one below the first address keeps the first entry from looking like a gap;
            // at address 0 both sides wrap to 0xFFFFFFFF and still match.
            uint last_addr = Data[0].Address - 1;
            foreach (HexData hd in Data)
            {
                if(last_addr != (hd.Address - 1))
                {    j = 0; //gap
                }
                // j counts bytes in the current line modulo line_size, so with line_size 16 and
                // addresses 0x100 to 0x111 the output is 16 bytes at 0x100 and 2 at 0x110; a
                // line_size of 0 throws at the modulo.
                if (j == 0)
                {
                    sl = new SRecordLine(type);
                    slList.Add(sl);
                    sl.Address = hd.Address;
                    // Starts with the address bytes plus the checksum byte, and each data byte
                    // adds one, so an S1 line of 16 bytes ends with ByteCount 19.
                    sl.ByteCount = (byte)(sl.AddressSize + 1); //+1 for checksum
                }
                last_addr = hd.Address;
                j++;
                j = j % line_size;
                sl.ByteCount += 1;
                sl.Data.Add(hd.Value);
            }

            // Header lines go first and count lines last, their count set to the data lines
            // written.
            if (HaveSpecialLines)
            {
                foreach (SRecordLine counter in Lines.Where(l => l.RecordType == SRecordTypeDef.RECORD_COUNT || l.RecordType == SRecordTypeDef.RECORD_COUNT_3B))
                {
                    // Setting Address also recomputes this count line's checksum.
                    counter.Address = (uint)slList.Count(l => l.RecordType == type);
                    slList.Add(counter);
                }
            }
            System.Text.StringBuilder sb = new StringBuilder();
            foreach (SRecordLine l in slList)
            {
                sb.AppendLine(l.ToString());
            }
            return sb.ToString();
        }
    }
}
