using System;

namespace DatasetReadWrite
{
    /// <summary>
    /// One byte of a memory image; compared by address, so Data.Max() gives the highest address.
    /// </summary>
    public class HexData : IComparable<HexData>
    {
        public uint Address { get; set; }
        public byte Value { get; set; }
        public HexData(uint address, byte value)
        {
            Address = address;
            Value = value;
        }
        public int CompareTo(HexData other)
        {
            return Address.CompareTo(other.Address);
        }
    }
}
