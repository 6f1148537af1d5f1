using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using Spark;

namespace Spark
{
    public class HTTPRequest
    {
        /// <summary>
        /// Read once when each Request coroutine starts, so changing it does not affect requests
        /// that are already waiting.
        /// </summary>
        private static int m_Timeout = 20; // 单位：秒。

        /// <summary>
        /// 超时时间，单位：秒
        /// </summary>
        public static int timeout
        {
            get { return m_Timeout; }
            set {
                if (m_Timeout == value) return;
                m_Timeout = value;
            }
        }

        public struct HTTPResponse
        {
            private string m_Text;
            public byte[] bytes { get; internal set; }
            /// <summary>
            /// Decodes bytes as UTF-8 on first read and caches the string in m_Text; null bytes
            /// give null text. Because HTTPResponse is a struct, the cache lives only in the copy
            /// the getter was called on.
            /// </summary>
            public string text
            {
                get
                {
                    if (m_Text == null)
                    {
                        if (this.bytes != null) m_Text = System.Text.Encoding.UTF8.GetString(this.bytes);
                    }
                    return m_Text;
                }
            }

            public Dictionary<string, string> headers { get; internal set; }

            public string error { get; internal set; }
        }

        /// <summary>
        /// Shared empty field table passed by the shorter overloads; its zero Count makes the
        /// field-encoding steps skip.
        /// </summary>
        private static readonly Hashtable NONE = new Hashtable(0);

        public static void Get(string url, Action<HTTPResponse> callback)
        {
            Get(url, NONE, null, callback);
        }

        public static void Get(string url, Dictionary<string, string> headers, Action<HTTPResponse> callback)
        {
            Get(url, NONE, headers, callback);
        }

        public static void Get(string url, Hashtable fields, Action<HTTPResponse> callback)
        {
            Get(url, fields, null, callback);
        }

        public static void Get(string url, Hashtable fields, Dictionary<string, string> headers, Action<HTTPResponse> callback)
        {
            if (fields != null && fields.Count > 0)
            {
                string field = string.Empty;
                // Every pair gets a leading '&', so the first one is trimmed with Substring(1)
                // when it directly follows '?'; pair order follows Hashtable enumeration.
                foreach (DictionaryEntry elem in fields) { field = field + "&" + elem.Key.ToString() + "=" + elem.Value.ToString(); }
                var dot = url.IndexOf("?");
                if (dot > 0)
                {
                    url += (dot != url.Length - 1 ? field : field.Substring(1));
                }
                else
                {
                    url = url + "?" + field.Substring(1);
                }
            }
            // A GET passes null data, so Request creates the WWW without a body and it issues a
            // GET.
            SparkTools.StartCoroutine(Request(url, null, CombineHeaders(headers, null), callback));
        }

        public static void Post(string url, Action<HTTPResponse> callback)
        {
            Post(url, NONE, null, callback);
        }

        public static void Post(string url, Dictionary<string, string> headers, Action<HTTPResponse> callback)
        {
            Post(url, NONE, headers, callback);
        }

        public static void Post(string url, Hashtable fields, Action<HTTPResponse> callback)
        {
            Post(url, fields, null, callback);
        }

        /// <summary>
        /// Field values go through WWWForm, whose data becomes the body and whose own headers are
        /// merged under the caller's, so a caller header with the same name wins.
        /// </summary>
        public static void Post(string url, Hashtable fields, Dictionary<string, string> headers, Action<HTTPResponse> callback)
        {
            WWWForm form = new WWWForm();
            if (fields != null && fields.Count > 0)
            {
                foreach (DictionaryEntry field in fields)
                {
                    form.AddField(field.Key.ToString(), field.Value.ToString());
                }
            }
            SparkTools.StartCoroutine(Request(url, form.data, CombineHeaders(headers, form.headers), callback));
        }

        public static void Post(string url, byte[] data, Action<HTTPResponse> callback)
        {
            Post(url, data, null, callback);
        }

        /// <summary>
        /// Raw bytes are posted unchanged except for gzip compression in Request when the headers
        /// ask for it.
        /// </summary>
        public static void Post(string url, byte[] data, Dictionary<string, string> headers, Action<HTTPResponse> callback)
        {
            SparkTools.StartCoroutine(Request(url, data, CombineHeaders(headers, null), callback));
        }

        /// <summary>
        /// One shared dictionary reused by every CombineHeaders call; its contents are replaced on
        /// each call, so it only reflects the most recent request's headers.
        /// </summary>
        private static readonly Dictionary<string, string> m_RequestHeaders = new Dictionary<string, string>();

        /// <summary>
        /// Keys are upper-cased so lookups such as "CONTENT-ENCODING" match whatever casing the
        /// caller used; b is copied first and a second, so if both hold "content-type", a's value
        /// is kept.
        /// </summary>
        private static Dictionary<string, string> CombineHeaders(Dictionary<string, string> a, Hashtable b)
        {
            m_RequestHeaders.Clear();
            if (b != null)
            {
                foreach (DictionaryEntry elem in b) { m_RequestHeaders[elem.Key.ToString().ToUpper()] = elem.Value.ToString(); }
            }
            if (a != null)
            {
                foreach (KeyValuePair<string, string> elem in a)
                {
                    m_RequestHeaders[elem.Key.ToUpper()] = elem.Value;
                }
            }
            return m_RequestHeaders;
        }

        private static IEnumerator Request(string url, byte[] data, Dictionary<string, string> headers, Action<HTTPResponse> callback)
        {
            // Empty data is turned into null so WWW sends a GET rather than a zero-length POST;
            // non-empty data is gzipped only when the merged headers carry Content-Encoding gzip,
            // matched without case.
            if (data != null && data.Length > 0)
            {
                if (headers.ContainsKey("CONTENT-ENCODING") && headers["CONTENT-ENCODING"].ToString().ToLower() == "gzip")
                {
                    data = Compression.Compress(data, Compression.Algorithm.GZIP);
                }
            }
            else
            {
                data = null;
            }
            WWW www = new WWW(url, data, headers);
            //开启下载超时检测
            float checkTime = Time.realtimeSinceStartup + m_Timeout;
            // Polls once per frame on real time, so Time.timeScale has no effect; e.g. with
            // timeout 20, a request started at 5.0 s stops waiting at 25.0 s even if unfinished.
            while (!www.isDone && Time.realtimeSinceStartup < checkTime)
            {
                yield return null;
            }
            // The response is built and the WWW disposed only when a callback is supplied;
            // InvokeCallback is deferred through Scheduler.Timeout instead of running inside the
            // coroutine.
            if (callback != null)
            {
                Scheduler.Timeout(() =>
                {
                    InvokeCallback(callback, www);
                });
            }
        }

        /// <summary>
        /// An unfinished WWW means the poll loop hit the timeout, so the response has the error
        /// "Timeout" with null bytes and headers. When finished, headers are passed on even with an
        /// error, but bytes are set only when the error is empty.
        /// </summary>
        private static void InvokeCallback(Action<HTTPResponse> callback, WWW www)
        {
            byte[] responseBytes = null;
            string responseError = "Timeout";
            Dictionary<string, string> responseHeaders = null;
            if (www.isDone)
            {
                responseError = www.error;
                responseHeaders = www.responseHeaders;
                if (string.IsNullOrEmpty(responseError))
                {
                    string contentEncoding;
                    // The header value is matched by substring, so a value such as "x-gzip" also
                    // triggers decompression.
                    if (responseHeaders.TryGetValue("CONTENT-ENCODING", out contentEncoding) && contentEncoding.ToLower().IndexOf("gzip") >= 0)
                    {
                        responseBytes = Compression.Uncompress(www.bytes, Compression.Algorithm.GZIP);
                    }
                    else
                    {
                        responseBytes = www.bytes;
                    }
                }
            }
            // Disposed before the callback runs, so everything the callback needs has already been
            // read into locals.
            www.Dispose();
            callback(new HTTPResponse()
            {
                bytes = responseBytes,
                headers = responseHeaders,
                error = responseError
            });
        }
    }
}
