using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;

namespace ParentsApp.Tests;

/// <summary>
/// A phone running the app: the host's start in its own process with a fresh device data folder,
/// against a stub server started in this process on a free loopback port. A test reads Screen and
/// taps or types as a user would.
/// </summary>
public sealed class Device : IDisposable
{
    private readonly Process process;
    private readonly string dataDir;

    private Device(ApiServer.Store store, string serverUrl, WebApplication server, string options)
    {
        Store = store;
        Server = server;
        dataDir = Directory.CreateTempSubdirectory("parentsapp-device").FullName;
        var host = HostPath();
        process = Process.Start(new ProcessStartInfo("dotnet", $"\"{host}\" --server {serverUrl} --data \"{dataDir}\" {options}")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            StandardOutputEncoding = Encoding.UTF8,
            StandardInputEncoding = new UTF8Encoding(false),
        });
        process.ErrorDataReceived += (s, e) => { if (e.Data != null) Errors.AppendLine(e.Data); };
        process.BeginErrorReadLine();
        Screen = ReadScreen();
    }

    /// <summary>
    /// The stub server's state, to look at what the app changed there or to set up a case.
    /// </summary>
    public ApiServer.Store Store { get; }

    public WebApplication Server { get; }

    /// <summary>
    /// What the device shows now: the page on top, after what it printed outside the page.
    /// </summary>
    public string Screen { get; private set; }

    public StringBuilder Errors { get; } = new();

    /// <summary>
    /// Starts the stub server (seed data as shipped, or changed by setup) and the app on it, with
    /// the host's options if any.
    /// </summary>
    public static Device Start(Action<ApiServer.Store> setup = null, string options = null)
    {
        var server = ApiServer.ApiServerApp.Build(["--urls", "http://127.0.0.1:0"]);
        var store = server.Services.GetRequiredService<ApiServer.Store>();
        setup?.Invoke(store);
        server.StartAsync().GetAwaiter().GetResult();
        var url = server.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
        return new Device(store, url, server, options);
    }

    public string Send(string command)
    {
        process.StandardInput.WriteLine(command);
        process.StandardInput.Flush();
        Screen = ReadScreen();
        return Screen;
    }

    public string Tap(int number) => Send($"tap {number}");

    /// <summary>
    /// Taps the first numbered item whose line holds the text.
    /// </summary>
    public string Tap(string text, int occurrence = 1) => Tap(Number(text, occurrence));

    public string Type(string text, string value) => Send($"type {Number(text)} {value}");

    public string Back() => Send("back");

    /// <summary>
    /// The number of the first item whose line holds the text.
    /// </summary>
    public int Number(string text, int occurrence = 1)
    {
        var found = 0;
        foreach (var line in Screen.Split('\n'))
        {
            var match = Regex.Match(line, @"\[(\d+)\]");
            if (match.Success && line.Contains(text) && ++found == occurrence)
            {
                return int.Parse(match.Groups[1].Value);
            }
        }
        throw new InvalidOperationException($"No item \"{text}\" on the screen:\n{Screen}\n{Errors}");
    }

    /// <summary>
    /// The header line of the page on top, e.g. "== SignInView".
    /// </summary>
    public string Page => Screen.Split('\n').FirstOrDefault(l => l.StartsWith("== ")) ?? "";

    private string ReadScreen()
    {
        var text = new StringBuilder();
        var read = Task.Run(() =>
        {
            string line;
            while ((line = process.StandardOutput.ReadLine()) != null && line != ">")
            {
                text.AppendLine(line);
            }
        });
        if (!read.Wait(TimeSpan.FromSeconds(60)))
        {
            throw new TimeoutException($"The device did not answer:\n{text}\n{Errors}");
        }
        return text.ToString();
    }

    /// <summary>
    /// The host as built in its own folder (host/bin/{configuration}/net10.0), beside this test's
    /// own build folder in the same checkout.
    /// </summary>
    private static string HostPath()
    {
        var testBin = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        var framework = testBin.Name;
        var configuration = testBin.Parent.Name;
        var root = testBin.Parent.Parent.Parent.Parent.Parent.FullName;
        return Path.Combine(root, "host", "bin", configuration, framework, "ParentsApp.Host.dll");
    }

    public void Dispose()
    {
        try
        {
            process.StandardInput.WriteLine("quit");
            if (!process.WaitForExit(5000))
            {
                process.Kill(true);
            }
        }
        catch (Exception)
        {
        }
        Server.StopAsync().GetAwaiter().GetResult();
        Directory.Delete(dataDir, true);
    }
}
