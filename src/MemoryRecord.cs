using System.Collections.Generic;
using System.Linq;

namespace DatasetReadWrite
{
    /// <summary>
    /// A memory image as one address/value pair per byte; SRecord, HexRecord and BinaryRecord add
    /// their file formats.
    /// </summary>
    public class MemoryRecord
    {
        public List<HexData> Data = new List<HexData>();
        public bool HaveSpecialLines { get; set; }

        /// <summary>
        /// The base class has no text format of its own.
        /// </summary>
        public virtual string ToString(int line_size)
        {
            return string.Empty;
        }

        /// <summary>
        /// Puts other's bytes into this image, other's value winning at a shared address; returns
        /// true when any address was already present. Data ends in ascending address order.
        /// </summary>
        public bool MergeMemoryRecords(MemoryRecord other)
        {
            SortedDictionary<uint, byte> merged = new SortedDictionary<uint, byte>();
            foreach (HexData hd in Data) { merged[hd.Address] = hd.Value; }
            bool overwritten = other.Data.Any(hd => merged.ContainsKey(hd.Address));
            foreach (HexData hd in other.Data) { merged[hd.Address] = hd.Value; }
            Data = merged.Select(kv => new HexData(kv.Key, kv.Value)).ToList();
            return overwritten;
        }

        /// <summary>
        /// Adds value at every missing address between the lowest and the highest.
        /// </summary>
        public void FillAddressGapsOnData(byte value)
        {
            List<HexData> filled = new List<HexData>();
            foreach (HexData hd in Data.OrderBy(d => d.Address))
            {
                if (filled.Count > 0)
                {
                    for (uint a = filled[filled.Count - 1].Address + 1; a < hd.Address; a++)
                    {
                        filled.Add(new HexData(a, value));
                    }
                }
                filled.Add(hd);
            }
            Data = filled;
        }

        /// <summary>
        /// The bytes keep their order and get consecutive addresses from the lowest address on.
        /// </summary>
        public void RemoveAddressGapsOnData()
        {
            if (Data.Count <= 0) return;
            uint first = Data.Min().Address;
            for (int i = 0; i < Data.Count; i++)
            {
                Data[i] = new HexData(first + (uint)i, Data[i].Value);
            }
        }

        /// <summary>
        /// Drops every byte whose address is below trim_position.
        /// </summary>
        public void TrimData(int trim_position)
        {
            Data.RemoveAll(d => d.Address < trim_position);
        }
    }
}
