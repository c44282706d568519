// Stand-in for the Unity engine's WWW and WWWForm (no Unity here): real HTTP through HttpClient, HTTP_PROXY honoured.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<(string name, string value, Encoding enc)> fields = new List<(string, string, Encoding)>();
        public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }
        public void AddField(string fieldName, string value, Encoding e) { fields.Add((fieldName, value ?? "", e)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    public class WWW : IDisposable
    {
        static readonly Dictionary<string, HttpClient> clients = new Dictionary<string, HttpClient>();
        readonly Task task;
        volatile bool done;

        public string url { get; private set; }
        public bool isDone { get { return done; } }
        public string text { get; private set; } = "";
        public byte[] bytes { get; private set; } = new byte[0];
        public string error { get; private set; }

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            // Unity's WWW writes nothing to the console, but this stub prints every request with
            // its method, URL and form fields, unescaped and joined with &.
            if (form == null) Console.Out.WriteLine("[http] GET " + url);
            else
            {
                var shown = new List<string>();
                foreach (var f in form.fields) shown.Add(f.name + "=" + f.value);
                Console.Out.WriteLine("[http] POST " + url + " " + string.Join("&", shown));
            }
            if (!Uri.TryCreate(url, UriKind.Absolute, out var uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
            {
                error = "Malformed URL: " + url;
                done = true;
                return;
            }
            var client = Client(Environment.GetEnvironmentVariable("HTTP_PROXY") ?? "");
            HttpContent body = null;
            if (form != null)
            {
                var parts = new List<string>();
                foreach (var f in form.fields) parts.Add(EscapeURL(f.name, f.enc) + "=" + EscapeURL(f.value, f.enc));
                body = new StringContent(string.Join("&", parts), Encoding.ASCII, "application/x-www-form-urlencoded");
            }
            task = Task.Run(async () =>
            {
                try
                {
                    using (var resp = body == null ? await client.GetAsync(uri) : await client.PostAsync(uri, body))
                    {
                        bytes = await resp.Content.ReadAsByteArrayAsync();
                        text = Encoding.UTF8.GetString(bytes);
                        if (!resp.IsSuccessStatusCode) error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    }
                }
                catch (Exception e) { error = e.Message; }
                finally { done = true; }
            });
        }

        static HttpClient Client(string proxy)
        {
            lock (clients)
            {
                if (clients.TryGetValue(proxy, out var c)) return c;
                var handler = proxy == "" ? new HttpClientHandler { UseProxy = false } : new HttpClientHandler { Proxy = new WebProxy(proxy), UseProxy = true };
                return clients[proxy] = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
            }
        }

        // The engine's loop blocks on a request a coroutine waits for, so runs are deterministic.
        internal void Wait() { task?.Wait(TimeSpan.FromSeconds(10)); }

        public void Dispose() { }

        public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }

        public static string EscapeURL(string s, Encoding e)
        {
            var sb = new StringBuilder();
            foreach (byte b in e.GetBytes(s ?? ""))
            {
                char c = (char)b;
                if (c == ' ') sb.Append('+');
                else if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.') sb.Append(c);
                else sb.Append('%').Append(((int)b).ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
