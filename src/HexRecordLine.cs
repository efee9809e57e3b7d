using System;

namespace DatasetReadWrite
{
    public class HexRecordLine : RecordLine
    {
        private HexRecordTypeDef recordType;
        public HexRecordTypeDef RecordType
        {
            get { return recordType; }
            set
            {
                recordType = value;
                // The type is part of the checksum.
                UpdateChecksum();
            }
        }

        /// <summary>
        /// Sums count, both address bytes, type and data, then takes the two's complement.
        /// </summary>
        protected override void UpdateChecksum()
        {
            // The cast keeps the sum modulo 256, so only the low byte of the address and the byte
            // above it count. For ":0400080011223344", 04+00+08+00+11+22+33+44 = 0xB6.
            byte sum = (byte)(byteCount + (address >> 8) + address + (byte)recordType);
            foreach (byte x in data) { sum += x; }
            // 0x100 - 0xB6 = 0x4A. A zero sum gives 0x100, which the cast turns into 0.
            CalcChecksum = (byte)(0x100 - sum);
        }

        public HexRecordLine(HexRecordTypeDef record_type)
        {
            IsDataValid = false;
            data = new ListEvent<byte>();
            data.ListChanged += new ListChangedEventHandler(DataChanged);
            // Must come after data is created, because the setter's checksum update walks data.
            RecordType = record_type;
        }

        //Constructor for Intel HEX Decoder, line format :LLAAAATT<data>CC
        public HexRecordLine(string line)
        {
            IsDataValid = false;
            data = new ListEvent<byte>();
            data.ListChanged += new ListChangedEventHandler(DataChanged);
            // Anything that is not such a line stays invalid.
            if (line == null || line.Length < 11 || line[0] != ':') return;
            try
            {
                ByteCount = Convert.ToByte(line.Substring(1, 2), 16);
                Address = Convert.ToUInt32(line.Substring(3, 4), 16);
                RecordType = (HexRecordTypeDef)Convert.ToByte(line.Substring(7, 2), 16);
                for (int x = 0; x < ByteCount; x++)
                {
                    data.Add(Convert.ToByte(line.Substring(9 + (x * 2), 2), 16));
                }
                // The checksum sits after the 2*ByteCount data digits.
                Checksum = Convert.ToByte(line.Substring(9 + (ByteCount * 2), 2), 16);
            }
            catch (FormatException) { return; }
            catch (ArgumentOutOfRangeException) { return; }
            if (Checksum == CalcChecksum)
                IsDataValid = true;
        }
        public override string ToString()
        {
            String l = @":" + ByteCount.ToString("X2");
            l += Address.ToString("X4");
            l += ((byte)RecordType).ToString("X2");
            foreach (byte b in Data) { l += b.ToString("X2"); }
            // Writes the computed checksum, not the one read, so the output line always checks.
            l += CalcChecksum.ToString("X2");
            return l;
        }
        /// <summary>
        /// Builds the end-of-file line: no data, address 0.
        /// </summary>
        public static string EndBlockLine()
        {
            // Count and address stay 0, giving ":00000001FF".
            HexRecordLine hl = new HexRecordLine(HexRecordTypeDef.END_OF_FILE_RECORD);
            return hl.ToString();
        }
    }
}
