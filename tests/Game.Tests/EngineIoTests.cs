/*
 * Points the UNITY_RESOURCES environment variable at a test resources folder, found by walking up
 * from the test binary's directory, runs a test body and then puts the previous value back.
 * Because the variable is process-wide, the collection definition turns off parallel runs so that
 * no other test in the collection sees the changed value.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // These tests point UNITY_RESOURCES at tests/Game.Tests/EngineIo/Resources while they run, so
    // they run alone.
    [CollectionDefinition("EngineIo", DisableParallelization = true)]
    public class EngineIoCollection
    {
    }

    /// <summary>
    /// Joining the collection keeps these tests from running alongside the others in the same
    /// collection.
    /// </summary>
    [Collection("EngineIo")]
    public class EngineIoTests
    {
        private static string TestResources()
        {
            // The first ancestor, from the binary's directory up to the file-system root, that
            // contains the folder wins.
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

        private static void WithResources(Action body)
        {
            // The old value may be null, and setting null back removes the variable again.
            string old = Environment.GetEnvironmentVariable("UNITY_RESOURCES");
            Environment.SetEnvironmentVariable("UNITY_RESOURCES", TestResources());
            try
            {
                body();
            }
            finally
            {
                // In finally, so the variable is restored even when the body's assertion throws.
                Environment.SetEnvironmentVariable("UNITY_RESOURCES", old);
            }
        }

        // Encryption reads its request-body key as a TextAsset from DATA/key.bytes.
        [Fact]
        public void EncryptionReadsItsKeyThroughResources()
        {
            WithResources(() =>
            {
                Tools.Encryption.InitEncryption();
                Assert.Equal(File.ReadAllBytes(Path.Combine(TestResources(), "DATA", "key.bytes")), Tools.Encryption.EncryptKey);
            });
        }
    }
}
