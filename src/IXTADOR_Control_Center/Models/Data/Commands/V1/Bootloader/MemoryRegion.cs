/*
 * A memory region's type, address and size, laid out in order without padding.
 */
using ElriRo.Models.Enums;
using System.Runtime.InteropServices;

namespace ElriRo.Models.Data.Commands.V1.Bootloader
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct MemoryRegion
	{
		public MemoryRegionType Type;
		public uint Address;
		public uint Size;
	}
}
