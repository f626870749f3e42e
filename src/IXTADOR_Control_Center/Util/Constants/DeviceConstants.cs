/*
 * Gives the USB vendor and product IDs of the DFU-mode device.
 */
namespace ElriRo.Util.Constants
{
	public static class DeviceConstants
	{
		public const int DfuVid = 0x0483;
		public const int DfuPid = 0xDF11;
	}
}
