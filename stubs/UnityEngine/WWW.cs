// Stands in for the Unity engine: WWW, an HTTP request that runs in the background (host names mapped by UNITY_HOSTS).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        /// <summary>
        /// Redirects are not followed, so a 3xx reply comes back as it is and sets no error because
        /// its code is under 400. Unity's WWW follows redirects.
        /// </summary>
        private static readonly HttpClient mClient = new HttpClient(new HttpClientHandler { AutomaticDecompression = DecompressionMethods.None, UseProxy = false, AllowAutoRedirect = false })
        {
            Timeout = System.Threading.Timeout.InfiniteTimeSpan
        };

        private readonly string mUrl;
        private readonly CancellationTokenSource mCancel = new CancellationTokenSource();
        private readonly object mLock = new object();
        private volatile bool mDone;
        private string mError;
        private byte[] mBytes = new byte[0];
        private Dictionary<string, string> mResponseHeaders = new Dictionary<string, string>();
        private long mBytesDownloaded;

        public WWW(string url) : this(url, null, null)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            mUrl = url;
            Uri target;
            string error = Resolve(url, out target);
            if (error != null)
            {
                Finish(error, null, null);
                return;
            }
            HttpRequestMessage request = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, target);
            if (postData != null)
            {
                request.Content = new ByteArrayContent(postData);
            }
            if (headers != null)
            {
                foreach (KeyValuePair<string, string> header in headers)
                {
                    if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value) && request.Content != null)
                    {
                        request.Content.Headers.Remove(header.Key);
                        request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }
            }
            Task.Run(() => Send(request));
        }

        // A host named in UNITY_HOSTS goes to its loopback address, over plain http as the stand-in servers
        // speak it; only loopback hosts are reached.
        private static string Resolve(string url, out Uri target)
        {
            target = null;
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
            {
                return "Malformed URL: " + url;
            }
            string mapped;
            if (Hosts.TryGetValue(uri.Host, out mapped))
            {
                UriBuilder builder = new UriBuilder(uri);
                builder.Scheme = "http";
                int colon = mapped.LastIndexOf(':');
                builder.Host = colon >= 0 ? mapped.Substring(0, colon) : mapped;
                if (colon >= 0)
                {
                    builder.Port = int.Parse(mapped.Substring(colon + 1));
                }
                uri = builder.Uri;
            }
            IPAddress address;
            // Any host that is not loopback fails here, before anything is sent, with only this
            // error. Unity would fetch from that host over the network.
            if (!uri.IsLoopback && !(IPAddress.TryParse(uri.Host, out address) && IPAddress.IsLoopback(address)))
            {
                return "Couldn't resolve host name: " + uri.Host;
            }
            target = uri;
            return null;
        }

        // Read on every request, so the setting may change while the process runs.
        private static Dictionary<string, string> Hosts
        {
            get
            {
                Dictionary<string, string> hosts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                string setting = Environment.GetEnvironmentVariable("UNITY_HOSTS") ?? string.Empty;
                foreach (string entry in setting.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int eq = entry.IndexOf('=');
                    if (eq > 0)
                    {
                        hosts[entry.Substring(0, eq).Trim()] = entry.Substring(eq + 1).Trim();
                    }
                }
                return hosts;
            }
        }

        private async Task Send(HttpRequestMessage request)
        {
            try
            {
                using (HttpResponseMessage response = await mClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, mCancel.Token))
                {
                    Dictionary<string, string> headers = new Dictionary<string, string>();
                    headers["STATUS"] = string.Format("HTTP/{0}.{1} {2} {3}", response.Version.Major, response.Version.Minor, (int)response.StatusCode, response.ReasonPhrase);
                    foreach (KeyValuePair<string, IEnumerable<string>> header in response.Headers)
                    {
                        headers[header.Key.ToUpperInvariant()] = string.Join(", ", header.Value);
                    }
                    foreach (KeyValuePair<string, IEnumerable<string>> header in response.Content.Headers)
                    {
                        headers[header.Key.ToUpperInvariant()] = string.Join(", ", header.Value);
                    }
                    MemoryStream body = new MemoryStream();
                    using (Stream stream = await response.Content.ReadAsStreamAsync())
                    {
                        byte[] buffer = new byte[16384];
                        int read;
                        while ((read = await stream.ReadAsync(buffer, 0, buffer.Length, mCancel.Token)) > 0)
                        {
                            body.Write(buffer, 0, read);
                            Interlocked.Add(ref mBytesDownloaded, read);
                        }
                    }
                    int code = (int)response.StatusCode;
                    Finish(code >= 400 ? code + " " + response.ReasonPhrase : null, body.ToArray(), headers);
                }
            }
            catch (Exception e)
            {
                Finish(e.Message, null, null);
            }
        }

        private void Finish(string error, byte[] bytes, Dictionary<string, string> headers)
        {
            lock (mLock)
            {
                mError = error;
                if (bytes != null)
                {
                    mBytes = bytes;
                }
                if (headers != null)
                {
                    mResponseHeaders = headers;
                }
            }
            mDone = true;
        }

        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }

        public string url
        {
            get { return mUrl; }
        }

        public bool isDone
        {
            get { return mDone; }
        }

        public string error
        {
            get { lock (mLock) { return mError; } }
        }

        public byte[] bytes
        {
            get { lock (mLock) { return mBytes; } }
        }

        public string text
        {
            get
            {
                byte[] data = bytes;
                int start = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, start, data.Length - start);
            }
        }

        public Dictionary<string, string> responseHeaders
        {
            get { lock (mLock) { return mResponseHeaders; } }
        }

        public int bytesDownloaded
        {
            get { return (int)Interlocked.Read(ref mBytesDownloaded); }
        }

        public Texture2D texture
        {
            get
            {
                Texture2D tex = new Texture2D(2, 2, TextureFormat.RGBA32, false);
                tex.LoadImage(bytes);
                return tex;
            }
        }

        public void Dispose()
        {
            if (!mDone)
            {
                mCancel.Cancel();
            }
        }
    }
}
