// Stand-in for the servers that IXTADOR Control Center's component installer reaches: downloads.example, which
// serves the components' zips, and api.github.com, which names SimHub's latest release. It listens on 127.0.0.1 as
// the HTTP proxy that http_proxy and https_proxy name, answers CONNECT, then speaks TLS as the host asked for with
// the given certificate. It serves what the content folder holds, read anew for each request:
//   downloads/NAME/...                       -> https://downloads.example/NAME.zip, zipped when asked; the .exe and .bat
//                                               entries are the installer stand-in (Installer.exe beside this program)
//   releases/OWNER/REPO/TAG (holds NAME.zip)  -> https://api.github.com/repos/OWNER/REPO/releases/latest, the newest TAG
// Anything else is answered 404.
// Usage: StandInServer.exe PORT CONTENT_FOLDER CERTIFICATE.pfx
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Ionic.Zip;

namespace StandInServer
{
    static class Program
    {
        private static string _content;
        private static X509Certificate2 _certificate;
        private static byte[] _installer;

        static void Main(string[] args)
        {
            _content = Path.GetFullPath(args[1]);
            _certificate = new X509Certificate2(args[2], "");
            _installer = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Installer.exe"));

            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("Stand-in server listening on 127.0.0.1:" + args[0]);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                Task.Run(() => Serve(client));
            }
        }

        private static void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    var connect = ReadHead(stream).Split(' ');
                    // Plain HTTP requests get 405 here, whereas a general HTTP proxy would forward
                    // them; only CONNECT tunnels are handled.
                    if (connect[0] != "CONNECT")
                    {
                        Respond(stream, 405, "text/plain", Encoding.ASCII.GetBytes("Only CONNECT is served."));
                        return;
                    }

                    var host = connect[1].Split(':')[0];
                    var established = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
                    stream.Write(established, 0, established.Length);
                    using (var tls = new SslStream(stream))
                    {
                        tls.AuthenticateAsServer(_certificate, false, SslProtocols.Tls12, false);
                        // Only the request line's path is used, and one request is answered per
                        // connection; a real HTTP/1.1 server such as api.github.com keeps the
                        // connection open for further requests unless told to close.
                        var path = ReadHead(tls).Split(' ')[1];
                        Answer(tls, host, path);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }

        private static void Answer(Stream stream, string host, string path)
        {
            Console.WriteLine(host + path);
            var download = Regex.Match(path, "^/([^/]+)\\.zip$");
            var directory = Path.Combine(_content, "downloads", download.Groups[1].Value);
            if (host == "downloads.example" && download.Success && Directory.Exists(directory))
            {
                Respond(stream, 200, "application/zip", Zip(directory));
                return;
            }

            var latest = Regex.Match(path, "^/repos/([^/]+)/([^/]+)/releases/latest$");
            var releases = Path.Combine(_content, "releases", latest.Groups[1].Value, latest.Groups[2].Value);
            var newest = host == "api.github.com" && latest.Success && Directory.Exists(releases)
                ? Directory.GetFiles(releases).OrderByDescending(file => new Version(Path.GetFileName(file))).FirstOrDefault()
                : null;
            if (newest == null)
            {
                Respond(stream, 404, "application/json", Encoding.UTF8.GetBytes("{\"message\":\"Not Found\"}"));
                return;
            }

            var asset = File.ReadAllText(newest).Trim();
            // This release JSON carries only tag_name and one asset's name and
            // browser_download_url, far fewer fields than GitHub's own release object.
            var release = $"{{\"tag_name\":\"{Path.GetFileName(newest)}\",\"assets\":[{{\"name\":\"{asset}\",\"browser_download_url\":\"https://downloads.example/{asset}\"}}]}}";
            Respond(stream, 200, "application/json", Encoding.UTF8.GetBytes(release));
        }

        private static byte[] Zip(string directory)
        {
            using (var zip = new ZipFile())
            using (var output = new MemoryStream())
            {
                foreach (var file in Directory.GetFiles(directory, "*", SearchOption.AllDirectories))
                {
                    var isInstaller = file.EndsWith(".exe") || file.EndsWith(".bat");
                    zip.AddEntry(file.Substring(directory.Length + 1), isInstaller ? _installer : File.ReadAllBytes(file));
                }

                zip.Save(output);
                return output.ToArray();
            }
        }

        private static string ReadHead(Stream stream)
        {
            var head = new StringBuilder();
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                var b = stream.ReadByte();
                if (b < 0)
                {
                    throw new IOException("The connection closed before the request ended.");
                }

                head.Append((char)b);
            }

            return head.ToString();
        }

        private static void Respond(Stream stream, int status, string contentType, byte[] body)
        {
            var head = Encoding.ASCII.GetBytes($"HTTP/1.1 {status} {(HttpStatusCode)status}\r\nContent-Type: {contentType}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
            stream.Flush();
        }
    }
}
