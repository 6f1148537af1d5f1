using System;
using System.Collections.Generic;
using System.IO;
using ArtSharedDll;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // These tests point UNITY_RESOURCES at tests/Game.Tests/Art/Resources while they run.
    [Collection("EngineIo")]
    public class ArtTests : IDisposable
    {
        /// <summary>
        /// The variable's value before the test, possibly null; passing null back to
        /// SetEnvironmentVariable removes the variable again.
        /// </summary>
        private readonly string mOldResources;

        public ArtTests()
        {
            // The old value is saved before it is overwritten, so Dispose can restore it.
            mOldResources = Environment.GetEnvironmentVariable("UNITY_RESOURCES");
            // The variable is set before the reset and before the pool is built, ahead of every
            // resource load in the test.
            Environment.SetEnvironmentVariable("UNITY_RESOURCES", TestResources());
            EngineHost.Reset();
            ResourceManagerHolder.Instance = new SkillSystemResourcePool(new ClientSkillSystemResoucesLoader());
        }

        public void Dispose()
        {
            // Teardown runs in the reverse order of setup: the pool is dropped, the engine is
            // reset, and the variable is restored last.
            ResourceManagerHolder.Instance = null;
            EngineHost.Reset();
            Environment.SetEnvironmentVariable("UNITY_RESOURCES", mOldResources);
        }

        /// <summary>
        /// Climbs from the build output directory towards the filesystem root and returns the first
        /// ancestor that holds tests/Game.Tests/Art/Resources. If the root is reached without a
        /// match, it throws.
        /// </summary>
        private static string TestResources()
        {
            for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, "tests", "Game.Tests", "Art", "Resources");
                if (Directory.Exists(candidate))
                {
                    return candidate;
                }
            }
            throw new DirectoryNotFoundException("tests/Game.Tests/Art/Resources");
        }

        private static AvatarAppearanceData HeroData()
        {
            // Takes the first appearance in the hero library and calls Deserialize on it before
            // use.
            AvatarAppearanceData data = Resources.Load<AvatarAppearanceDataLib>("Art/HeroLib").appearanceLib[0];
            data.Deserialize();
            return data;
        }

        private static VisualSkillInfo ShotSkill()
        {
            // The first skill in the library, deserialized the same way as the hero data.
            VisualSkillInfo skill = Resources.Load<SkillLib>("Art/SkillLib").skillLib[0];
            skill.Deserialize();
            return skill;
        }

        // Builds a fighter as the game's prefabs hold it: an appearance on the root, the animated
        // model (the prefab) under it.
        private static AvatarAppearance SpawnHero(string name, Vector3 position)
        {
            AvatarAppearanceData data = HeroData();
            GameObject avatar = new GameObject(name);
            avatar.transform.position = position;
            // The model's resource path comes from the appearance data, and the loaded prefab is
            // cloned rather than used directly.
            GameObject model = UnityEngine.Object.Instantiate(Resources.Load(data.AvatarPrefab)) as GameObject;
            model.transform.parent = avatar.transform;
            model.transform.localPosition = Vector3.zero;
            Animation animation = model.GetComponent<Animation>();
            // Clips are registered under the names "idle" and "attack", the names the tests later
            // check with IsPlaying and the indexer.
            animation.AddClip(new AnimationClip(), "idle");
            animation.AddClip(new AnimationClip(), "attack");
            AvatarAppearance app = avatar.AddComponent<AvatarAppearance>();
            // Init runs last, once the model is already a child of the root.
            app.Init(data, false, null, null);
            return app;
        }

        // Pooled copies are named after their resource path (a clone adds a suffix).
        private static Transform FindUnder(Transform root, string name)
        {
            // Passing true includes inactive objects, so a null result means the object has left
            // the hierarchy, not merely that it was deactivated. The first match in traversal
            // order is returned.
            foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
            {
                if (t.name.StartsWith(name))
                {
                    return t;
                }
            }
            return null;
        }

        [Fact]
        public void CombinedAnimationFiresItsTimelineEvents()
        {
            // Elapsed time accumulates over the calls below: 0.1, 0.25, 0.55, 0.75 and 1.05 s.
            AvatarAppearance hero = SpawnHero("hero", Vector3.zero);
            CombinedAnimationState state = hero.PlaySkill(ShotSkill());
            Assert.True(hero._avatarAnimation.IsPlaying("attack"));

            // A null return means no sub-object event fired during this step.
            Assert.Null(hero.UpdateAvatar(0.1f, true));
            Assert.Null(FindUnder(hero.transform, "Art/Fx/Spark"));

            // The clip's effect event at 0.2 s spawns the spark on its bone.
            Assert.Null(hero.UpdateAvatar(0.15f, true));
            Transform spark = FindUnder(hero.transform, "Art/Fx/Spark");
            Assert.Same(hero.GetBoneByName("_dummyHit"), spark.parent);
            Assert.True(spark.gameObject.activeSelf);

            // The skill's sub-object is due at 0.5 s and comes back to the caller.
            List<TimeLineEvent> fired = hero.UpdateAvatar(0.3f, true);
            // The step to 0.55 s crosses 0.5 s, and exactly one fired event is returned.
            RuntimeSubObjInfo subObj = Assert.IsType<RuntimeSubObjInfo>(Assert.Single(fired));
            Assert.Equal(SubObjectType.Missile, subObj.subObjInfo.SOType);
            // The sub-object part reports finished while the one-second clip is still running.
            Assert.True(state.IsSubObjectFinished());
            Assert.True(spark.gameObject.activeSelf);

            // The spark lives 0.5 s, then goes back to the pool; the one-second clip ends after.
            hero.UpdateAvatar(0.2f, true);
            Assert.False(spark.gameObject.activeSelf);
            Assert.Null(FindUnder(hero.transform, "Art/Fx/Spark"));
            // 0.75 s is still short of the clip's one second; the next step to 1.05 s passes it.
            Assert.False(state.IsFinished());
            hero.UpdateAvatar(0.3f, true);
            Assert.True(state.IsFinished());
        }

        [Fact]
        public void EffectFactoryCreatesAndEndsAnEffect()
        {
            GameObject parent = new GameObject("parent");
            parent.transform.position = new Vector3(1f, 2f, 3f);
            EntityEffectInfo info = new EntityEffectInfo();
            info.resPath = "Art/Fx/Spark";
            info.maxDuration = 0.5f;
            info.offsetPos = new Vector3(0f, 1f, 0f);

            EffectControllerBase effect = EffectFactory.CreateEffect(info, parent.transform, null, false);
            GameObject go = ((EntityEffectController)effect).Entity;
            Assert.Same(parent.transform, go.transform.parent);
            // Parent position (1, 2, 3) plus offsetPos (0, 1, 0) gives (1, 3, 3).
            Assert.Equal(new Vector3(1f, 3f, 3f), go.transform.position);
            Assert.True(go.activeSelf);
            Assert.True(go.GetComponent<ParticleSystem>().isPlaying);

            BatchEffectController batch = new BatchEffectController();
            batch.Add(effect);
            // 0.4 s is under maxDuration 0.5, so the effect stays active.
            batch.Update(0.4f);
            Assert.True(go.activeSelf);
            // The total is now 0.6 s, past 0.5, so the effect ends in this update.
            batch.Update(0.2f);
            Assert.False(go.activeSelf);
            // Once the effect has ended, the controller no longer holds its object.
            Assert.Null(((EntityEffectController)effect).Entity);
            // The ended effect went back to the pool and is handed out next.
            Assert.Same(go, ResourceManagerHolder.Instance.GetGameObject("Art/Fx/Spark"));
        }

        [Fact]
        public void MissileFliesToItsTargetAndHits()
        {
            AvatarAppearance caster = SpawnHero("caster", Vector3.zero);
            AvatarAppearance target = SpawnHero("target", new Vector3(5f, 0f, 0f));
            // The first runtime event in the shot skill's sub-object list is the missile
            // description.
            SubObjectInfoBase missileInfo = (SubObjectInfoBase)ShotSkill().subObjList.GetRuntimeEvent(0);
            RuntimeSubObjInfo spawn = new RuntimeSubObjInfo(missileInfo, new SubObjSpawnTimePos(), 1f);

            SubObjectCtrlBase missile = SubObjectFactory.CreateSubObject(spawn, caster, new List<AvatarAppearance> { target }, Vector3.zero, Vector3.zero);
            Assert.Equal(SubObjectCtrlBase.Status.Launched, missile.GetStatus());
            // The missile body is found under the shared world root, not under the caster.
            Transform body = FindUnder(AvatarAppearance.SkillSystemWorldRootNode, "SubObj_Missile_0");

            // 5 units at speed 10: half a second of flight.
            SubObjectCtrlBase.UpdateResult result;
            // After 0.25 s at speed 10 the missile has covered 2.5 of the 5 units; the range check
            // allows 1 to 4.
            Assert.Null(missile.Update(0.25f, out result));
            Assert.Equal(SubObjectCtrlBase.UpdateResult.Continue, result);
            Assert.InRange(body.position.x, 1f, 4f);

            // At 0.5 s the missile reaches the target, reports Hit and returns exactly that
            // target.
            List<AvatarAppearance> hit = missile.Update(0.25f, out result);
            Assert.Equal(SubObjectCtrlBase.UpdateResult.Hit, result);
            Assert.Same(target, Assert.Single(hit));
            Assert.Equal(target.GetHitPartTransform(FxTarget.Body).position, body.position);

            // After the hit the explosion plays at the target, then the missile dies.
            missile.DoHit(hit);
            // The explosion timeline runs 0.1, then 0.3, then 0.4 s: Continue, Continue, then Die.
            missile.Update(0.1f, out result);
            Assert.Equal(SubObjectCtrlBase.UpdateResult.Continue, result);
            Assert.Equal(new Vector3(5f, 0f, 0f), FindUnder(body, "Art/Fx/Boom").position);
            missile.Update(0.2f, out result);
            Assert.Equal(SubObjectCtrlBase.UpdateResult.Continue, result);
            missile.Update(0.1f, out result);
            Assert.Equal(SubObjectCtrlBase.UpdateResult.Die, result);
        }

        [Fact]
        public void VisualBuffIsAddedAndRemoved()
        {
            AvatarAppearance hero = SpawnHero("hero", Vector3.zero);
            hero.PlayConbinedAnimation("Idle");
            VisualBuffInfo ice = Resources.Load<VisualBuffLib>("Art/BuffLib").buffLib[0];
            ice.Deserialize();

            // The key 7 is the handle RemoveBuff uses later to take this buff off.
            hero.AddBuff(7, ice);
            // The buff root is placed at the target's body hit part.
            Transform buffRoot = FindUnder(hero.transform, "buff_hero_ice");
            Assert.Equal(hero.GetHitPartTransform(FxTarget.Body).position, buffRoot.position);
            // A freezing buff stops the avatar's animation.
            Assert.Equal(0f, hero._avatarAnimation["idle"].speed);
            // The test checks for the buff's spark only after one update.
            hero.UpdateAvatar(0.1f, true);
            Transform spark = FindUnder(buffRoot, "Art/Fx/Spark");
            Assert.True(spark.gameObject.activeSelf);

            // Removal deactivates the spark and restores animation speed to 1 straight away.
            hero.RemoveBuff(7);
            Assert.False(spark.gameObject.activeSelf);
            Assert.Equal(1f, hero._avatarAnimation["idle"].speed);
            // The buff root is only expected to be gone after a frame has passed.
            EngineHost.Frame();
            Assert.Null(FindUnder(hero.transform, "buff_hero_ice"));
        }

        [Fact]
        public void SoundManagerPlaysBgmAndUiSoundByEnum()
        {
            GameObject root = new GameObject("SoundManager");
            SoundManager sound = root.AddComponent<SoundManager>();
            sound.uiSoundLib = new GameUISoundLib();
            UISoundItem click = new UISoundItem();
            click.sound = UISound.Click_Tab;
            click.clip = Resources.Load<AudioClip>("Sound/UI/click");
            sound.uiSoundLib.soundList = new UISoundItem[] { click };
            // The static PlayUISound call below finds the manager through Inst.
            SoundManager.Inst = sound;
            sound.SetBMGLib(Resources.Load<GameBGMLib>("Art/BGMLib"));

            sound.PlayBGM(BGM.UI_Lobby_Day);
            Assert.Equal(BGM.UI_Lobby_Day, sound.CurBGM);
            // The BGM source is looked up by its object name in the scene.
            AudioSource bgm = GameObject.Find("Sound_lobby").GetComponent<AudioSource>();
            Assert.True(bgm.isPlaying);
            Assert.True(bgm.loop);
            // The track fades in over three seconds to the library's volume.
            EngineHost.RunFrames(100);
            // The volume is compared to four decimal places.
            Assert.Equal(0.6f, bgm.volume, 4);

            SoundManager.PlayUISound(UISound.Click_Tab);
            // The one-shot player is found by its object name.
            AudioSource oneShot = GameObject.Find("One shot audio").GetComponent<AudioSource>();
            Assert.Same(click.clip, oneShot.clip);
            Assert.True(oneShot.isPlaying);
        }

        // Driven the way ViewDepthEmulator drives the lobby's stage sounds, one Update a frame.
        [Fact]
        public void SoundObjectPlaysOnceAndReplaysAtItsVolume()
        {
            SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
            SoundObject so = sound.PlaySound(Resources.Load<AudioClip>("Sound/UI/click"), SoundLoopMode.Once, 0.5f, 0.05f);
            // The delay runs out partway through a frame, so the clip ends a little before the
            // lifetime does; the one-shot is not started again.
            bool finished = false;
            // Update returns true once the sound's lifetime is over; each pass advances one frame
            // first.
            while (!finished)
            {
                EngineHost.Frame();
                finished = so.Update(Time.deltaTime);
            }
            Assert.False(so.Sound.isPlaying);

            // A fade-out ends silent and stopped; a replay starts at the volume the sound was made
            // with, and a fade-in returns to it.
            so.Fade(false, 0.5f);
            // 20 frames at 1/30 s make about 0.67 s, past the 0.5 s fade.
            EngineHost.RunFrames(20);
            Assert.Equal(0f, so.Sound.volume);
            Assert.False(so.Sound.isPlaying);
            so.Play();
            // The replayed sound needs one update before its volume is checked.
            EngineHost.Frame();
            so.Update(Time.deltaTime);
            Assert.Equal(0.5f, so.Sound.volume);
            so.Fade(true, 0.5f);
            EngineHost.RunFrames(20);
            Assert.Equal(0.5f, so.Sound.volume);
        }

        [Fact]
        public void SkillFxPoolAddsGetsAndRemoves()
        {
            SkillSystemResourcePool pool = ResourceManagerHolder.Instance;
            GameObject first = pool.GetGameObject("Art/Fx/Spark");
            GameObject second = pool.GetGameObject("Art/Fx/Spark");
            // With the pool empty, each request creates a new copy.
            Assert.NotSame(first, second);
            Assert.True(first.activeSelf);
            Assert.NotNull(first.GetComponent<ParticleSystem>());

            // Returned copies wait in the pool and are handed out again.
            pool.Add("Art/Fx/Spark", first, 1);
            pool.Add("Art/Fx/Spark", second, 1);
            Assert.False(first.activeSelf);
            // The copy added last is handed out first.
            Assert.Same(second, pool.GetGameObject("Art/Fx/Spark"));
            pool.Add("Art/Fx/Spark", second, 1);

            // Removing keeps one copy to clone from.
            Assert.True(pool.RemoveGameObject("Art/Fx/Spark", false, true));
            // A frame passes so that the destroyed copies really go.
            EngineHost.Frame();
            Assert.True(pool.Contains("Art/Fx/Spark"));
            // The copies are compared with ==, because destroyed engine objects compare equal to
            // null.
            Assert.True(first == null && second == null);
            // A second call with true drops the path from the pool entirely.
            Assert.True(pool.RemoveGameObject("Art/Fx/Spark", true));
            Assert.False(pool.Contains("Art/Fx/Spark"));

            AudioClip clip = pool.GetResource("Sound/UI/click") as AudioClip;
            // A plain resource is cached, so the same instance comes back on the second request.
            Assert.Same(clip, pool.GetResource("Sound/UI/click"));
            Assert.True(pool.RemoveResource("Sound/UI/click"));
            Assert.False(pool.Contains("Sound/UI/click"));
        }

        // LessMemory is the strategy that trims a path back to one copy each time one is returned
        // (GameApp asks for it under the name StratigyRemoveOne).
        [Fact]
        public void SkillFxPoolTrimsToOneCopyWithLessMemory()
        {
            // This pool uses the LessMemory strategy instead of the default one the constructor
            // installs.
            SkillSystemResourcePool pool = new SkillSystemResourcePool(new ClientSkillSystemResoucesLoader(), SkillSystemResourcePool.EStratigy.LessMemory);
            GameObject a = pool.GetGameObject("Art/Fx/Spark");
            GameObject b = pool.GetGameObject("Art/Fx/Spark");
            pool.Add("Art/Fx/Spark", a, 1);
            pool.Add("Art/Fx/Spark", b, 1);
            EngineHost.Frame();
            // Both returned copies are destroyed after the frame, yet the path stays known and can
            // still produce a copy.
            Assert.True(a == null && b == null);
            Assert.True(pool.Contains("Art/Fx/Spark"));
            Assert.NotNull(pool.GetGameObject("Art/Fx/Spark"));
        }

        [Fact]
        public void LogWrapperDropsMessagesBelowItsLevel()
        {
            // The error stream and the log level are saved, and the finally block restores both,
            // so a throwing call cannot leave later tests writing into this StringWriter.
            TextWriter oldError = Console.Error;
            StringWriter log = new StringWriter();
            LogWrapper.ELogLevel oldLevel = LogWrapper.LogLevel;
            Console.SetError(log);
            try
            {
                // The level is set from a lowercase name; only warning and above get through.
                LogWrapper.SetLogLevel("warning");
                LogWrapper.LogDebug("debug line");
                LogWrapper.LogInfo("info line");
                LogWrapper.LogWarning("warning line");
                // The extra argument is appended to the message, which gives "error 42".
                LogWrapper.LogError("error", 42);
                LogWrapper.LogCritical("critical line");
            }
            finally
            {
                Console.SetError(oldError);
                LogWrapper.LogLevel = oldLevel;
            }
            string text = log.ToString();
            Assert.DoesNotContain("debug line", text);
            Assert.DoesNotContain("info line", text);
            // Each line is written as the level name, " - ", then the message.
            Assert.Contains("Warning - warning line", text);
            Assert.Contains("Error - error 42", text);
            Assert.Contains("Critical - critical line", text);
        }
    }
}
