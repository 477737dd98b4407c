// Stands in for the Unity engine (headless): WWW and WWWForm, done with HttpClient through the proxy named by http_proxy.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    public sealed class WWW : IDisposable
    {
        volatile bool done;
        string _error;
        byte[] _bytes = new byte[0];
        Texture2D _texture;

        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form)
        {
            this.url = url;
            Task.Run(() => Fetch(form));
        }

        readonly string url;
        public bool isDone { get { return done; } }
        public string error { get { return done ? _error : null; } }
        public byte[] bytes { get { return done ? _bytes : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        public Texture2D texture
        {
            get
            {
                // The texture is made once and cached, unlike Unity's WWW, which makes a new
                // Texture2D on each read.
                if (_texture == null)
                {
                    _texture = new Texture2D(8, 8) { name = "" };
                    _texture.LoadImage(bytes);
                }
                return _texture;
            }
        }

        /// <summary>
        /// Dispose does nothing, so a request in flight runs on, unlike Unity's WWW, which aborts
        /// it.
        /// </summary>
        public void Dispose() { }

        async Task Fetch(WWWForm form)
        {
            try
            {
                if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                    _bytes = File.ReadAllBytes(new Uri(url).LocalPath);
                else
                {
                    string proxy = Environment.GetEnvironmentVariable("http_proxy");
                    if (string.IsNullOrEmpty(proxy)) throw new HttpRequestException("Cannot resolve destination host (no network)");
                    var handler = new HttpClientHandler { Proxy = new WebProxy(proxy), UseProxy = true };
                    using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(30) })
                    {
                        HttpResponseMessage reply = form == null
                            ? await client.GetAsync(url)
                            : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                        _bytes = await reply.Content.ReadAsByteArrayAsync();
                        if (!reply.IsSuccessStatusCode) _error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                _error = e.InnerException?.Message ?? e.Message;
                if (string.IsNullOrEmpty(_error)) _error = "request failed";
            }
            done = true;
        }
    }
}
