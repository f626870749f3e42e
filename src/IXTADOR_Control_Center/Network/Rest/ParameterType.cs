namespace ElriRo.Network.Rest
{
	/// <summary>
	/// Specifies where a parameter should be added in the request.
	/// </summary>
	enum ParameterType
	{
		/// <summary>
		/// A named string appended to the resource URL with the format name=value.
		/// </summary>
		QueryString = 0,

		/// <summary>
		/// A parameter that is substituted into the URL. Keep the ordering of UrlSegment parameters consistent when using multiple parameters.
		/// </summary>
		UrlSegment = 1,
	}
}
