/*
 * Starts the test site once for the whole run and gives the tests plain GET and POST helpers plus
 * a script syntax check. The constructor picks a free loopback port and runs example/run through
 * bash with the site folder and the port. It passes the library's assembly path in GMAPS_DLL, then
 * polls Ready.aspx until it answers, giving up after three minutes or if the process exits.
 * HostCollection makes xUnit create one instance for every class marked [Collection("host")] and
 * call Dispose after the last of them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Subgurim.Controles;
using Xunit;

namespace GMaps.Tests
{
    /// <summary>
    /// Serves tests/site through example/run (fastcgi-mono-server4 behind nginx) on a free
    /// loopback port for the whole test run.
    /// </summary>
    public class HostFixture : IDisposable
    {
        /// <summary>
        /// Found by searching upward from the test binary's folder, so it does not depend on the
        /// build output location.
        /// </summary>
        public static readonly string Root = FindRoot();
        private readonly Process host;
        public readonly string Url;

        public HostFixture()
        {
            int port = FreePort();
            // The trailing slash lets callers pass page paths without a leading one.
            Url = "http://127.0.0.1:" + port + "/";
            // The root is quoted so a path containing spaces still reaches the script as one
            // argument.
            ProcessStartInfo start = new ProcessStartInfo("bash", string.Format("\"{0}/example/run\" \"{0}/tests/site\" {1}", Root, port));
            start.UseShellExecute = false;
            start.EnvironmentVariables["GMAPS_DLL"] = typeof(GMap).Assembly.Location;
            host = Process.Start(start);

            // Polling deadline; the first requests fail while the server is still starting.
            DateTime until = DateTime.Now.AddMinutes(3);
            while (true)
            {
                // The filter lets the WebException escape once the deadline passes or the process
                // has exited, so a failed start fails the fixture instead of looping forever.
                try { Get("Ready.aspx"); return; }
                catch (WebException) when (DateTime.Now < until && !host.HasExited) { System.Threading.Thread.Sleep(500); }
            }
        }

        /// <summary>
        /// A non-success status throws WebException, which GetError relies on.
        /// </summary>
        public string Get(string path)
        {
            using (WebClient client = new WebClient())
                return client.DownloadString(Url + path);
        }

        public string Post(string path, Dictionary<string, string> form)
        {
            using (WebClient client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                // Each key and value is percent-encoded, as the form content type requires; field
                // order follows the dictionary's enumeration.
                string body = string.Join("&", form.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value)));
                return client.UploadString(Url + path, body);
            }
        }

        /// <summary>
        /// The body of a response that failed, e.g. a server error page.
        /// </summary>
        public string GetError(string path)
        {
            // Fails the test if the request succeeds; otherwise reads the body of the error
            // response.
            WebException error = Assert.Throws<WebException>(() => Get(path));
            using (StreamReader reader = new StreamReader(error.Response.GetResponseStream()))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// Every inline script block of the page must parse: node --check on each.
        /// </summary>
        public static void AssertScriptsParse(string html)
        {
            // Only blocks whose opening tag is exactly this are checked, so external scripts with
            // src are skipped. Lazy matching with Singleline lets each block span lines and end at
            // its own closing tag.
            MatchCollection blocks = Regex.Matches(html, @"<script type=""text/javascript"">(.*?)</script>", RegexOptions.Singleline);
            // A page without any inline script fails, so the check cannot pass without checking
            // anything.
            Assert.NotEmpty(blocks);
            foreach (Match block in blocks)
            {
                string file = Path.GetTempFileName() + ".js";
                File.WriteAllText(file, block.Groups[1].Value);
                ProcessStartInfo start = new ProcessStartInfo("node", "--check " + file);
                start.UseShellExecute = false;
                start.RedirectStandardError = true;
                using (Process node = Process.Start(start))
                {
                    // Standard error is read to the end before waiting, so a long error cannot
                    // leave node blocked on a full pipe.
                    string error = node.StandardError.ReadToEnd();
                    node.WaitForExit();
                    File.Delete(file);
                    // On failure, the message holds node's error followed by the script that
                    // failed to parse.
                    Assert.True(node.ExitCode == 0, error + block.Groups[1].Value);
                }
            }
        }

        public void Dispose()
        {
            // Sends TERM through the kill command, then waits up to 30 seconds for the script to
            // end.
            using (Process kill = Process.Start("kill", "-TERM " + host.Id))
                kill.WaitForExit();
            host.WaitForExit(30000);
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free port, which is released at once so the server can
            // bind to it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // TrimEnd('/') keeps GetDirectoryName from returning the same folder when the path
            // ends in a slash.
            while (!File.Exists(Path.Combine(dir, "GMaps.sln")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }
    }

    /// <summary>
    /// This name must match the [Collection("host")] attribute on each class that shares the
    /// fixture.
    /// </summary>
    [CollectionDefinition("host")]
    public class HostCollection : ICollectionFixture<HostFixture>
    {
    }
}
