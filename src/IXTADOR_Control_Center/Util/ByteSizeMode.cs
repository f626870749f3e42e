namespace ElriRo.Util
{
	/// <summary>
	/// Indicates whether to format with storage-style sizing or network-style sizing
	/// </summary>
	public enum ByteSizeMode : int
	{
		/// <summary>
		/// Storage sizing uses SI with a base size of 1024
		/// </summary>
		Storage = 0,

		/// <summary>
		/// Network sizing uses the recommended SI with a base size of 1000
		/// </summary>
		Network = 1
	}
}
