/*
 * Numbers three device kinds from 0 to 2, stored as int.
 */
namespace ElriRo.Models.Enums
{
	public enum DeviceType
	{
		Pic24 = 0,
		Stm32 = 1,
		Rp2040 = 2,
	}

}
