using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using ArtSharedDll;
using Match;
using UnityEngine;
using Xunit;
using EffectType = Match.EffectType;

namespace Game.Tests
{
    // The battle logic headless (MatchLogicManager set up from a MatchStateParam as the match state
    // does, over modules that read empty tables plus the fight formula), and whole battles on the
    // engine stand-in: the Match scene the host builds, the tables and art data of the resource
    // folder, the battle screens.
    [Collection("EngineHost")]
    public class BattleTests : IDisposable
    {
        // The battles leave scenes, kept roots and coroutines behind; the next test starts clean.
        public void Dispose()
        {
            EngineHost.Reset();
        }

        private const string Formula = "<formula><params m=\"1\" n=\"0.5\" a=\"1\" crit_add=\"0.5\" parry_reduce=\"0.5\" KillAddFrenzy=\"0\" AttackAddFrenzy=\"0\" BeAttackAddFrenzy=\"0\" FightEndAddFrenzy=\"0\"/></formula>";

        private static GameConfigData Config()
        {
            GameConfigData config = new GameConfigData();
            foreach (FieldInfo f in typeof(GameConfigData).GetFields())
            {
                if (typeof(ScriptableObject).IsAssignableFrom(f.FieldType))
                {
                    f.SetValue(config, Activator.CreateInstance(f.FieldType));
                }
                else if (f.FieldType == typeof(string))
                {
                    f.SetValue(config, "<config><none/></config>");
                }
            }
            config.formula = Formula;
            config.vip_exp = (SerializeVipInfo)Resources.Load("Config/zh_CN/VipExp");
            return config;
        }

        private static void WithGameApp()
        {
            EngineHost.Reset();
            GameApp app = (GameApp)FormatterServices.GetUninitializedObject(typeof(GameApp));
            app.gameVersion = new GameVersion();
            LogicMain logic = new LogicMain();
            logic.InitModules(Config());
            typeof(GameApp).GetField("_Logic", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(app, logic);
            typeof(GameApp).GetField("_Inst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, app);
        }

        private static PlayerInfo General(int grid, int attack, int hp)
        {
            PlayerInfo p = new PlayerInfo();
            p.mBaseAttr.mGridIndex = grid;
            p.mBaseAttr.mTemplateId = 100 + grid;
            p.mBaseAttr.mAttackValue = attack;
            p.mBaseAttr.mMaxHP = hp;
            p.mBaseAttr.mInitHp = hp;
            p.mBaseAttr.mAvatarName = "general";
            return p;
        }

        private static MatchLogicManager Match(int seed)
        {
            WithGameApp();
            MatchStateParam param = new MatchStateParam(MatchType.MT_NormalPve);
            param.mSeed = seed;
            param.mTimeOut = 90;
            param.mIsHome = true;
            param.mIsHomeFirst = true;
            param.EnableSuperSpeed = true;
            param.mHomeTeam.mRound.mNormalPlayer.Add(General(1, 1000, 5000));
            MatchInputRound away = new MatchInputRound();
            away.mNormalPlayer.Add(General(1, 800, 4000));
            away.mNormalPlayer.Add(General(2, 800, 4000));
            param.mAwayTeam.mRounds.Add(away);
            MatchLogicManager logic = new MatchLogicManager();
            logic.Init(param);
            return logic;
        }

        // A physical hit is (attack * m - defence * n) * a * skill param; a target under an
        // "add be-attack damage" effect of 1 (what a summon carries) takes twice that.
        [Fact]
        public void BeAttackDamageEffectDoublesTheHit()
        {
            MatchLogicManager logic = Match(7);
            LogicPlayer home = logic.mHomeTeam.mRoundList[0].mNorGenerals[0];
            LogicPlayer away = logic.mAwayTeam.mRoundList[0].mNorGenerals[0];
            SkillInfo info = new SkillInfo();
            info.mEffectType = SkillEffectType.SET_IgnoreMissPhysicalDamage;
            info.mSkillPara = 1f;
            info.mName = "hit";
            MatchSkill skill = new MatchSkill(info);
            SkillComputeAttr attr = new SkillComputeAttr();
            attr.mAttackValue = 1000;

            FightCalc calc = new FightCalc(new System.Random(1), logic);
            calc.Init(home, away, skill, attr);
            calc.DoSkillProcess();
            Assert.Equal(3000, (int)away.mCurHP);

            away.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_AddBeAttackDamage, 1f);
            calc.DoSkillProcess();
            Assert.Equal(1000, (int)away.mCurHP);
        }

        // A crit-add effect (what a crit buff adds) is a fraction of the whole roll: 0.5 on an
        // attacker with no crit of its own makes about half of a hundred hits crits (30 damage, a
        // normal hit 20).
        [Fact]
        public void CritAddEffectOfAHalfCritsAboutHalfTheHits()
        {
            MatchLogicManager logic = Match(7);
            LogicPlayer home = logic.mHomeTeam.mRoundList[0].mNorGenerals[0];
            LogicPlayer away = logic.mAwayTeam.mRoundList[0].mNorGenerals[0];
            home.mEffectAttrMgr.AddFloatEffectValue(LogicPlayerFloatEffectType.LPFET_CritAdd, 0.5f);
            SkillInfo info = new SkillInfo();
            info.mEffectType = SkillEffectType.SET_PhysicalDamage;
            info.mSkillPara = 0.02f;
            FightCalc calc = new FightCalc(new System.Random(1), logic);
            calc.Init(home, away, new MatchSkill(info), new SkillComputeAttr { mAttackValue = 1000 });
            int crits = 0;
            for (int i = 0; i < 100; ++i)
            {
                long hp = away.mCurHP;
                calc.DoSkillProcess();
                crits += hp - away.mCurHP == 30 ? 1 : 0;
            }
            Assert.InRange(crits, 30, 70);
        }

        // A damage buff hits with its caster's attack: the home general's 200 less the away
        // general's defence of 50, times the formula's a of 0.5, takes 75 of its 800 HP (its own
        // attack of 100 would take 25).
        [Fact]
        public void DamageBuffHitsWithItsCastersAttack()
        {
            GameApp app = StartBattle(1, null);
            MatchSceneManager match = null;
            Pump(() => (match = app.CurrSceneMgr as MatchSceneManager) != null && match.Initialized, 2000);
            LogicPlayer home = match._Logic.mHomeTeam.mRoundList[0].mNorGenerals[0];
            LogicPlayer away = match._Logic.mAwayTeam.mRoundList[0].mNorGenerals[0];
            BuffInfo buff = new BuffInfo();
            buff.mFxName = "trigger_reduce_hp";
            buff.mEffects.Add(new Effect { mType = EffectType.ET_PhysicalDamage, mParam = 1f });
            away.AddBuff(home, buff, 1, 0f);
            Assert.Equal(725, (int)away.mCurHP);
        }

        // The absorb delay runs on match time: of the 2 s an absorbed kill sets, one second of
        // match updates (50 of 20 ms) leaves 1 s for the match end to wait.
        [Fact]
        public void AbsorbDelayCountsDownWithMatchTime()
        {
            GameApp app = StartBattle(1, null);
            MatchSceneManager match = null;
            Pump(() => (match = app.CurrSceneMgr as MatchSceneManager) != null && match.Initialized, 2000);
            match._Logic.SetAbsorbHeroDelay(2f);
            for (int i = 0; i < 50; ++i)
            {
                match._Logic.Update();
            }
            Assert.Equal(1f, match._Logic.GetAbsorbHeroDelay(), 3);
        }

        // The players a skill reaches (what SkillMethod hands its units): a circle around the
        // target takes the enemies within its radius and leaves the far one out.
        [Fact]
        public void CircleSkillReachesTheEnemiesNearItsTarget()
        {
            MatchLogicManager logic = Match(7);
            logic.PlayRound(0);
            LogicPlayer home = logic.mHomeTeam.mRoundList[0].mNorGenerals[0];
            LogicPlayer near = logic.mAwayTeam.mRoundList[0].mNorGenerals[0];
            LogicPlayer far = logic.mAwayTeam.mRoundList[0].mNorGenerals[1];
            near.mCurPos = new Vector2(3f, 0f);
            far.mCurPos = new Vector2(6f, 0f);
            SkillInfo info = new SkillInfo();
            info.mEffectType = SkillEffectType.SET_PhysicalDamage;
            info.mEffectRange = SkillEffectRange.SER_Circle_Enemy;
            info.mEffectRangeParam = 2f;

            List<LogicPlayer> reached = logic.GetAffectedPlayers(home, new MatchSkill(info), near, true);

            Assert.Equal(new List<LogicPlayer> { near }, reached);
        }

        // Init seeds the match's random source from the param, so a replay of the same seed rolls
        // the same crits and blocks: ten even-odds hits leave the same HP both times.
        [Fact]
        public void SameSeedRollsTheSameHits()
        {
            Assert.Equal(HpAfterTenHits(12345), HpAfterTenHits(12345));
        }

        // The damage stats of a side list its mercenary (the general in grid 5) after the others.
        [Fact]
        public void DamageStatsListTheMercenaryLast()
        {
            WithGameApp();
            MatchStateParam param = new MatchStateParam(MatchType.MT_NormalPve);
            param.mTimeOut = 90;
            param.mIsHome = true;
            param.EnableSuperSpeed = true;
            foreach (int grid in new[] { 5, 2, 1 })
            {
                PlayerInfo p = General(grid, 1000, 5000);
                p.mBaseAttr.mName = "grid" + grid;
                param.mHomeTeam.mRound.mNormalPlayer.Add(p);
            }
            MatchInputRound away = new MatchInputRound();
            away.mNormalPlayer.Add(General(1, 800, 4000));
            param.mAwayTeam.mRounds.Add(away);
            MatchLogicManager logic = new MatchLogicManager();
            logic.Init(param);
            logic.PlayRound(0);

            // What the end of the match builds for the stats screen.
            typeof(MatchLogicManager).GetMethod("generateMatchDamageCount", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(logic, null);
            MatchDamageInfo damages = ((MatchReturnResult)typeof(MatchLogicManager).GetField("mReturnRes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(logic)).mDanageCount;
            Assert.Equal(new[] { "grid1", "grid2", "grid5" }, damages.mSelfDamage.ConvertAll(d => d.mName).ToArray());
        }

        // A battle entered as the program enters one (Loading, then Match on the Match scene the
        // host builds) runs frame by frame to its end and hands its result to the callback; the
        // same seed gives the same result.
        [Fact]
        public void BattleRunsToItsEndAndReplaysTheSameResult()
        {
            string first = RunBattle(4242);
            Assert.Equal(first, RunBattle(4242));
        }

        // A GameApp as the Entry state leaves it: the tables loaded from the resource folder, the
        // logic made, the global views registered, a state manager whose current state is the lobby.
        internal static GameApp BattleApp(GameServer.Server server = null)
        {
            EngineHost.Reset();
            Host.Scenes.Register();
            GameApp app = UiFrameworkTests.AwakeGameApp();
            // What GameApp.Awake does past the sound manager this bare GameApp lacks.
            SoundManager.Inst = app.gameObject.AddComponent<SoundManager>();
            UnityEngine.Object.DontDestroyOnLoad(app.gameObject);
            SkillSystemResourcePool pool = new SkillSystemResourcePool(new ClientSkillSystemResoucesLoader(), SkillSystemResourcePool.EStratigy.LessMemory);
            typeof(GameApp).GetProperty("DefaultSkillFxMgr").SetValue(app, pool);
            ResourceManagerHolder.Instance = pool;
            GameConfigData config = new GameConfigData();
            bool loaded = false;
            app.StartCoroutine(Loaded(config.LoadAsync(app, "Locale/zh_CN"), () => loaded = true));
            Pump(() => loaded, 100);
            app.StateMgr = app.gameObject.AddComponent<GameStateManager>();
            FieldInfo stack = typeof(GameStateManager).GetField("_stateStack", BindingFlags.NonPublic | BindingFlags.Instance);
            ((Stack<GameStateHandlerBase>)stack.GetValue(app.StateMgr)).Push(new GameStateHandlerBase { StateType = GameStateType.Lobby });
            // The state-to-scene map that GameStateManager.Init fills, without entering the Entry state.
            FieldInfo scenes = typeof(GameStateManager).GetField("_stateSceneMap", BindingFlags.NonPublic | BindingFlags.Instance);
            Dictionary<GameStateType, string> map = (Dictionary<GameStateType, string>)scenes.GetValue(app.StateMgr);
            map[GameStateType.Loading] = map[GameStateType.Match] = map[GameStateType.Summary] = "Match";
            app.globalloaderRegistHandler = new GameObject("GlobalUIRoot").AddComponent<UILoaderRegistHandler>();
            // Kept with the app across scenes, as the start keeps its global UI root.
            app.globalloaderRegistHandler.transform.parent = app.transform;
            app.globalloaderRegistHandler.sceneTag = UILoaderRegistHandler.SceneTag.Global;
            app.globalloaderRegistHandler.RegistViewUI();
            app.InitGlobalUIController();
            LanguageMgr.languageData = Resources.Load<LanguageData>("Locale/zh_CN");
            // A player past the guide: no guide group runs.
            ((GameGuideController)app.globalControllerRegister.GetRegistController(GameViewTag.gameGuide)).groupIndex = -1;
            LogicMain logic = new LogicMain();
            logic.InitModules(config);
            logic.SetAccountId(42);
            logic.Start();
            if (server != null)
            {
                logic.ModuleManager.NetMgr.SetServerURL("http://127.0.0.1:" + server.Port);
            }
            typeof(GameApp).GetField("_Logic", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(app, logic);
            return app;
        }

        private static string RunBattle(int seed)
        {
            message.Match_Result result = null;
            GameApp app = StartBattle(seed, (res, r, other) => result = r);
            Pump(() => result != null, 20000);
            Assert.Equal(GameStateType.Summary, app.StateMgr.GetCurrentState().StateType);
            Assert.True(result.home_total_damage > 0);
            System.IO.MemoryStream bytes = new System.IO.MemoryStream();
            ProtoBuf.Serializer.Serialize(bytes, result);
            return Convert.ToBase64String(bytes.ToArray());
        }

        // One general of NPC row 3 against two of row 4, entered as the program enters a battle.
        private static GameApp StartBattle(int seed, OnMatchEnd end)
        {
            GameApp app = BattleApp();
            IGenerals generals = app.ModuleMgr.GetModule<IGenerals>();
            MatchStateParam param = new MatchStateParam(MatchType.MT_NormalPve);
            param.mSeed = seed;
            param.mTimeOut = 90;
            param.SceneName = "huoyanshan";
            param.mHomeTeam.mRound.mNormalPlayer.Add(Card(generals, 3, 2));
            MatchInputRound away = new MatchInputRound();
            away.mNormalPlayer.Add(Card(generals, 4, 2));
            away.mNormalPlayer.Add(Card(generals, 4, 8));
            param.mAwayTeam.mRounds.Add(away);
            param.mCallback = end;
            app.StateMgr.SwitchState(GameStateType.Loading, param);
            return app;
        }

        // The pause button stops the fight while the pause screen is open; its continue button
        // closes it and the fight goes on.
        [Fact]
        public void PauseButtonStopsTheFightUntilContinue()
        {
            GameApp app = StartBattle(1, null);
            MatchSceneManager match = null;
            Pump(() => (match = app.CurrSceneMgr as MatchSceneManager) != null && match.Initialized, 2000);
            UICamera.Notify(UnityEngine.Object.FindObjectOfType<BattlePanel2>()._pauseBtn.gameObject, "OnClick", null);
            GameBaseController pause = app.StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.battlePause);
            Assert.True(pause.IsActive());
            BattlePauseWindow view = pause.GameView<BattlePauseWindow>();
            Assert.Equal(LanguageMgr.languageData.BattlePauseResumeBtn, view.resumeLabel.text);
            int time = match._Logic.GetUpdateTime();
            EngineHost.RunFrames(30);
            Assert.Equal(time, match._Logic.GetUpdateTime());

            UICamera.Notify(view.resumeBtn.gameObject, "OnClick", null);
            Assert.False(pause.IsActive());
            EngineHost.RunFrames(30);
            Assert.True(match._Logic.GetUpdateTime() > time);
        }

        // The pause screen's quit button asks first; confirmed, the battle is left for the lobby
        // and no result comes.
        [Fact]
        public void PauseQuitLeavesTheBattleForTheLobby()
        {
            bool ended = false;
            GameApp app = StartBattle(1, (res, r, other) => ended = true);
            MatchSceneManager match = null;
            Pump(() => (match = app.CurrSceneMgr as MatchSceneManager) != null && match.Initialized, 2000);
            UICamera.Notify(UnityEngine.Object.FindObjectOfType<BattlePanel2>()._pauseBtn.gameObject, "OnClick", null);
            GameBaseController pause = app.StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.battlePause);
            GameBaseController confirm = app.globalControllerRegister.GetRegistController(GameViewTag.containerConfirmBox);

            // The mask the confirm box covers the screen with, and the lobby's scene, which this
            // app lacks.
            app.maskPanel = new GameObject("MaskPanel").AddComponent<UIGameMaskPanel>();
            app.maskPanel.transform.parent = app.transform;
            FieldInfo scenes = typeof(GameStateManager).GetField("_stateSceneMap", BindingFlags.NonPublic | BindingFlags.Instance);
            ((Dictionary<GameStateType, string>)scenes.GetValue(app.StateMgr))[GameStateType.Lobby] = "Lobby";

            UICamera.Notify(pause.GameView<BattlePauseWindow>().quitBtn.gameObject, "OnClick", null);
            Assert.True(confirm.IsActive());
            UICamera.Notify(confirm.GameView<ContainerConfirmBoxWindow>().confirmBt.gameObject, "OnClick", null);
            Pump(() => Application.loadedLevelName == "Lobby", 200);

            Assert.Equal(GameStateType.Lobby, app.StateMgr.GetCurrentState().StateType);
            Assert.False(ended);
        }

        // The battle screen shows while a PvE level's battle is fought; the lost battle ends in the
        // Summary state with the failed screen naming the level's enemy, whose damage button shows
        // the damage stats.
        [Fact]
        public void BattleViewShowsDuringTheFightAndTheLossOpensTheFailedSummaryAndItsStats()
        {
            GameApp app = BattleApp();
            IPve pve = app.ModuleMgr.GetModule<IPve>();
            // The param the module builds when the server lets the level start; the player's
            // formation (from the server) is one weak general.
            MethodInfo build = pve.GetType().GetMethod("GetMatchParam", BindingFlags.NonPublic | BindingFlags.Instance);
            MatchStateParam param = (MatchStateParam)build.Invoke(pve, new object[] { 1, 1, 1, null });
            param.mHomeTeam.mRound.mNormalPlayer.Add(Card(app.ModuleMgr.GetModule<IGenerals>(), 4, 2));

            app.StateMgr.SwitchState(GameStateType.Loading, param);
            GameBaseController battle = null;
            Pump(() => (battle = app.StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.battle)) != null
                && ((MatchSceneManager)app.CurrSceneMgr).Initialized, 2000);
            Assert.True(battle.IsActive());
            BattleSummaryFailedPanel failed = null;
            Pump(() => (failed = UnityEngine.Object.FindObjectOfType<BattleSummaryFailedPanel>()) != null, 20000);
            Assert.Equal(GameStateType.Summary, app.StateMgr.GetCurrentState().StateType);
            Assert.False(battle.IsActive());
            Assert.Equal("牛魔王", failed.enemyName.text);

            // Its damage button lists what each side's fighters dealt.
            UICamera.Notify(failed.damageInfoBtn.gameObject, "OnClick", null);
            BattleDamageStatsWindow stats = UnityEngine.Object.FindObjectOfType<BattleDamageStatsWindow>();
            DamageStatsInfoItem[] rows = stats.GetComponentsInChildren<DamageStatsInfoItem>();
            Assert.Equal(new[] { "妖兵", "天兵", "天兵" }, Array.ConvertAll(rows, r => r._nameLabel.text));
        }

        // A level with a story opens the story screen, which says its first-round line before
        // the fight begins.
        [Fact]
        public void LevelStorySpeaksBeforeTheFightBegins()
        {
            GameApp app = BattleApp();
            IPve pve = app.ModuleMgr.GetModule<IPve>();
            MethodInfo build = pve.GetType().GetMethod("GetMatchParam", BindingFlags.NonPublic | BindingFlags.Instance);
            MatchStateParam param = (MatchStateParam)build.Invoke(pve, new object[] { 1, 1, 2, null });
            param.mHomeTeam.mRound.mNormalPlayer.Add(Card(app.ModuleMgr.GetModule<IGenerals>(), 3, 2));

            app.StateMgr.SwitchState(GameStateType.Loading, param);
            MatchStoryWindow story = null;
            Pump(() => (story = UnityEngine.Object.FindObjectOfType<MatchStoryWindow>()) != null && story._bubbleDialog.dialogueLabel.text != "", 2000);
            MatchSceneManager match = (MatchSceneManager)app.CurrSceneMgr;
            Assert.Equal("妖怪休走！", story._bubbleDialog.dialogueLabel.text);
            Assert.False(match.Initialized);
            Pump(() => match.Initialized, 2000);
        }

        // A won PvE level's battle reports its result to the server, whose answer opens the win
        // summary naming the level's enemy.
        [Fact]
        public void WonLevelOpensTheWinSummaryOnTheServersAnswer()
        {
            ServerTests.WithServer(server =>
            {
                GameApp app = BattleApp(server);
                IPve pve = app.ModuleMgr.GetModule<IPve>();
                MethodInfo build = pve.GetType().GetMethod("GetMatchParam", BindingFlags.NonPublic | BindingFlags.Instance);
                MatchStateParam param = (MatchStateParam)build.Invoke(pve, new object[] { 1, 1, 1, null });
                IGenerals generals = app.ModuleMgr.GetModule<IGenerals>();
                param.mHomeTeam.mRound.mNormalPlayer.Add(Card(generals, 3, 2));
                param.mHomeTeam.mRound.mNormalPlayer.Add(Card(generals, 3, 5));
                param.mHomeTeam.mRound.mNormalPlayer.Add(Card(generals, 3, 8));

                app.StateMgr.SwitchState(GameStateType.Loading, param);
                BattleSummaryWinPanel win = null;
                ServerTests.Pump(() => (win = UnityEngine.Object.FindObjectOfType<BattleSummaryWinPanel>()) != null);
                Assert.Equal(GameStateType.Summary, app.StateMgr.GetCurrentState().StateType);
                Assert.Equal("牛魔王", win.enemyName.text);
            }, ServerTests.DataFolder("Battle"));
        }

        // A catch-monster dungeon challenge: the server lets it start, the module builds the
        // battle, and the won battle's report is answered with the catch win screen.
        [Fact]
        public void CatchMonsterChallengeGoesIntoABattleAndBackToTheCatchWinScreen()
        {
            ServerTests.WithServer(server =>
            {
                GameApp app = BattleApp(server);
                ICatchMonsterDuplicate dungeon = app.ModuleMgr.GetModule<ICatchMonsterDuplicate>();
                IGenerals generals = app.ModuleMgr.GetModule<IGenerals>();
                // What the dungeon screen does with the answer; the formation (from the server) is
                // three generals.
                dungeon.mOnStartChallengeCatchMonsterDuplicateCb = (ret, param) =>
                {
                    param.mHomeTeam.mRound.mNormalPlayer.Add(Card(generals, 3, 2));
                    param.mHomeTeam.mRound.mNormalPlayer.Add(Card(generals, 3, 5));
                    param.mHomeTeam.mRound.mNormalPlayer.Add(Card(generals, 3, 8));
                    app.StateMgr.SwitchState(GameStateType.Loading, param);
                };
                dungeon.SendStartChallengeCatchMonsterDuplicateRequest(1);

                ServerTests.Pump(() => app.StateMgr.GetCurrentState().StateType == GameStateType.Summary
                    && app.StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.catchMonsterWin).IsActive());
            }, ServerTests.DataFolder("Battle"));
        }

        // Started as the host starts it with its battle simulator setting, the game opens the
        // simulator, whose screen lists the tables' generals; two picked a side fight on the Match
        // scene, whose end brings the simulator back, where other picks fight another battle.
        [Fact]
        public void SimulatorFightsTheGeneralsPickedOnItsScreen()
        {
            Environment.SetEnvironmentVariable("UNITY_BATTLE_SIMULATOR", "1");
            try
            {
                StartTests.Play(StartTests.ServerData(), () =>
                {
                    StartTests.Click(StartTests.RunUntilOpen<SelectLanguageWindow>().confirmBt.gameObject);
                    Assert.Equal(PlayerCamp.PC_USER, Fight(new[] { 1, 40002 }, new[] { 40006, 40007 }));
                    Assert.Equal(PlayerCamp.PC_ENMY, Fight(new[] { 1, 40006 }, new[] { 40002, 40001 }));
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("UNITY_BATTLE_SIMULATOR", null);
            }
        }

        // Taps each general's icon, a slot (the centre, then slot 1) of its side and the add button,
        // then the start; runs the battle back to the simulator and gives the winner.
        private static PlayerCamp Fight(int[] home, int[] away)
        {
            BattleSimulator.BattleSimulator simulator = null;
            StartTests.RunUntil(() => (simulator = UnityEngine.Object.FindObjectOfType<BattleSimulator.BattleSimulator>()) != null && simulator.leftSlots[4].value);
            List<GeneralsTemplate> generals = GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetAllGeneralsTemplateList();
            BetterList<Transform> icons = simulator.headIconGrid.GetChildList();
            Assert.Equal(Math.Min(24, generals.Count), icons.size);
            Assert.Equal(generals[icons.size - 1].mName, icons[icons.size - 1].FindChild("name").GetComponent<UILabel>().text);
            for (int i = 0; i < 4; i++)
            {
                int id = i < 2 ? home[i] : away[i - 2];
                UIToggle slot = (i < 2 ? simulator.leftSlots : simulator.rightSlots)[i % 2 == 0 ? 4 : 1];
                StartTests.Click(icons[generals.FindIndex(g => g.mTemplateId == id)].gameObject);
                StartTests.Click(slot.gameObject);
                StartTests.Click(GameObject.Find("addSlot"));
                Assert.Equal(generals.Find(g => g.mTemplateId == id).mName, slot.transform.FindChild("name").GetComponent<UILabel>().text);
            }
            StartTests.Click(GameObject.Find("startBattle"));

            MatchSceneManager match = null;
            StartTests.RunUntil(() => (match = GameApp.Inst.CurrSceneMgr as MatchSceneManager) != null && match.Initialized);
            Assert.Equal(home, Array.ConvertAll(match._Logic.mHomeTeam.mFightPlayer.ToArray(), p => p.GetPlayerAttr().mBaseAttr.mTemplateId));
            StartTests.RunUntil(() => Application.loadedLevelName == "BattleSimulator");
            Assert.True(match._Logic.MatchHasEnd());
            return match._Logic.GetWinCamp();
        }

        private static PlayerInfo Card(IGenerals generals, int templateId, int grid)
        {
            GeneralsTemplate t = generals.GetGeneralsTemplate(templateId);
            GeneralsCard card = new GeneralsCard(t, grid, generals.GetAppearanceData(t.mAvatar), generals, null, null, 1, 0, 0, null, null);
            card.mGridIndex = grid;
            return card.GenerateMatchInfo();
        }

        private static System.Collections.IEnumerator Loaded(System.Collections.IEnumerator load, Action done)
        {
            yield return load;
            done();
        }

        private static void Pump(Func<bool> done, int frames)
        {
            for (int i = 0; i < frames && !done(); i++)
            {
                EngineHost.Frame();
            }
            Assert.True(done());
        }

        private static long HpAfterTenHits(int seed)
        {
            MatchLogicManager logic = Match(seed);
            LogicPlayer home = logic.mHomeTeam.mRoundList[0].mNorGenerals[0];
            LogicPlayer away = logic.mAwayTeam.mRoundList[0].mNorGenerals[0];
            away.GetPlayerAttr().mBaseAttr.mParry = 3000;
            SkillInfo info = new SkillInfo();
            info.mEffectType = SkillEffectType.SET_PhysicalDamage;
            info.mSkillPara = 0.1f;
            info.mCritical = 3000;
            FightCalc calc = new FightCalc(logic.mRandom, logic);
            calc.Init(home, away, new MatchSkill(info), new SkillComputeAttr { mAttackValue = 1000 });
            for (int i = 0; i < 10; ++i)
            {
                calc.DoSkillProcess();
            }
            return (long)away.mCurHP;
        }
    }
}
