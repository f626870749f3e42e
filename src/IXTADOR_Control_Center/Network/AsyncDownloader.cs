using System;
using System.Net;
using System.Threading.Tasks;
using ElriRo.Util;

namespace ElriRo.Network
{
	public static class AsyncDownloader
	{
		/// <summary>
		/// Downloads the url into the local file, calling back with the bytes received, the total and a readable text as bytes arrive.
		/// Throws on an HTTP error or a failed connection.
		/// </summary>
		public static async Task DownloadFileWithCallbackAsync(string url, string localFilename, Action<double, double, string> callback)
		{
			using (var client = new WebClient())
			{
				client.DownloadProgressChanged += (sender, e) =>
				{
					var text = ByteSizeFormatter.Format(e.BytesReceived, ByteSizeMode.Network) + " of " + ByteSizeFormatter.Format(e.TotalBytesToReceive, ByteSizeMode.Network);
					callback(e.BytesReceived, e.TotalBytesToReceive, text);
				};
				await client.DownloadFileTaskAsync(new Uri(url), localFilename).ConfigureAwait(false);
			}
		}
	}
}
