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

    [Collection("EngineIo")]
    public class EngineIoTests
    {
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

        private static void WithResources(Action body)
        {
            string old = Environment.GetEnvironmentVariable("UNITY_RESOURCES");
            Environment.SetEnvironmentVariable("UNITY_RESOURCES", TestResources());
            try
            {
                body();
            }
            finally
            {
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

        // A config table loads untyped, as GameConfigData loads it, into its ScriptableObject type.
        [Fact]
        public void ConfigTableLoadsFromJson()
        {
            WithResources(() =>
            {
                SerializeVipGrowPlanTemplate table = Resources.Load("Config/EngineIoVipGrowPlan") as SerializeVipGrowPlanTemplate;
                Assert.Equal(2, table.mGrowPlans.Count);
                Assert.Equal(20, table.mGrowPlans[1].mNeedLevel);
                Assert.Equal(1000, table.mGrowPlans[1].mRewardGold);
            });
        }

        // A pool prefab links its item prefab; the pool spawns copies of the item, whose unset
        // object fields hold placeholder children.
        [Fact]
        public void PrefabPoolSpawnsItsLinkedPrefab()
        {
            WithResources(() =>
            {
                GameObject pool = UnityEngine.Object.Instantiate(Resources.Load("UI/EngineIo/DamagePool")) as GameObject;
                GameObject item = pool.GetComponent<BossDamageTxtPool>().Create(Vector3.zero);
                Assert.Same(pool.transform, item.transform.parent);
                ArtSharedDll.LobbyMainData data = item.GetComponent<ArtSharedDll.LobbyMainData>();
                Assert.Equal("uiTarget", data.uiTarget.name);
                Assert.Same(item.transform, data.uiTarget.transform.parent);
            });
        }
    }
}
