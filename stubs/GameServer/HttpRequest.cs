// Stands in for the game server's web front: reads one HTTP/1.1 request off a connection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GameServer
{
    /// <summary>
    /// Parses one HTTP request from a stream: ReadHead collects bytes up to the CRLFCRLF that ends
    /// the headers, then Read splits off method and path, unescapes query pairs, keeps headers
    /// case-insensitively and reads exactly Content-Length body bytes, giving null if the stream
    /// ends early or the request line has fewer than two parts.
    /// </summary>
    public class HttpRequest
    {
        public string Method;
        public string Path;
        public Dictionary<string, string> Query = new Dictionary<string, string>();
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body = new byte[0];

        // Null when the connection closes before a whole request arrives.
        public static HttpRequest Read(Stream stream)
        {
            string head = ReadHead(stream);
            if (head == null)
            {
                return null;
            }
            string[] lines = head.Split(new[] { "\r\n" }, StringSplitOptions.None);
            string[] requestLine = lines[0].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (requestLine.Length < 2)
            {
                return null;
            }
            HttpRequest request = new HttpRequest();
            request.Method = requestLine[0];
            string target = requestLine[1];
            int question = target.IndexOf('?');
            request.Path = question >= 0 ? target.Substring(0, question) : target;
            if (question >= 0)
            {
                foreach (string pair in target.Substring(question + 1).Split('&'))
                {
                    int eq = pair.IndexOf('=');
                    string name = Uri.UnescapeDataString(eq >= 0 ? pair.Substring(0, eq) : pair);
                    request.Query[name] = eq >= 0 ? Uri.UnescapeDataString(pair.Substring(eq + 1)) : string.Empty;
                }
            }
            for (int i = 1; i < lines.Length; i++)
            {
                int colon = lines[i].IndexOf(':');
                if (colon > 0)
                {
                    request.Headers[lines[i].Substring(0, colon).Trim()] = lines[i].Substring(colon + 1).Trim();
                }
            }
            string length;
            if (request.Headers.TryGetValue("Content-Length", out length))
            {
                request.Body = new byte[int.Parse(length)];
                int read = 0;
                while (read < request.Body.Length)
                {
                    int n = stream.Read(request.Body, read, request.Body.Length - read);
                    if (n <= 0)
                    {
                        return null;
                    }
                    read += n;
                }
            }
            return request;
        }

        // The bytes up to the blank line that ends the headers, without it.
        private static string ReadHead(Stream stream)
        {
            List<byte> head = new List<byte>();
            while (true)
            {
                int b = stream.ReadByte();
                if (b < 0)
                {
                    return null;
                }
                head.Add((byte)b);
                int n = head.Count;
                if (n >= 4 && head[n - 4] == '\r' && head[n - 3] == '\n' && head[n - 2] == '\r' && head[n - 1] == '\n')
                {
                    return Encoding.ASCII.GetString(head.ToArray(), 0, n - 4);
                }
            }
        }
    }
}
