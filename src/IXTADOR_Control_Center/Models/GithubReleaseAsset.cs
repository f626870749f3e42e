using Newtonsoft.Json;

namespace ElriRo.Models
{
	/// <summary>
	/// A file attached to a GitHub release.
	/// </summary>
	public class GithubReleaseAsset
	{
		[JsonProperty("browser_download_url")]
		public string DownloadUrl { get; set; }
	}
}
