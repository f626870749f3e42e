/*
 * Maps a 65-byte query reply: reserved byte, command, bytes per packet, device family, then memory
 * region entries.
 */
using ElriRo.Models.Enums;
using ElriRo.Util.Constants;
using System.Runtime.InteropServices;

namespace ElriRo.Models.Data.Commands.V1.Bootloader.Results
{
	[StructLayout(LayoutKind.Sequential,
		Pack = 1,
		CharSet = CharSet.Ansi,
		Size = CommandConstants.CommandPacketSize)]
	public struct QueryResults
	{
		public byte WindowsReserved;
		public byte Command;
		public byte BytesPerPacket;

		/// <summary>
		/// DeviceFamilyType is a byte enum, so with Pack = 1 it fills offset 3 and the regions
		/// begin at offset 4.
		/// </summary>
		public DeviceFamilyType DeviceFamily;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = CommandConstants.BootLoader.MaxDataRegions)]
		// max 6 data regions
		public MemoryRegion[] MemoryRegions;
	}
}
