/*
 * Models one S-record line, parsing it from text or building it from a type, and formatting it
 * back as text. The record type fixes how many address bytes the line carries, which both parsing
 * and output rely on. A checksum over count, address and data is recomputed whenever those change
 * through the properties or the data list. Output always uses that computed value rather than the
 * one read.
 */
using System;
using System.Text;

namespace DatasetReadWrite
{
    public enum SRecordTypeDef { BLOCK_HEADER = 0, DATA_BLOCK_16BITS = 1, DATA_BLOCK_24BITS = 2, DATA_BLOCK_32BITS = 3, RECORD_COUNT = 5, RECORD_COUNT_3B = 6, END_OF_BLOCK_4B = 7, END_OF_BLOCK_3B = 8, END_OF_BLOCK_2B = 9 };
    public class SRecordLine : RecordLine
    {
        private SRecordTypeDef recordType;
        public SRecordTypeDef RecordType
        {
            get { return recordType; }
            set
            {
                recordType = value;
                // A digit Enum.Parse accepts but no case lists, such as 4, leaves the size at 0.
                addressSize = 0;
                switch (value)
                {
                    case SRecordTypeDef.BLOCK_HEADER: addressSize = 2; break;
                    case SRecordTypeDef.DATA_BLOCK_16BITS: addressSize = 2; break;
                    case SRecordTypeDef.DATA_BLOCK_24BITS: addressSize = 3; break;
                    case SRecordTypeDef.DATA_BLOCK_32BITS: addressSize = 4; break;
                    case SRecordTypeDef.END_OF_BLOCK_2B: addressSize = 2; break;
                    case SRecordTypeDef.END_OF_BLOCK_3B: addressSize = 3; break;
                    case SRecordTypeDef.END_OF_BLOCK_4B: addressSize = 4; break;
                    case SRecordTypeDef.RECORD_COUNT: addressSize = 2; break;
                    case SRecordTypeDef.RECORD_COUNT_3B: addressSize = 3; break;
                }
            }
        }
        private byte addressSize;
        public byte AddressSize
        {
            get { return addressSize; }
        }

        /// <summary>
        /// For an S9 line with ByteCount 3, address 0 and no data, the sum is 3 and its complement
        /// 0xFC becomes the checksum, giving S9030000FC.
        /// </summary>
        protected override void UpdateChecksum()
        {
            //add the [byte count] + [address] + [data]
            CalcChecksum = 0;
            foreach (byte x in data) { CalcChecksum += x; }
            CalcChecksum += byteCount;
            // The leading 0 lets an odd digit count pair up, and pairs are taken from the right:
            // 0x1234 gives "01234" and adds 0x34 and 0x12, while 0x123 gives "0123" and adds 0x23
            // and 0x01.
            String _addr = @"0" + address.ToString("X");
            for (int x = 0; x < _addr.Length / 2; x++)
            {
                CalcChecksum += Convert.ToByte(_addr.Substring(_addr.Length - (2 * (x + 1)), 2), 16);
            }
            //compliment
            CalcChecksum = (Byte)~CalcChecksum;
        }

        public SRecordLine(SRecordTypeDef record_type)
        {
            IsDataValid = false;
            data = new ListEvent<byte>();
            // Subscribing before any data is added keeps CalcChecksum current as bytes arrive.
            data.ListChanged += new ListChangedEventHandler(DataChanged);
            RecordType = record_type;
            // The fields are set directly, so no checksum is computed until a property or the data
            // list changes.
            address = 0x00000000;
            byteCount = 0;
        }

        //Constructor for S Record Decoder
        public SRecordLine(string line)
        {
            IsDataValid = false;
            // A line that is too short or does not start with S (in either case) leaves
            // IsDataValid false and Data null.
            if (line.Length < 2) return;
            if (line[0].ToString().ToUpper() != "S") return;
            data = new ListEvent<byte>();
            data.ListChanged += new ListChangedEventHandler(DataChanged);
            RecordType = (SRecordTypeDef)Enum.Parse(typeof(SRecordTypeDef), line.Substring(1, 1));
            ByteCount = Convert.ToByte(line.Substring(2, 2), 16);
            // Fields are read by position: type digit at 1, count at 2 to 3, then AddressSize*2
            // address digits, ByteCount-1-AddressSize data bytes and the checksum last; bad hex
            // digits or a line shorter than its count throw from Convert or Substring.
            Address = Convert.ToUInt32(line.Substring(4, AddressSize * 2), 16);
            //load the data
            for (int x = 0; x < ByteCount - 1 - AddressSize; x++)
            {
                data.Add( Convert.ToByte(line.Substring(4 + (AddressSize * 2) + (x * 2), 2), 16) );
            }
            // For S9030000FC the count is 3 and there is no data, so the checksum is read at
            // position 8.
            Checksum = Convert.ToByte(line.Substring(4 + ((ByteCount - 1) * 2), 2), 16);
            // Only a match with the sum recomputed from the parsed fields marks the line usable.
            if (Checksum == CalcChecksum) 
                IsDataValid = true;
        }
        public override string ToString()
        {
            String l = @"S" + Enum.Format(typeof(SRecordTypeDef), RecordType, "d");
            l += ByteCount.ToString("X2");
            // The address is padded to the type's width, for example X4 for S1 and S9.
            l += Address.ToString(@"X" + AddressSize * 2);
            foreach (byte b in Data) { l += b.ToString("X2"); }
            l += CalcChecksum.ToString("X2");
            return l;
        }
        /// <summary>
        /// Only S7, S8 and S9 produce a line, with address 0 and no data; any other type returns
        /// the text Invalid EndBlockType.
        /// </summary>
        public static string EndBlockLine(SRecordTypeDef end_block_type)
        {
            if (end_block_type.CompareTo(SRecordTypeDef.END_OF_BLOCK_2B) == 0 ||
                end_block_type.CompareTo(SRecordTypeDef.END_OF_BLOCK_3B) == 0 ||
                end_block_type.CompareTo(SRecordTypeDef.END_OF_BLOCK_4B) == 0)
            {
                SRecordLine sl = new SRecordLine(end_block_type);
                sl.ByteCount = (byte)(sl.AddressSize + 1);
                sl.Address = 0;
                return sl.ToString();
            }
            return "Invalid EndBlockType";
        }
    }

}
