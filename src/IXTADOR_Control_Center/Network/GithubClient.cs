/*
 * One shared HttpClient, bound to api.github.com, fetches a repository's latest release and fills
 * only the fields GithubRelease maps. A non-success status is logged as a warning and an
 * HttpRequestException with its stack, and both give null.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using ElriRo.Models;
using ElriRo.Network.Rest;
using ElriRo.Util;
using Newtonsoft.Json;

namespace ElriRo.Network
{
	/// <summary>
	/// Reads releases from GitHub's REST API.
	/// </summary>
	public class GithubClient
	{
		public static GithubClient Instance { get; } = new GithubClient();

		private readonly HttpClient _client;

		private GithubClient()
		{
			_client = new HttpClient { BaseAddress = new Uri("https://api.github.com/") };
			// GitHub's API rejects requests that carry no User-Agent header, so one is set for
			// every request.
			_client.DefaultRequestHeaders.UserAgent.ParseAdd("IXTADOR-Control-Center");
		}

		/// <summary>
		/// Returns the latest release of the repository, or null when it has none or the API can't be reached.
		/// </summary>
		public async Task<GithubRelease> GetLatestReleaseAsync(string owner, string repo)
		{
			var request = new RestRequest("repos/{owner}/{repo}/releases/latest")
				.AddParameter("owner", owner, ParameterType.UrlSegment)
				.AddParameter("repo", repo, ParameterType.UrlSegment);
			try
			{
				// The built path is relative, so it resolves against BaseAddress; owner and repo
				// are URL-escaped before substitution, e.g. "a b" becomes "a%20b".
				using (var response = await _client.GetAsync(request.BuildResource()).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode)
					{
						Log.Warning($"GitHub answered {(int)response.StatusCode} for the latest release of {owner}/{repo}.");
						return null;
					}

					var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
					return JsonConvert.DeserializeObject<GithubRelease>(json);
				}
			}
			catch (HttpRequestException e)
			{
				Log.Exception(e, $"Unable to reach GitHub for the latest release of {owner}/{repo}.");
				return null;
			}
		}
	}
}
