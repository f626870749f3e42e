/*
 * Converts a byte count to short text by dividing repeatedly by 1000 or 1024 until the value is
 * below one unit or the unit names run out.
 */
using System;

namespace ElriRo.Util
{
	public static class ByteSizeFormatter
	{
		private static readonly string[] BinaryUnits = { "B", "KiB", "MiB", "GiB", "TiB", "PiB", "EiB" };
		private static readonly string[] DecimalUnits = { "B", "KB", "MB", "GB", "TB", "PB", "EB" };

		/// <summary>
		/// Formats a byte count in readable units, e.g. 1.5 KiB.
		/// </summary>
		public static string Format(double bytes, ByteSizeMode mode = ByteSizeMode.Storage, ByteSizeSystem system = ByteSizeSystem.Binary)
		{
			// Network divides by 1000 and uses KB-style names, e.g. 1500000 gives 1.5 MB; Storage
			// divides by 1024.
			var unitSize = mode == ByteSizeMode.Network ? 1000d : 1024d;
			var units = mode == ByteSizeMode.Storage && system == ByteSizeSystem.Binary ? BinaryUnits : DecimalUnits;
			var unit = 0;
			while (Math.Abs(bytes) >= unitSize && unit < units.Length - 1)
			{
				bytes /= unitSize;
				unit++;
			}

			return unit == 0 ? $"{bytes:0} {units[0]}" : $"{bytes:0.##} {units[unit]}";
		}
	}
}
