 /*
  * Combinable log-level bits; None is 32767, all 15 low bits set.
  */
 using System;

namespace ElriRo.Util
{
	[Flags]
	public enum LogLevel
	{
		Info = 1,
		Warning = 2,
		Error = 4,
		Debug = 8,
		Status = 16,
		Exception = 32,
		None = 32767
	}
}
