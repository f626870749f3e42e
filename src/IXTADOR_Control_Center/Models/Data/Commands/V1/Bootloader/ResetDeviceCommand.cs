using System.Runtime.InteropServices;

namespace ElriRo.Models.Data.Commands.V1.Bootloader
{
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = 65)]
	public struct ResetDeviceCommand
	{
		public byte WindowsReserved;
		public byte Command;
	}
}
