/*
 * Base for one record line holding data bytes, a byte count, an address and two checksums, one
 * read from input and one computed. Setting ByteCount or Address through the properties, or a list
 * change once DataChanged is attached, reruns UpdateChecksum; writing the protected fields
 * directly skips it.
 */
using System;

namespace DatasetReadWrite
{
    public class RecordLine
    {
        protected ListEvent<byte> data;
        public ListEvent<byte> Data
        {
            get { return data; }
            set { data = value; }
        }
        protected byte byteCount;
        public byte ByteCount
        {
            get { return byteCount; }
            set
            {
                byteCount = value;
                UpdateChecksum();
            }
        }
        protected uint address;
        public uint Address
        {
            get { return address; }
            set
            {
                address = value;
                UpdateChecksum();
            }
        }
        public byte Checksum { get; set; }
        public byte CalcChecksum { get; set; }
        public bool IsDataValid { get; set; }
        protected void
        DataChanged(Object sender, ListChangeEventArgs e)
        {
            UpdateChecksum();
        }
        /// <summary>
        /// No-op here; SRecordLine overrides it.
        /// </summary>
        protected virtual void UpdateChecksum() { }
    }
}
