/*
 * Copies a folder of the repository to a temporary directory, lets the caller change the copy, and
 * starts a server script on it at its own port, blocking until the server answers. Get, Fetch and
 * PostBack send requests to that server; Dispose stops the server process and deletes the copy.
 * Root is found once, by walking up from the test binaries to the folder that holds the solution
 * file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace GarrirelTustena.Tests
{
    /// <summary>
    /// A copy of a web folder, served by .ci/serve (mono-fastcgi-server4 behind nginx) as the start commands serve it.
    /// </summary>
    public sealed class WebSite : IDisposable
    {
        public static readonly string Root = FindRoot();
        /// <summary>
        /// Each site takes Interlocked.Increment of this value, so the first site gets 18081 and
        /// sites started in parallel never share a port.
        /// </summary>
        static int nextPort = 18080;

        public readonly string Folder;
        readonly string address;
        readonly Process server;

        public WebSite(string part, Action<string> prepare)
        {
            Folder = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(Root, part), Folder);
            // prepare runs on the copy before the server starts, so its changes are in place for
            // the first request.
            if (prepare != null)
                prepare(Folder);
            int port = Interlocked.Increment(ref nextPort);
            address = "http://127.0.0.1:" + port;
            server = Process.Start(new ProcessStartInfo("bash", ".ci/serve " + Folder + " " + port)
            {
                WorkingDirectory = Root,
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Polls up to 201 times with 300 ms sleeps between tries, about a minute in all,
            // before giving up with TimeoutException.
            for (int i = 0; !Ready(); i++)
            {
                if (i == 200)
                    throw new TimeoutException("no answer from " + address);
                Thread.Sleep(300);
            }
        }

        public string Get(string path, string userAgent = null)
        {
            return Encoding.UTF8.GetString(Fetch(path, userAgent, null).Value);
        }

        public KeyValuePair<string, byte[]> Fetch(string path, string userAgent, string form)
        {
            // A path starting with a slash replaces the whole path of the base address; a relative
            // path resolves against the root.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(address), path));
            request.UserAgent = userAgent;
            if (form != null)
            {
                byte[] body = Encoding.UTF8.GetBytes(form);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                using (Stream stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);
            }
            // GetResponse throws WebException for error statuses, which the tests rely on to see a
            // 500.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (MemoryStream content = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(content);
                return new KeyValuePair<string, byte[]>(response.ContentType, content.ToArray());
            }
        }

        /// <summary>Posts the form of a page back, with its hidden fields and the given fields ("name=value").</summary>
        public string PostBack(string path, string page, params string[] fields)
        {
            List<string> pairs = new List<string>();
            // Matches only hidden inputs whose attributes appear in the order type, name, id,
            // value; each value is HTML-decoded from the page and then URL-escaped for the body.
            foreach (Match hidden in Regex.Matches(page, "type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                pairs.Add(hidden.Groups[1].Value + "=" + Uri.EscapeDataString(WebUtility.HtmlDecode(hidden.Groups[2].Value)));
            foreach (string field in fields)
            {
                // Splits at the first '=', so a value may itself contain '='; every field must
                // include one.
                int equals = field.IndexOf('=');
                pairs.Add(field.Substring(0, equals) + "=" + Uri.EscapeDataString(field.Substring(equals + 1)));
            }
            return Encoding.UTF8.GetString(Fetch(path, null, string.Join("&", pairs)).Value);
        }

        bool Ready()
        {
            try
            {
                Get("/");
                return true;
            }
            catch (WebException e)
            {
                HttpWebResponse response = e.Response as HttpWebResponse;
                // A connection failure leaves no response and counts as not ready, as does a 502
                // from the proxy while the backend is still starting; any other HTTP status means
                // the server is up.
                return response != null && response.StatusCode != HttpStatusCode.BadGateway;
            }
        }

        public void Dispose()
        {
            // Sends TERM to the bash process through kill, then waits up to 10 seconds for it to
            // exit before deleting the copy.
            Process.Start("kill", "-TERM " + server.Id).WaitForExit();
            server.WaitForExit(10000);
            Directory.Delete(Folder, true);
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string folder in Directory.GetDirectories(from))
                if (Path.GetFileName(folder) != "obj")
                    Copy(folder, Path.Combine(to, Path.GetFileName(folder)));
        }

        static string FindRoot()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // If no parent folder holds the solution file, GetDirectoryName eventually returns
            // null and Path.Combine throws.
            while (!File.Exists(Path.Combine(folder, "GarrirelTustena.slnx")))
                folder = Path.GetDirectoryName(folder);
            return folder;
        }
    }
}
