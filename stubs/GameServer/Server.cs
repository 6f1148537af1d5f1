// Stands in for the game server, its push channel and its asset-version host, on loopback.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using ProtoBuf;

namespace GameServer
{
    // Answers, one request per connection:
    // - POST /?act=Module.method&...&guide=N: the body, encrypted with Tools.Encryption (and gzipped
    //   before that when Content-Encoding is gzip), is the act's request; the reply is a plain
    //   message.BaseResponse {ret 0, data = the act's response, guid_step = guide}. The response is
    //   filled from <data>/<act>.json, else left empty; a file holding a list answers with its
    //   entries in turn, the last one from then on.
    // - GET /sub/...: the push channel, chunked, one message.Push_Base per chunk with a rising v: a
    //   Push_Ping at once and every PingInterval, and the pushes in <data>/push.json
    //   ([{"type": PushType number, "message": "Push_...", "data": {...}}]) after the first ping.
    // - GET .../asset_version_cfg*.txt and .../bundle_info_list: the asset versions AssetVersion
    //   fetches, <data>/asset_version_cfg.json and <data>/bundle_info_list.json, else no bundles.
    public class Server : IDisposable
    {
        public static readonly TimeSpan PingInterval = TimeSpan.FromSeconds(30);

        // A charge is never paid here, so the charge-result query always says so.
        private const int kNotPaid = 1;

        private static readonly string[] mPlatformNames = { "android", "ios", "std", "unknown" };

        private readonly int mRequestedPort;
        private readonly string mDataFolder;
        private readonly ManualResetEvent mStopped = new ManualResetEvent(false);
        private TcpListener mListener;
        private Dictionary<string, Registration> mActs;
        private long mPushVersion;
        private readonly Dictionary<string, int> mAnswered = new Dictionary<string, int>();

        public Server(int port, string dataFolder)
        {
            mRequestedPort = port;
            mDataFolder = dataFolder;
        }

        public int Port { get; private set; }

        public int ActCount
        {
            get { return mActs.Count; }
        }

        public void Start()
        {
            lock (typeof(Tools.Encryption))
            {
                if (Tools.Encryption.EncryptKey == null)
                {
                    Tools.Encryption.InitEncryption();
                }
            }
            mActs = Registrations.Read();
            mListener = new TcpListener(IPAddress.Loopback, mRequestedPort);
            mListener.Start();
            Port = ((IPEndPoint)mListener.LocalEndpoint).Port;
            Thread accept = new Thread(Accept);
            accept.IsBackground = true;
            accept.Start();
        }

        public void Dispose()
        {
            mStopped.Set();
            if (mListener != null)
            {
                mListener.Stop();
            }
        }

        private void Accept()
        {
            while (!mStopped.WaitOne(0))
            {
                TcpClient client;
                try
                {
                    client = mListener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                Thread serve = new Thread(() => Serve(client));
                serve.IsBackground = true;
                serve.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    HttpRequest request = HttpRequest.Read(stream);
                    if (request == null)
                    {
                        return;
                    }
                    string act;
                    if (request.Method == "POST" && request.Query.TryGetValue("act", out act))
                    {
                        AnswerAct(stream, request, act);
                    }
                    else if (request.Method == "GET" && request.Path.StartsWith("/sub/", StringComparison.Ordinal))
                    {
                        ServePush(stream);
                    }
                    else if (request.Method == "GET" && Path.GetFileName(request.Path).StartsWith("asset_version_cfg", StringComparison.Ordinal))
                    {
                        Reply(stream, 200, "text/plain", Encoding.UTF8.GetBytes(AssetVersionConfig()));
                    }
                    else if (request.Method == "GET" && Path.GetFileName(request.Path) == "bundle_info_list")
                    {
                        Reply(stream, 200, "application/octet-stream", Spark.Compression.Compress(Encoding.UTF8.GetBytes(BundleList())));
                    }
                    else
                    {
                        Reply(stream, 404, "text/plain", Encoding.UTF8.GetBytes("not found: " + request.Path));
                    }
                }
                catch (IOException)
                {
                    // The client went away.
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("GameServer: " + e);
                }
            }
        }

        private void AnswerAct(NetworkStream stream, HttpRequest request, string act)
        {
            Registration reg;
            if (!mActs.TryGetValue(act, out reg))
            {
                Console.Error.WriteLine("GameServer: unknown act " + act);
                Reply(stream, 404, "text/plain", Encoding.UTF8.GetBytes("unknown act: " + act));
                return;
            }

            byte[] body = request.Body;
            Tools.Encryption.DecryptData(body);
            string encoding;
            if (request.Headers.TryGetValue("Content-Encoding", out encoding) && encoding == "gzip")
            {
                body = Gunzip(body);
            }
            Serializer.NonGeneric.Deserialize(reg.RequestType, new MemoryStream(body));

            object response = ResponseFor(reg);
            message.Charge_queryChargeResultResponse charge = response as message.Charge_queryChargeResultResponse;
            if (charge != null)
            {
                charge.ret = kNotPaid;
            }

            int guide;
            string guideText;
            request.Query.TryGetValue("guide", out guideText);
            int.TryParse(guideText, out guide);

            MemoryStream data = new MemoryStream();
            Serializer.NonGeneric.Serialize(data, response);
            message.BaseResponse baseResponse = new message.BaseResponse();
            baseResponse.ret = 0;
            baseResponse.data = data.ToArray();
            baseResponse.guid_step = guide;
            MemoryStream reply = new MemoryStream();
            Serializer.Serialize(reply, baseResponse);
            Console.WriteLine("GameServer: {0} -> {1}", act, reg.ResponseType.Name);
            Reply(stream, 200, "application/octet-stream", reply.ToArray());
        }

        private object ResponseFor(Registration reg)
        {
            string json = ReadData(reg.Act + ".json");
            if (json == null)
            {
                return Activator.CreateInstance(reg.ResponseType);
            }
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                JsonElement answer = doc.RootElement;
                if (answer.ValueKind == JsonValueKind.Array)
                {
                    int answered;
                    lock (mAnswered)
                    {
                        mAnswered.TryGetValue(reg.Act, out answered);
                        mAnswered[reg.Act] = answered + 1;
                    }
                    answer = answer[Math.Min(answered, answer.GetArrayLength() - 1)];
                }
                return MessageFiller.Create(reg.ResponseType, answer);
            }
        }

        private void ServePush(NetworkStream stream)
        {
            Write(stream, "HTTP/1.1 200 OK\r\nContent-Type: application/octet-stream\r\nTransfer-Encoding: chunked\r\n\r\n");
            WritePush(stream, 0, Ping());

            string json = ReadData("push.json");
            if (json != null)
            {
                using (JsonDocument doc = JsonDocument.Parse(json))
                {
                    foreach (JsonElement push in doc.RootElement.EnumerateArray())
                    {
                        Type type = typeof(message.BaseResponse).Assembly.GetType("message." + push.GetProperty("message").GetString(), true);
                        JsonElement data;
                        object msg = push.TryGetProperty("data", out data)
                            ? MessageFiller.Create(type, data)
                            : Activator.CreateInstance(type);
                        WritePush(stream, push.GetProperty("type").GetUInt32(), msg);
                    }
                }
            }

            while (!mStopped.WaitOne(PingInterval))
            {
                WritePush(stream, 0, Ping());
            }
        }

        private static message.Push_Ping Ping()
        {
            message.Push_Ping ping = new message.Push_Ping();
            ping.serverTime = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            return ping;
        }

        private void WritePush(NetworkStream stream, uint type, object msg)
        {
            MemoryStream data = new MemoryStream();
            Serializer.NonGeneric.Serialize(data, msg);
            message.Push_Base push = new message.Push_Base();
            push.type = type;
            push.data = data.ToArray();
            push.v = Interlocked.Increment(ref mPushVersion);
            MemoryStream chunk = new MemoryStream();
            Serializer.Serialize(chunk, push);
            byte[] bytes = chunk.ToArray();
            Write(stream, bytes.Length.ToString("x") + "\r\n");
            stream.Write(bytes, 0, bytes.Length);
            Write(stream, "\r\n");
            stream.Flush();
        }

        private string AssetVersionConfig()
        {
            string cfg = ReadData("asset_version_cfg.json");
            if (cfg != null)
            {
                return cfg;
            }
            string md5 = Spark.FileUtil.GetMD5Hash(Encoding.UTF8.GetBytes(BundleList()));
            StringBuilder sb = new StringBuilder("{");
            for (int i = 0; i < mPlatformNames.Length; i++)
            {
                sb.AppendFormat("{0}\"{1}\":{{\"version\":1,\"bundleInfoListMd5\":\"{2}\"}}", i > 0 ? "," : "", mPlatformNames[i], md5);
            }
            return sb.Append("}").ToString();
        }

        private string BundleList()
        {
            return ReadData("bundle_info_list.json") ?? "{}";
        }

        private string ReadData(string name)
        {
            if (string.IsNullOrEmpty(mDataFolder))
            {
                return null;
            }
            string path = Path.Combine(mDataFolder, name);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        private static byte[] Gunzip(byte[] data)
        {
            using (GZipStream gzip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            {
                MemoryStream output = new MemoryStream();
                gzip.CopyTo(output);
                return output.ToArray();
            }
        }

        private static void Reply(NetworkStream stream, int status, string contentType, byte[] body)
        {
            Write(stream, string.Format("HTTP/1.1 {0} {1}\r\nContent-Type: {2}\r\nContent-Length: {3}\r\nConnection: close\r\n\r\n",
                status, status == 200 ? "OK" : "Not Found", contentType, body.Length));
            stream.Write(body, 0, body.Length);
            stream.Flush();
        }

        private static void Write(NetworkStream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
