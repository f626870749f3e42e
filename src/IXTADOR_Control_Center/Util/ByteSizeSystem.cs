namespace ElriRo.Util
{
	/// <summary>
	/// Indicates whether to format with binary definition (e.g., KiB) or decimal definition (e.g., KB).
	/// </summary>
	/// <remarks>This value has no effect if <see cref="ByteSizeMode"/> is set to <see cref="ByteSizeMode.Network"/> (decimal
	/// sizing is nearly always used for network-related sizing).</remarks>
	public enum ByteSizeSystem : int
	{
		/// <summary>
		/// Binary is 0, so default(ByteSizeSystem) selects binary units.
		/// </summary>
		Binary = 0,
		Decimal = 1
	}
}
