/*
 * Starts the site once for the whole "site" collection, or reuses an already running site named by
 * FENLABEX_URL, and on dispose stops it and deletes its data folder. The constructor picks free
 * loopback ports for the web, SQL and FastCGI servers and launches run.sh in its own process
 * group. It waits up to eight minutes for the start line, then makes one slow warm-up request.
 * Every class tagged [Collection("site")] receives this same instance.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace FenlaBex.Tests;

/// <summary>Starts ./run.sh on free loopback ports with a fresh data folder, once for all tests.</summary>
public sealed class SiteFixture : IDisposable
{
    public string BaseUrl { get; }
    /// <summary>
    /// Stays null when FENLABEX_URL is used.
    /// </summary>
    public string DataFolder { get; }
    /// <summary>
    /// Stays null when FENLABEX_URL is used, so Dispose then does nothing.
    /// </summary>
    readonly Process process;

    /// <summary>
    /// xUnit creates the fixture through this public constructor. Chaining to the private one lets
    /// CallerFilePath fill in source.
    /// </summary>
    public SiteFixture() : this(null) { }

    SiteFixture(string thisFile, [System.Runtime.CompilerServices.CallerFilePath] string source = "")
    {
        // FENLABEX_URL: test a site that is already running instead of starting one.
        BaseUrl = Environment.GetEnvironmentVariable("FENLABEX_URL")?.TrimEnd('/');
        if (!string.IsNullOrEmpty(BaseUrl)) return;
        // source is this file's compile-time path, so two folders up from tests/FenlaBex.Tests is
        // the folder holding run.sh.
        var root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", ".."));
        // The "N" format has no dashes, and each run gets its own empty folder.
        DataFolder = Path.Combine(Path.GetTempPath(), "fenlabex-test-" + Guid.NewGuid().ToString("N"));
        int port = FreePort();
        // setsid gives bash a new process group whose id is process.Id, which lets Dispose signal
        // everything run.sh started.
        var info = new ProcessStartInfo("setsid", new[] { "bash", Path.Combine(root, "run.sh") })
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        info.Environment["PORT"] = port.ToString();
        info.Environment["SQL_PORT"] = FreePort().ToString();
        info.Environment["FCGI_PORT"] = FreePort().ToString();
        info.Environment["DATA"] = DataFolder;
        process = Process.Start(info);
        var log = new System.Text.StringBuilder();
        process.ErrorDataReceived += (_, e) => { lock (log) log.AppendLine(e.Data); };
        process.BeginErrorReadLine();
        var started = DateTime.UtcNow;
        string line;
        // Reads until the "FenlaBex site:" line or end of output. The eight-minute limit is
        // checked only when a line arrives.
        while ((line = process.StandardOutput.ReadLine()) != null && !line.StartsWith("FenlaBex site:"))
            if (DateTime.UtcNow - started > TimeSpan.FromMinutes(8)) break;
        // The collected error output is put into the exception message.
        if (line == null || !line.StartsWith("FenlaBex site:"))
            throw new InvalidOperationException("run.sh did not start the site:\n" + log);
        _ = process.StandardOutput.ReadToEndAsync(); // keep draining run.sh's output (no BeginOutputReadLine after ReadLine)
        BaseUrl = "http://127.0.0.1:" + port;
        // The first request compiles the application; give it time once here.
        using var http = new HttpClient { Timeout = TimeSpan.FromMinutes(5) };
        // Wait blocks the constructor until the first page answers or the five-minute timeout
        // throws.
        http.GetAsync(BaseUrl + "/Admin/LV/login.aspx").Wait();
    }

    static int FreePort()
    {
        // Port 0 lets the system choose a free port, which is read back and released.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    public void Dispose()
    {
        if (process == null) return;
        // The dash before the id makes kill signal the whole process group. Failures are ignored,
        // and the wait below is capped at 20 seconds.
        try { Process.Start("kill", new[] { "-TERM", "--", "-" + process.Id })?.WaitForExit(); } catch { }
        process.WaitForExit(20000);
        try { Directory.Delete(DataFolder, true); } catch { }
    }
}

/// <summary>
/// Binds the "site" name to a single SiteFixture shared by all classes in that collection.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture> { }
