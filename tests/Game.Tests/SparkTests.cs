using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Spark;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SparkTests
    {
        // A BB code text parses into a tree of tags and text, and is written back unchanged.
        [Fact]
        public void BBDocumentParsesTagsAndWritesThemBack()
        {
            BBDocument doc = new BBDocument();
            doc.Load("Hi [b]bold [color=red]red[/color][/b] end");

            Assert.Empty(doc.Errors);
            Assert.Equal(3, doc.ChildNodes.Count);
            BBNode bold = doc.ChildNodes[1];
            Assert.Equal(BBNodeTypes.Tag, bold.NodeType);
            Assert.Equal("b", bold.Name);
            Assert.Equal("bold [color=red]red[/color]", bold.InnerText);
            BBNode color = bold.ChildNodes[1];
            Assert.Equal("red", color.Attributes[0].Value);
            Assert.Equal("red", color.ChildNodes[0].InnerText);
            Assert.Same(doc, color.Document);
            Assert.Equal("Hi [b]bold [color=red]red[/color][/b] end", doc.Save());
        }

        // Writes at the position grow the content; ReadByteArray copies what lies after the position.
        [Fact]
        public void ByteArrayWritesAndReadsAtItsPosition()
        {
            ByteArray buf = new ByteArray();
            buf.WriteBytes(new byte[] { 1, 2, 3 });
            buf.WriteBytes(new byte[] { 9, 4, 5, 6 }, 1);
            buf.WriteBytes(new byte[] { 7, 8, 9 }, 1, 1);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 8 }, buf.GetBytes());

            buf.position = 2;
            ByteArray rest = new ByteArray(buf.length);
            buf.ReadByteArray(rest);
            Assert.Equal(new byte[] { 3, 4, 5, 6, 8 }, rest.GetBytes());

            buf.length = 2;
            Assert.Equal(new byte[] { 1, 2 }, buf.GetBytes());
        }

        // Spark/Compression.cs builds once the LZMA coder classes (stubs/Plugins, branch plugins) are in.
        // Round trips through Spark.Compression for each algorithm.
        [Fact]
        public void CompressionRoundTripsEachAlgorithm()
        {
            byte[] data = Encoding.UTF8.GetBytes(new string('a', 5000) + "spark compression payload");
            byte[] gzip = Compression.Compress(data, Compression.Algorithm.GZIP);
            byte[] zlib = Compression.Compress(data, Compression.Algorithm.ZLIB);

            Assert.Equal(new byte[] { 0x1f, 0x8b }, new byte[] { gzip[0], gzip[1] });
            Assert.Equal(0x78, zlib[0]);
            Assert.True(gzip.Length < data.Length && zlib.Length < data.Length);
            Assert.Equal(data, Compression.Uncompress(gzip, Compression.Algorithm.GZIP));
            Assert.Equal(data, Compression.Uncompress(zlib, Compression.Algorithm.ZLIB));
            byte[] lzma = Compression.Compress(data, Compression.Algorithm.LZMA);
            Assert.True(lzma.Length < data.Length);
            Assert.Equal(data, Compression.Uncompress(lzma, Compression.Algorithm.LZMA));
        }

        // Spark/TCPSocket.cs builds once LogWrapper.cs is in ArtSharedDll.
        // HTTPSocket sends its request, reads a chunked reply from a loopback server and raises one
        // DATA event per chunk, on the frame ticks; the second chunk arrives in two pieces.
        [Fact]
        public void HTTPSocketRaisesOneEventPerChunk()
        {
            EngineHost.Reset();
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            string request = null;
            Thread server = new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    byte[] buf = new byte[1024];
                    int n = stream.Read(buf, 0, buf.Length);
                    request = Encoding.ASCII.GetString(buf, 0, n);
                    Send(stream, "HTTP/1.1 200 OK\r\nTransfer-Encoding: chunked\r\nContent-Type: text/plain\r\n\r\n5\r\nhello\r\n");
                    Send(stream, "7\r\nwor");
                    Send(stream, "ld!!\r\n0\r\n\r\n");
                    Thread.Sleep(300);
                }
            });
            server.Start();

            HTTPSocket socket = new HTTPSocket();
            List<string> chunks = new List<string>();
            bool connected = false;
            socket.AddEventListener(SocketEvent.CONNECT_SUCCESS, e => connected = true, 0);
            socket.AddEventListener(SocketEvent.DATA, e => chunks.Add(Encoding.UTF8.GetString(((SocketEvent)e).data.GetBytes())), 0);
            socket.ConnectAndSend("127.0.0.1", port, "GET /push HTTP/1.1\r\nHost: 127.0.0.1\r\n\r\n");

            DateTime deadline = DateTime.Now.AddSeconds(10);
            while (chunks.Count < 2 && DateTime.Now < deadline)
            {
                EngineHost.Frame();
                Thread.Sleep(5);
            }
            server.Join();
            listener.Stop();
            socket.Close();

            Assert.True(connected);
            Assert.StartsWith("GET /push HTTP/1.1", request);
            Assert.Equal(new string[] { "hello", "world!!" }, chunks.ToArray());
            Assert.Equal("chunked", socket.responseHeaders[HttpResponseHeader.TransferEncoding]);
        }

        private static void Send(NetworkStream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
            Thread.Sleep(100);
        }

        // FormulaConfig reads its parameters from XML through Mono.Xml.SecurityParser.
        [Fact]
        public void FormulaConfigReadsXmlThroughSecurityParser()
        {
            Match.FormulaConfig config = new Match.FormulaConfig();
            config.ReadConfig("<?xml version=\"1.0\"?>\n<formula>\n  <!-- fight -->\n  <other m=\"9\"/>\n"
                + "  <params m=\"2\" n=\"3\" a=\"4\" crit_add=\"5\" parry_reduce=\"6\" KillAddFrenzy=\"7\""
                + " AttackAddFrenzy=\"8\" BeAttackAddFrenzy=\"9\" FightEndAddFrenzy=\"10\"></params>\n</formula>");

            Assert.Equal(2f, config.mFightParam1);
            Assert.Equal(4f, config.mFightParam3);
            Assert.Equal(6f, config.mParryReduce);
            Assert.Equal(10, config.mFightEndAddFrenzy);
        }
    }

    [Collection("EngineIo")]
    public class SparkEncryptionTests
    {
        // A request body encrypted as NetManager sends it decodes back with DecryptData, as the
        // server does. The key comes from DATA/key in the engine-io test resources.
        [Fact]
        public void RequestBodyDecryptsBackToItself()
        {
            string old = Environment.GetEnvironmentVariable("UNITY_RESOURCES");
            Environment.SetEnvironmentVariable("UNITY_RESOURCES", TestResources());
            // InitEncryption fills its table with Dictionary.Add, so a second call throws: when this
            // test initialises it, it puts the class back as it found it.
            bool initialised = Tools.Encryption.EncryptKey == null;
            try
            {
                if (initialised)
                {
                    Tools.Encryption.InitEncryption();
                }
                byte[] body = Encoding.UTF8.GetBytes("act=User.login&id=42 {payload}\u0001\u00ff");
                byte[] sent = Tools.Encryption.EncryptData((byte[])body.Clone());
                Assert.NotEqual(body, sent);
                Tools.Encryption.DecryptData(sent);
                Assert.Equal(body, sent);
            }
            finally
            {
                Environment.SetEnvironmentVariable("UNITY_RESOURCES", old);
                if (initialised)
                {
                    Tools.Encryption.EncryptKey = null;
                    FieldInfo map = typeof(Tools.Encryption).GetField("mRotStrMap", BindingFlags.NonPublic | BindingFlags.Static);
                    ((Dictionary<byte, byte>)map.GetValue(null)).Clear();
                }
            }
        }

        private static string TestResources()
        {
            for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, "tests", "Game.Tests", "EngineIo", "Resources");
                if (Directory.Exists(candidate))
                {
                    return candidate;
                }
            }
            throw new DirectoryNotFoundException("tests/Game.Tests/EngineIo/Resources");
        }
    }
}
