using System.Runtime.InteropServices;

namespace ElriRo.Models.Data.Commands.V1.Bootloader
{
	/// <summary>
	/// Used to send program data to the device
	/// </summary>
	[StructLayout(LayoutKind.Sequential,
		Pack = 1,
		CharSet = CharSet.Ansi,
		Size = Util.Constants.CommandConstants.CommandPacketSize)]
	public struct PacketDataCommand
	{
		public byte WindowsReserved;

		/// <summary>
		/// 58 + 6 = 64 data bytes, which with the reserved byte fill the 65-byte packet exactly;
		/// there is no command byte.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = Util.Constants.CommandConstants.BootLoader.ProgramPacketDataSize + 6)]
		public byte[] Data;
	}
}
