/*
 * Builds a throwaway copy of the site for tests. It copies src into a fresh temp directory, loads
 * the schema and test rows into that copy's sqlite database, launches start.sh on free loopback
 * ports, and polls a page until it answers. While the site runs, Sqlite and SetAppSetting act on
 * that copy. Dispose kills the host and deletes the directory, and SiteCollection lets xUnit share
 * one instance across the "site" collection.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Xunit;

namespace MarginReport.Tests;

/// <summary>
/// A copy of the site with its own database (the schema and the tests' rows), started through
/// start.sh on free loopback ports.
/// </summary>
public sealed class SiteFixture : IDisposable
{
    public static readonly string Root = FindRoot();
    public readonly string SiteDir = Path.Combine(Path.GetTempPath(), "margin-site-" + Guid.NewGuid().ToString("N"));
    public readonly string BaseUrl;
    private readonly Process host;

    public SiteFixture()
    {
        Copy(Path.Combine(Root, "src"), SiteDir);
        // Copy skips .db files, so sqlite3 creates margin.db fresh here from the schema followed
        // by the test rows.
        Sqlite(File.ReadAllText(Path.Combine(Root, "src", "App_Data", "schema.sql")) + File.ReadAllText(Path.Combine(Root, "tests", "MarginReport.Tests", "test-data.sql")));
        int port = FreePort();
        BaseUrl = "http://127.0.0.1:" + port;
        ProcessStartInfo start = new ProcessStartInfo("bash", Path.Combine(Root, "start.sh")) { RedirectStandardOutput = true, RedirectStandardError = true };
        start.Environment["SITE_DIR"] = SiteDir;
        start.Environment["PORT"] = port.ToString();
        start.Environment["FCGI_PORT"] = FreePort().ToString();
        host = Process.Start(start);
        using HttpClient client = new HttpClient();
        // Polls every 500 ms for up to three minutes. Failed connections surface from Result as
        // AggregateException and are swallowed only before the deadline. After it, the Assert
        // fails the fixture, including when the page keeps answering with a status other than OK.
        for (DateTime end = DateTime.Now.AddMinutes(3); ; Thread.Sleep(500))
        {
            try
            {
                if (client.GetAsync(BaseUrl + "/stubs/SignOutMessage.aspx").Result.StatusCode == HttpStatusCode.OK)
                {
                    break;
                }
            }
            catch (AggregateException) when (DateTime.Now < end)
            {
            }
            Assert.True(DateTime.Now < end, "the site did not start");
        }
    }

    /// <summary>Runs SQL on the site's database and returns what sqlite3 prints.</summary>
    public string Sqlite(string sql)
    {
        ProcessStartInfo start = new ProcessStartInfo("sqlite3", Path.Combine(SiteDir, "App_Data", "margin.db")) { RedirectStandardInput = true, RedirectStandardOutput = true };
        using Process p = Process.Start(start);
        p.StandardInput.Write(sql);
        p.StandardInput.Close();
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output.Trim();
    }

    /// <summary>Sets an appSettings value of the site's web.config; the site restarts with it.</summary>
    public void SetAppSetting(string key, string value)
    {
        string path = Path.Combine(SiteDir, "web.config");
        // Group 1 captures the prefix up to the opening quote of value, so key "Mode" with value
        // "x" turns key="Mode" value="old" into key="Mode" value="x".
        File.WriteAllText(path, Regex.Replace(File.ReadAllText(path), "(key=\"" + key + "\" value=\")[^\"]*", "${1}" + value));
        Thread.Sleep(2000);
    }

    public void Dispose()
    {
        // Killing the whole tree also stops what start.sh launched, before its files are deleted.
        host.Kill(true);
        host.WaitForExit();
        Directory.Delete(SiteDir, true);
    }

    private static int FreePort()
    {
        // Port 0 lets the OS pick a free port, and the listener is stopped so the site can bind
        // it.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    private static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        // Leaves out databases and the error log so each copy starts clean, and leaves out obj
        // directories at every depth.
        foreach (string file in Directory.GetFiles(from).Where(f => !f.EndsWith(".db") && !f.EndsWith("ErrorLog.txt")))
        {
            File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        }
        foreach (string dir in Directory.GetDirectories(from).Where(d => Path.GetFileName(d) != "obj"))
        {
            Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }

    private static string FindRoot()
    {
        string dir = AppContext.BaseDirectory;
        // Walks up from the test output directory until it reaches the folder holding
        // MarginReport.sln.
        while (!File.Exists(Path.Combine(dir, "MarginReport.sln")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        return dir;
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture>
{
}
