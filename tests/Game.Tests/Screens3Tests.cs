using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Screens part 3 (PvE, arena, tower, cave, world boss, guild, activities, battle), each view
    // loaded from the prefab its UILoaderXml entry names.
    public class Screens3Tests
    {
        public Screens3Tests()
        {
            EngineHost.Reset();
        }

        static T OpenView<T>(string url) where T : Component
        {
            GameObject go = Object.Instantiate(Resources.Load(url)) as GameObject;
            return go.GetComponent<T>();
        }

        // The tower sweep picker lists the floors from the best reached down to the lowest, one
        // pooled item each, and starts on the best floor.
        [Fact]
        public void SweepPickerListsFloorsFromTheBestDown()
        {
            SweepFloorWindow view = OpenView<SweepFloorWindow>("UI/Prefab/Tower/SweepFloorWindow");

            view.SetData(10, 7);

            SweepFloorItem[] items = view.floorItemPool.GetComponentsInChildren<SweepFloorItem>();
            Assert.Equal(new[] { "10", "9", "8", "7" }, System.Array.ConvertAll(items, i => i.floorNumLabel.text));
            Assert.Equal(10, view.GetSelectFloorNum());
        }

        // The limited activities list gives the world boss's daily hours and hides an arena event
        // that has ended.
        [Fact]
        public void LimitActivityShowsBossHoursAndHidesEndedEvent()
        {
            LimitActivityWindow view = OpenView<LimitActivityWindow>("UI/Prefab/Activity/LimitActivityWindow");

            view.SetBossData(72000, 75600);
            view.SetArenaData(1000, 2000);

            Assert.Equal("20:00~21:00", view.boss_labelTime.text);
            Assert.False(view.arena_ojItem.activeSelf);
        }
    

        // The arena ranking's lucky tab, picked the first time, asks the server for the lucky
        // ranks and switches the window to that panel only once the answer is in.
        [Fact]
        public void ArenaLuckyTabSwitchesAfterServerAnswer()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = Screens1Tests.OpenLobby(server, out logic);
                // The prefab file holds blank art; its page control gets six rows a page and is the
                // one the swipe steps, and each lucky list gets its item pool and grid.
                GameObject template = Resources.Load("UI/Prefab/Arena/ArenaRankingWindow") as GameObject;
                ArenaRankingWindow art = template.GetComponent<ArenaRankingWindow>();
                art.pcc.pageSize = 6;
                art.swipeComp.pcc = art.pcc;
                foreach (ArenaLuckyContainer lucky in new[] { art.luckyContainer1, art.luckyContainer2 })
                {
                    GameObject pool = new GameObject("itemPool");
                    pool.transform.parent = lucky.transform;
                    lucky.itemPool = pool.AddComponent<UIPrefabPool>();
                    lucky.container = pool.AddComponent<UIGridPlusComp>();
                }
                LanguageMgr.languageData.arw_RuleTips = "Lucky ranks at {0} win {1}";
                LanguageMgr.languageData.arw_2200makeKnow = "Drawn at {0}";
                ArenaRankingController controller = (ArenaRankingController)state.controllerRegister.GetRegistController(GameViewTag.ArenaRanking);
                controller.RinkingInfos = new System.Collections.Generic.List<ArenaRankPreShowInfo>();
                controller.SetViewActive(true);
                ArenaRankingWindow view = controller.GameView<ArenaRankingWindow>();
                Assert.True(view.IsRanking);

                view.menuComp.onSeletItemTriggerHandler(1);
                Assert.True(view.IsRanking);
                ServerTests.Pump(() =>
                {
                    logic.Update();
                    return !view.IsRanking;
                });
                Resources.UnloadUnusedAssets();
            });
        }
    }
}
