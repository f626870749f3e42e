using System;
using System.Collections.Generic;
using System.Linq;

namespace ElriRo.Network.Rest
{
	/// <summary>
	/// A request for a resource whose URL is completed by its parameters.
	/// </summary>
	class RestRequest
	{
		private readonly string _resource;
		private readonly List<Tuple<string, string, ParameterType>> _parameters = new List<Tuple<string, string, ParameterType>>();

		public RestRequest(string resource)
		{
			_resource = resource;
		}

		public RestRequest AddParameter(string name, string value, ParameterType type)
		{
			_parameters.Add(Tuple.Create(name, value, type));
			return this;
		}

		/// <summary>
		/// The resource with its UrlSegment parameters substituted and its QueryString parameters appended.
		/// </summary>
		public string BuildResource()
		{
			var resource = _parameters.Where(p => p.Item3 == ParameterType.UrlSegment)
				.Aggregate(_resource, (current, p) => current.Replace("{" + p.Item1 + "}", Uri.EscapeDataString(p.Item2)));
			var query = _parameters.Where(p => p.Item3 == ParameterType.QueryString)
				.Select(p => Uri.EscapeDataString(p.Item1) + "=" + Uri.EscapeDataString(p.Item2)).ToArray();
			return query.Length == 0 ? resource : resource + "?" + string.Join("&", query);
		}
	}
}
