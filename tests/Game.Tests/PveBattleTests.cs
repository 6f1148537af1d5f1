// A PvE level and a cave played as a player plays them, from the start of the game against the
// stand-in server answering from host/data: the player with three soldiers in the formation, the
// first level open and the guide done, and the Pve.* and Cave.* answers.
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PveBattleTests
    {
        // The lobby's PvE button opens the world map; its first station (the server's count check)
        // the section's stages; the level's challenge button starts it on the server's answer; the
        // battle is fought on the Match scene to its end, with its music, sounds and effects; the
        // win summary shows the server's finishChallengeLevel answer, and its back button returns
        // to the lobby on the stage view; fought again at double speed, it ends in about half the frames.
        [Fact]
        public void LevelIsFoughtFromTheLobbyToItsSummaryAndBack()
        {
            StartTests.Play(StartTests.ServerData(), () =>
            {
                StartTests.StartFromTheLoginScreen();
                LobbyMainWindow lobby = StartTests.RunUntilOpen<LobbyMainWindow>();
                GameApp.Inst.ModuleMgr.GetModule<IUser>().mUserInfo.mLevel = 6;
                StartTests.Click(lobby.pveBt.gameObject);

                PVESceneWindow map = StartTests.RunUntilOpen<PVESceneWindow>();
                StartTests.RunUntil(() => map.FinishInit);
                StartTests.Click(map.stationBuildingItems[0].gameObject);

                PVEStationWindow station = StartTests.RunUntilOpen<PVEStationWindow>();
                // The centred stage fills the difficulty rows.
                StartTests.RunUntil(() => station.mSelectIndex == 0);
                PVESelectionItem easy = station.GetComponentInChildren<PVESelectionItem>();
                StartTests.Click(easy.fightBt.gameObject);

                StartTests.RunUntil(() => Application.loadedLevelName == "Match");
                int start = Time.frameCount;
                MatchStateParam param = (MatchStateParam)GameApp.Inst.StateMgr.GetCurrentState().GetParam();
                Assert.Equal(MatchType.MT_NormalPve, param.mType);
                // The speed button takes the saved double speed to single (open from level 6).
                TapSpeed(1f);
                // The art layer: the level's music and the attack's sound play, its hit effect
                // shows, and the reinforcements' effect and the skill mask are loaded.
                StartTests.RunUntil(() => Playing("Battle_rexue_1") && Playing("attack"));
                StartTests.RunUntil(() => System.Array.Exists(Object.FindObjectsOfType<ParticleSystem>(), fx => fx.name == "Effect/Skill/attack_hit(Clone)"));
                Assert.True(ArtSharedDll.ResourceManagerHolder.Instance.Contains("Effect/Buff/reinforce_enter"));
                Assert.True(ArtSharedDll.ResourceManagerHolder.Instance.Contains("SkillMaskExtraTex/mask_dark"));
                BattleSummaryWinPanel win = StartTests.RunUntilOpen<BattleSummaryWinPanel>();
                int single = Time.frameCount - start;
                Assert.Equal("牛魔王", win.enemyName.text);
                // The answer's 300 silver counts up on the summary and is the player's.
                StartTests.RunUntil(() => win.moneyResItem.resValueLabel.text == "300");
                Assert.Equal(5300, (int)GameApp.Inst.ModuleMgr.GetModule<IUser>().mUserInfo.mMoney);

                // Back: the lobby opens on the section's stages, the level now passed and the
                // next one open.
                StartTests.Click(win.backBtn.gameObject);
                StartTests.RunUntil(() => Application.loadedLevelName == "Lobby");
                station = StartTests.RunUntilOpen<PVEStationWindow>();
                IPve pve = GameApp.Inst.ModuleMgr.GetModule<IPve>();
                Assert.True(pve.GetPveLevelById(1, 1, 1).mHasFinish);
                Assert.False(pve.GetPveLevelById(1, 1, 2).mLocked);

                // Fought again, the speed button back to double: the battle ends in about half the frames.
                StartTests.RunUntil(() => station.mSelectIndex == 0);
                StartTests.Click(station.GetComponentInChildren<PVESelectionItem>().fightBt.gameObject);
                StartTests.RunUntil(() => Application.loadedLevelName == "Match");
                start = Time.frameCount;
                TapSpeed(2f);
                StartTests.RunUntilOpen<BattleSummaryWinPanel>();
                // The match steps once a fixed step of scaled time, so at double speed it takes
                // little more than half the frames.
                Assert.InRange(Time.frameCount - start, 1, single * 3 / 5);
            });
        }

        // The battle panel's speed button, tapped once it shows: the battle plays at that speed.
        static void TapSpeed(float speed)
        {
            BattlePanel2 panel = null;
            StartTests.RunUntil(() => (panel = Object.FindObjectOfType<BattlePanel2>()) != null && panel._speedBtn.gameObject.activeInHierarchy);
            StartTests.Click(panel._speedBtn.gameObject);
            Assert.Equal(speed, Time.timeScale);
        }

        static bool Playing(string clip)
        {
            return System.Array.Exists(Object.FindObjectsOfType<AudioSource>(), sound => sound.clip != null && sound.clip.name == clip);
        }

        // A cave from the lobby's 幻境 building: the exploring screen lists the area's free cave,
        // whose occupy button starts the fight on the cave's scene; the battle is fought to its
        // end, the result goes to the server (Cave.finishOccupy), and its answer shows the cave taken
        // for the hold's eight hours.
        [Fact]
        public void CaveIsOccupiedAndFoughtToItsFinish()
        {
            StartTests.Play(StartTests.ServerData(), () =>
            {
                StartTests.StartFromTheLoginScreen();
                LobbyMainWindow lobby = StartTests.RunUntilOpen<LobbyMainWindow>();
                StartTests.Click(lobby.lobbyBuildingItems.Find(item => item.buildingType == ArtSharedDll.LobbyMainData.Building.huanjin).gameObject);
                LobbyEntraceWindow entrances = StartTests.RunUntilOpen<LobbyEntraceWindow>();
                StartTests.Click(entrances.entraceItemPool.transform.Find("0").gameObject);
                ExploringWindow exploring = StartTests.RunUntilOpen<ExploringWindow>();
                StartTests.Click(exploring.cavesPool.transform.Find("0").gameObject);
                StartTests.Click(StartTests.RunUntilOpen<ExploringCaveWindow>().leftBt.gameObject);

                StartTests.RunUntil(() => Application.loadedLevelName == "Match");
                MatchStateParam param = (MatchStateParam)GameApp.Inst.StateMgr.GetCurrentState().GetParam();
                Assert.Equal(MatchType.MT_ExploringPVE, param.mType);
                Assert.Equal("heifengdong", param.SceneName);
                ExploringFightResultWindow result = StartTests.RunUntilOpen<ExploringFightResultWindow>();
                Assert.StartsWith("你成功占领", result.descRichText.text);
                Assert.Contains("<font name='Arial' >8</font>小时", result.descRichText.text);
            });
        }

        // The pet dungeon, with the player's pet in the formation (PetBattle/data), from the
        // lobby's 幻境 building: the level is fought with the pet's skills on the dungeon's scene
        // to the summary on the pet and the experience it won.
        [Fact]
        public void PetDungeonIsFoughtWithThePetToItsSummary()
        {
            StartTests.Play(ServerTests.DataFolder("PetBattle"), () =>
            {
                StartTests.StartFromTheLoginScreen();
                LobbyMainWindow lobby = StartTests.RunUntilOpen<LobbyMainWindow>();
                StartTests.Click(lobby.lobbyBuildingItems.Find(item => item.buildingType == ArtSharedDll.LobbyMainData.Building.huanjin).gameObject);
                StartTests.Click(StartTests.RunUntilOpen<LobbyEntraceWindow>().entraceItemPool.transform.Find("3").gameObject);
                StartTests.Click(StartTests.RunUntilOpen<PetPveItem>().fightBtn.gameObject);

                StartTests.RunUntil(() => Application.loadedLevelName == "Match");
                Assert.Equal("huoyanshan", ((MatchStateParam)GameApp.Inst.StateMgr.GetCurrentState().GetParam()).SceneName);
                PetPveBattleSummaryWindow summary = StartTests.RunUntilOpen<PetPveBattleSummaryWindow>();
                Assert.Equal("小白虎", summary.petNameLabel.text);
                Assert.Equal("+60", summary.myCardExpPreviewItem.addLabel.text);
            });
        }
    }
}
