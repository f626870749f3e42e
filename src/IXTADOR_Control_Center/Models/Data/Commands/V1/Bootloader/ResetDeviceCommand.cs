/*
 * Lays out a 65-byte bootloader packet holding only a reserved byte and a command byte.
 */
using System.Runtime.InteropServices;

namespace ElriRo.Models.Data.Commands.V1.Bootloader
{
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = Util.Constants.CommandConstants.CommandPacketSize)]
	public struct ResetDeviceCommand
	{
		public byte WindowsReserved;
		public byte Command;
	}
}
