using System.Collections.Generic;
using Newtonsoft.Json;

namespace ElriRo.Models
{
	/// <summary>
	/// A release as GitHub's REST API returns it.
	/// </summary>
	public class GithubRelease
	{
		[JsonProperty("assets")]
		public List<GithubReleaseAsset> Assets { get; set; }
	}
}
