/*
 * Reads a 65-byte bootloader reply laid out like the program-data request: address at offset 2,
 * count at 6.
 */
using System.Runtime.InteropServices;

namespace ElriRo.Models.Data.Commands.V1.Bootloader.Results
{
	[StructLayout(LayoutKind.Sequential,
		Pack = 1,
		CharSet = CharSet.Ansi,
		Size = Util.Constants.CommandConstants.CommandPacketSize)]
	public struct GetDataResults
	{
		public byte WindowsReserved;
		public byte Command;
		public uint Address;
		public byte BytesPerPacket;

		/// <summary>
		/// Starting at offset 7, these 58 bytes fill the reply to byte 65.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = Util.Constants.CommandConstants.BootLoader.ProgramPacketDataSize)]
		public byte[] Data;
	}
}
