/*
 * Holds the number of data bytes per hex-file line, 16.
 */
namespace ElriRo.Util.Constants
{
    public static class HexFileConstants
    {
        public const int BytesPerLine = 16;
    }
}
