using System.IO;

namespace DatasetReadWrite
{
    /// <summary>
    /// Raw binary image: every byte of the stream, at addresses 0, 1, 2, ...
    /// </summary>
    public class BinaryRecord : MemoryRecord
    {
        public BinaryRecord() { }
        public BinaryRecord(BinaryReader br)
        {
            uint address = 0;
            byte[] buffer;
            while ((buffer = br.ReadBytes(4096)).Length > 0)
            {
                foreach (byte b in buffer)
                {
                    Data.Add(new HexData(address++, b));
                }
            }
        }
    }
}
