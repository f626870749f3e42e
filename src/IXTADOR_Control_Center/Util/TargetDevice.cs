/*
 * Name strings for three target devices, as compile-time constants.
 */
namespace ElriRo.Util
{
	public static class TargetDevice
	{
		public const string Arduino = "Arduino Leonardo";
		public const string Usbd480 = "USBD480 Libusb";
		public const string IxtadorWheel = "IXTADOR Steering Wheel";
	}
}
