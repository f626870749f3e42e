/*
 * Packs a 65-byte bootloader packet with a reserved byte, a command byte and a one-byte setting at
 * offset 2.
 */
using System.Runtime.InteropServices;

namespace ElriRo.Models.Data.Commands.V1.Bootloader
{
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi, Size = Util.Constants.CommandConstants.CommandPacketSize)]
	public struct UnlockConfigCommand
	{
		public byte WindowsReserved;
		public byte Command;
		public byte Setting;
	}
}
