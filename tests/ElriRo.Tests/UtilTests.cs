/*
 * Tests for the utility code: flag counting, registry reads and writes, the log file, byte-size
 * formatting and the async downloader. Most tests call one static helper and compare its result
 * with fixed values. The download test instead picks a free loopback port and serves two HTTP
 * requests from an HttpListener on a pool thread. It then downloads one file that exists and one
 * that does not through the real downloader. The log test reads only what was appended after it
 * started, so earlier lines in the shared file don't affect it.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ElriRo.Core;
using ElriRo.Network;
using ElriRo.Util;
using Microsoft.Win32;
using Xunit;

namespace ElriRo.Tests
{
    public class UtilTests
    {
        [Fact]
        public void FlagCountCountsTheFlagsSet()
        {
            // Three distinct flags combined by OR count as 3, and None has no bits set, so it
            // counts 0.
            Assert.Equal(3, (IxtadorComponentType.SimHub | IxtadorComponentType.FpeDash | IxtadorComponentType.IdentifierCorrection).FlagCount());
            Assert.Equal(0, IxtadorComponentType.None.FlagCount());
        }

        [Fact]
        public void RegistryHelperReadsAMissingValueAsNullThenWhatItWrote()
        {
            // Reading again after the write checks that setting one value creates only that value
            // on the key.
            Assert.Null(RegistryHelper.GetValue(RegistryHive.CurrentUser, @"SOFTWARE\IXTADOR Tests", "Missing"));

            RegistryHelper.SetValue(RegistryHive.CurrentUser, @"SOFTWARE\IXTADOR Tests", "Wheel", "GTM", RegistryValueKind.String);

            Assert.Null(RegistryHelper.GetValue(RegistryHive.CurrentUser, @"SOFTWARE\IXTADOR Tests", "Missing"));
            Assert.Equal("GTM", RegistryHelper.GetValue(RegistryHive.CurrentUser, @"SOFTWARE\IXTADOR Tests", "Wheel"));
        }

        [Fact]
        public void LogAppendsEachKindOfLineToItsFile()
        {
            var logFile = Path.Combine(TestHelpers.Home, "IXTADOR Control Center", "ControlCenter.log");
            // The file's prior length lets Substring(before) cut out just the lines this test
            // writes.
            var before = File.Exists(logFile) ? File.ReadAllText(logFile).Length : 0;

            Log.Info("info line");
            Log.Warning("warning line");
            Log.Error("error line");
            Log.Debug("debug line");
            Log.Exception(new InvalidOperationException("first"), "exception line");
            Log.UnhandledException(new ArgumentException("second"));

            var written = File.ReadAllText(logFile).Substring(before);
            // An exception entry is expected to carry the exception's type and message, as in
            // "System.InvalidOperationException: first"; the unhandled one adds "Unhandled
            // exception:".
            foreach (var line in new[] { "[Info] info line", "[Warning] warning line", "[Error] error line", "[Debug] debug line",
                "[Exception] exception line", "System.InvalidOperationException: first", "[Exception] Unhandled exception: System.ArgumentException: second" })
            {
                Assert.Contains(line, written);
            }
        }

        /// <summary>
        /// The rows fix the expected text: 3 × 1024 × 1024 = 3145728 bytes in binary storage reads
        /// "3 MiB", and 2000 bytes in Network mode reads "2 KB" even with the binary system.
        /// </summary>
        [Theory]
        [InlineData(512, ByteSizeMode.Storage, ByteSizeSystem.Binary, "512 B")]
        [InlineData(3 * 1024 * 1024, ByteSizeMode.Storage, ByteSizeSystem.Binary, "3 MiB")]
        [InlineData(2048, ByteSizeMode.Storage, ByteSizeSystem.Decimal, "2 KB")]
        [InlineData(2000, ByteSizeMode.Network, ByteSizeSystem.Binary, "2 KB")]
        public void ByteSizeFormatterFollowsModeAndSystem(double bytes, ByteSizeMode mode, ByteSizeSystem system, String expected)
        {
            Assert.Equal(expected, ByteSizeFormatter.Format(bytes, mode, system));
        }

        [Fact]
        public void DownloaderWritesTheFileReportingProgressAndThrowsOnAnErrorStatus()
        {
            // Binding port 0 lets the system pick a free port; stopping the TcpListener frees it
            // for the HttpListener, which needs a concrete port in its prefix.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = new HttpListener();
            server.Prefixes.Add($"http://127.0.0.1:{port}/");
            server.Start();
            // Each byte is i truncated to 0–255, so the file comparison catches truncation or
            // misordered chunks.
            var content = Enumerable.Range(0, 100000).Select(i => (byte)i).ToArray();
            var serving = Task.Run(() =>
            {
                // Exactly two requests are served, one per download; serving.Wait below confirms
                // both were answered.
                for (var request = 0; request < 2; request++)
                {
                    var context = server.GetContext();
                    // Any path other than /component.zip gets a 404 with length 0, so Write sends
                    // no bytes.
                    context.Response.StatusCode = context.Request.Url.AbsolutePath == "/component.zip" ? 200 : 404;
                    context.Response.ContentLength64 = context.Response.StatusCode == 200 ? content.Length : 0;
                    context.Response.OutputStream.Write(content, 0, (int)context.Response.ContentLength64);
                    context.Response.Close();
                }
            });
            // GetTempFileName creates an empty file that the download overwrites; the failing
            // download targets a separate name.
            var file = Path.GetTempFileName();
            var progress = new ConcurrentQueue<String>();

            // Off the test's thread, whose synchronization context no message loop serves.
            Task.Run(() => AsyncDownloader.DownloadFileWithCallbackAsync($"http://127.0.0.1:{port}/component.zip", file, (current, total, text) => progress.Enqueue($"{current}/{total} {text}"))).Wait();
            // The 404 makes the download throw; Wait wraps that failure in an AggregateException,
            // whose inner exception is checked below.
            var error = Assert.Throws<AggregateException>(() => Task.Run(() => AsyncDownloader.DownloadFileWithCallbackAsync($"http://127.0.0.1:{port}/missing.zip", file + ".missing", (current, total, text) => { })).Wait());

            serving.Wait();
            Assert.IsType<WebException>(error.InnerException);
            server.Stop();
            Assert.Equal(content, File.ReadAllBytes(file));
            // The progress reaches the callback through the thread pool, after the download may have ended.
            Assert.True(SpinWait.SpinUntil(() => progress.Contains("100000/100000 100 KB of 100 KB"), 10000));
        }
    }
}
