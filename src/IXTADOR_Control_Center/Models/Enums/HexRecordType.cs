/*
 * Maps the Intel HEX record types to their byte codes 0 through 5.
 */
namespace ElriRo.Models.Enums
{
    public enum HexRecordType : byte
    {
        Data = 0,
        Eof = 1,
        ExtendedSegmentAddress = 2,
        StartSegmentAddress = 3,
        ExtendedLinearAddress = 4,
        StartLinearAddress = 5
    }
}
