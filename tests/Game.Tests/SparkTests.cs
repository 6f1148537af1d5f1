/*
 * Checks parts of the Spark library and the game's request encryption with xUnit facts. The facts
 * cover BB code parsing and writing, positioned writes and reads on a byte buffer, round trips
 * through three compression algorithms, formula settings read from XML, and an
 * encrypt-then-decrypt round trip. The encryption fact changes process-wide state, both an
 * environment variable and static fields of Tools.Encryption, and puts them back in a finally
 * block. Its xUnit collection keeps it from running at the same time as other tests in that
 * collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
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
            // The top level has three nodes: the text "Hi ", the b tag and the text " end". Inside
            // b, node 0 is the text "bold " and node 1 is the color tag.
            Assert.Equal(3, doc.ChildNodes.Count);
            BBNode bold = doc.ChildNodes[1];
            Assert.Equal(BBNodeTypes.Tag, bold.NodeType);
            Assert.Equal("b", bold.Name);
            // A tag's InnerText keeps its inner markup word for word, nested tags included.
            Assert.Equal("bold [color=red]red[/color]", bold.InnerText);
            BBNode color = bold.ChildNodes[1];
            // The value after = in [color=red] becomes the tag's first attribute.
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
            // With offset 1, only 4, 5 and 6 are appended, and the 9 is skipped.
            buf.WriteBytes(new byte[] { 9, 4, 5, 6 }, 1);
            // Offset 1 with length 1 takes only the 8 from {7, 8, 9}.
            buf.WriteBytes(new byte[] { 7, 8, 9 }, 1, 1);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 8 }, buf.GetBytes());

            buf.position = 2;
            ByteArray rest = new ByteArray(buf.length);
            // Reading from position 2 copies the five remaining bytes (3, 4, 5, 6, 8) into rest.
            buf.ReadByteArray(rest);
            Assert.Equal(new byte[] { 3, 4, 5, 6, 8 }, rest.GetBytes());

            // Lowering length cuts the content down to its first two bytes.
            buf.length = 2;
            Assert.Equal(new byte[] { 1, 2 }, buf.GetBytes());
        }

        // Spark/Compression.cs builds once the LZMA coder classes (stubs/Plugins, branch plugins) are in.
        // Round trips through Spark.Compression for each algorithm.
        [Fact]
        public void CompressionRoundTripsEachAlgorithm()
        {
            // The 5000 repeated 'a' bytes make the input highly compressible, so every output is
            // expected to be shorter than the input.
            byte[] data = Encoding.UTF8.GetBytes(new string('a', 5000) + "spark compression payload");
            byte[] gzip = Compression.Compress(data, Compression.Algorithm.GZIP);
            byte[] zlib = Compression.Compress(data, Compression.Algorithm.ZLIB);

            // 0x1f 0x8b is the gzip magic number. 0x78 is the usual first zlib header byte for
            // deflate with a 32 KB window.
            Assert.Equal(new byte[] { 0x1f, 0x8b }, new byte[] { gzip[0], gzip[1] });
            Assert.Equal(0x78, zlib[0]);
            Assert.True(gzip.Length < data.Length && zlib.Length < data.Length);
            Assert.Equal(data, Compression.Uncompress(gzip, Compression.Algorithm.GZIP));
            Assert.Equal(data, Compression.Uncompress(zlib, Compression.Algorithm.ZLIB));
            byte[] lzma = Compression.Compress(data, Compression.Algorithm.LZMA);
            Assert.True(lzma.Length < data.Length);
            Assert.Equal(data, Compression.Uncompress(lzma, Compression.Algorithm.LZMA));
        }

        // FormulaConfig reads its parameters from XML through Mono.Xml.SecurityParser.
        [Fact]
        public void FormulaConfigReadsXmlThroughSecurityParser()
        {
            Match.FormulaConfig config = new Match.FormulaConfig();
            config.ReadConfig("<?xml version=\"1.0\"?>\n<formula>\n  <!-- fight -->\n  <other m=\"9\"/>\n"
                + "  <params m=\"2\" n=\"3\" a=\"4\" crit_add=\"5\" parry_reduce=\"6\" KillAddFrenzy=\"7\""
                + " AttackAddFrenzy=\"8\" BeAttackAddFrenzy=\"9\" FightEndAddFrenzy=\"10\"></params>\n</formula>");

            // The other element also carries m="9". Getting 2 shows the values come from the
            // params element: m gives mFightParam1, a gives mFightParam3, parry_reduce gives
            // mParryReduce and FightEndAddFrenzy gives mFightEndAddFrenzy.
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
            // Saved so that finally can restore the variable.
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
                // The clone keeps body as the plain bytes to compare against, whatever EncryptData
                // does to its argument.
                byte[] sent = Tools.Encryption.EncryptData((byte[])body.Clone());
                Assert.NotEqual(body, sent);
                // The return value is ignored, and the next assertion shows that sent itself is
                // decoded.
                Tools.Encryption.DecryptData(sent);
                Assert.Equal(body, sent);
            }
            finally
            {
                Environment.SetEnvironmentVariable("UNITY_RESOURCES", old);
                if (initialised)
                {
                    // Clearing the key and the table lets a later InitEncryption fill the table
                    // again without duplicate keys.
                    Tools.Encryption.EncryptKey = null;
                    FieldInfo map = typeof(Tools.Encryption).GetField("mRotStrMap", BindingFlags.NonPublic | BindingFlags.Static);
                    ((Dictionary<byte, byte>)map.GetValue(null)).Clear();
                }
            }
        }

        private static string TestResources()
        {
            // Walks up from the test binaries' folder until an ancestor holds the resources
            // folder, so the path does not depend on how deep the build output sits.
            for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, "tests", "Game.Tests", "EngineIo", "Resources");
                if (Directory.Exists(candidate))
                {
                    return candidate;
                }
            }
            // If no ancestor has the folder, the test fails here instead of running without a key.
            throw new DirectoryNotFoundException("tests/Game.Tests/EngineIo/Resources");
        }
    }
}
