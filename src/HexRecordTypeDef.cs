/*
 * Six record type codes, zero to five, for Intel hex lines.
 */
namespace DatasetReadWrite
{
    public enum HexRecordTypeDef { DATA_RECORD = 0, END_OF_FILE_RECORD = 1, EXTENDED_SEGMENT_ADDRESS = 2, START_SEGMENT_ADDRESS = 3, EXTENDED_LINEAR_ADDRESS = 4, START_LINEAR_ADDRESS =5};
}
