/*
 * Byte codes for memory region kinds, with End at 0xFF.
 */
namespace ElriRo.Models.Enums
{
	public enum MemoryRegionType : byte
	{
		ProgramMem = 0x01,
		Eedata = 0x02,
		Config = 0x03,
		End = 0xFF
	}
}
