/*
 * Holds packet sizes and numeric limits; the bootloader packet structs take their marshalled sizes
 * and array lengths from here.
 */
namespace ElriRo.Util.Constants
{
    public static class CommandConstants
    {
        /// <summary>
        /// 65 is the leading reserved byte plus 64, and 64 is CommandPacketBodySize plus one.
        /// </summary>
        public const int CommandPacketSize = 65;
        public const int CommandPacketSize2040 = 64;
        public const int CommandPacketBodySize = 63;
        public const int WindowsReserved = 0x00;
        public const int SimOsInId = 0x02;
        public const int SimOsOutId = 0x03;
        public const uint Success = 0;
        public const uint InvalidHandleValue = 0xFFFFFFFE;

        /// <summary>
        /// BootLoader mode
        /// </summary>
        public static class BootLoader
        {
			/// <summary>
			/// 58 data bytes plus the 7-byte header of ProgramDeviceCommand fill one 65-byte packet
			/// exactly.
			/// </summary>
			public const int ProgramPacketDataSize = 58;
			public const int Pic24ResetRemapOffset = 0x1400;
			public const int MaxDataRegions = 6;
		}
    }
}
