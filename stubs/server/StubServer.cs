// Stand-in for the game's own server (settings, install check, clear log, share text, ad pages, stage data): reached through HTTP_PROXY.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public class RecordedRequest
{
    public string Method, Host, Path;
    public Dictionary<string, string> Query, Form;
}

public static class StubServer
{
    static readonly object gate = new object();
    static readonly List<RecordedRequest> requests = new List<RecordedRequest>();
    static WebApplication app;
    static string url;
    static int lastPort;

    public static string SettingsFile { get; set; }

    public static IReadOnlyList<RecordedRequest> Requests { get { lock (gate) return requests.ToArray(); } }

    public static void ClearRequests() { lock (gate) requests.Clear(); }

    static string Shipped(string name) => System.IO.Path.Combine(AppContext.BaseDirectory, name);

    // 0 reuses the last port: HttpClient keeps the first proxy it was given for the whole process.
    public static string Start(int port = 0, string settingsFile = null)
    {
        if (settingsFile != null) SettingsFile = settingsFile;
        if (app != null) return url;
        if (port == 0) port = lastPort;
        var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, port));
        app = builder.Build();
        app.Run(Handle);
        app.StartAsync().GetAwaiter().GetResult();
        string address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
        lastPort = new Uri(address).Port;
        url = "http://127.0.0.1:" + lastPort;
        Environment.SetEnvironmentVariable("HTTP_PROXY", url);
        HttpClient.DefaultProxy = new WebProxy(url);
        return url;
    }

    public static void Stop()
    {
        if (app == null) return;
        app.StopAsync().GetAwaiter().GetResult();
        ((IDisposable)app).Dispose();
        app = null;
    }

    static async Task Handle(HttpContext ctx)
    {
        var req = ctx.Request;
        var r = new RecordedRequest
        {
            Method = req.Method,
            Host = req.Host.Host,
            Path = req.Path.Value,
            Query = req.Query.ToDictionary(p => p.Key, p => p.Value.ToString()),
            Form = new Dictionary<string, string>(),
        };
        if (req.HasFormContentType)
            foreach (var p in await req.ReadFormAsync()) r.Form[p.Key] = p.Value.ToString();
        lock (gate) requests.Add(r);
        string fields = string.Join("&", r.Query.Concat(r.Form).Select(p => p.Key + "=" + p.Value));
        Console.Out.WriteLine("[server] " + r.Method + " " + r.Host + r.Path + (fields.Length > 0 ? " " + fields : ""));

        string text, type = "text/plain; charset=utf-8";
        switch (r.Path.Substring(r.Path.LastIndexOf('/') + 1))
        {
            case "env_a.php":
                text = File.ReadAllText(SettingsFile ?? Shipped("settings.xml"));
                type = "text/xml; charset=utf-8";
                break;
            case "clear_update.php":
            case "access_a.php":
            case "access_i.php":
                text = "ok";
                break;
            case "str.php":
            case "str2.php":
                r.Form.TryGetValue("stage", out var stage);
                r.Form.TryGetValue("point", out var point);
                text = "ステージ" + stage + "をクリア！ねこ缶" + point + "個ゲット";
                break;
            case "footer.php":
            case "rectangle.php":
            case "adview.php":
                text = "<html><body>ad</body></html>";
                type = "text/html; charset=utf-8";
                break;
            case "StageData.txt":
                text = File.ReadAllText(Shipped("StageData.txt"));
                break;
            default:
                ctx.Response.StatusCode = 404;
                return;
        }
        ctx.Response.ContentType = type;
        await ctx.Response.WriteAsync(text);
    }

    static void Main(string[] args)
    {
        int port = 0;
        string settings = null;
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--port") port = int.Parse(args[++i]);
            else if (args[i] == "--settings") settings = args[++i];
        }
        Console.Out.WriteLine("[server] listening on " + Start(port, settings));
        app.WaitForShutdown();
    }
}
