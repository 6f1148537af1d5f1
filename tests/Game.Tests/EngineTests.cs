/*
 * Drives engine-side components through EngineHost's frame loop. Each test builds GameObjects,
 * attaches components, advances the clock with RunFrames or Frame, and asserts on what the
 * components did. The constructor resets EngineHost, and xUnit makes a new instance for every
 * test, so no scene objects or coroutines carry over between tests. TaskCounter, CountedTask,
 * AfterCoroutine and Near are small helpers for measuring concurrency, waiting on a coroutine and
 * comparing positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityExtension;
using Xunit;

namespace Game.Tests
{
    public class EngineTests
    {
        /// <summary>
        /// Running counts the tasks between their start and their end, and Max keeps the highest
        /// value reached, which the runner test compares with its concurrency.
        /// </summary>
        class TaskCounter
        {
            public int Running;
            public int Max;
        }

        public EngineTests()
        {
            EngineHost.Reset();
        }

        /// <summary>
        /// The iterator body runs lazily, so Running rises only when the runner first steps the
        /// task, not when AddTask receives it.
        /// </summary>
        static IEnumerator CountedTask(TaskCounter counter, int frames)
        {
            counter.Running++;
            counter.Max = Math.Max(counter.Max, counter.Running);
            for (int i = 0; i < frames; i++)
            {
                yield return null;
            }
            counter.Running--;
        }

        static IEnumerator AfterCoroutine(Coroutine wait, Action then)
        {
            // Yielding a Coroutine suspends until that coroutine has finished, so then runs only
            // after it completes.
            yield return wait;
            then();
        }

        static bool Near(Vector3 a, Vector3 b)
        {
            // The tolerance absorbs float error from the rotation and scale math.
            return Vector3.Distance(a, b) < 1e-4f;
        }

        // CoroutineRunner runs its queued tasks as coroutines, at most Concurrent at a time, over frames.
        [Fact]
        public void CoroutineRunnerFinishesTasksOverFramesWithinItsConcurrency()
        {
            MonoBehaviour worker = new GameObject("worker").AddComponent<Effect_RotateThis>();
            TaskCounter counter = new TaskCounter();
            List<string> reports = new List<string>();
            // Concurrency is 2, and the callback records finished/total each time a task ends.
            CoroutineRunner runner = new CoroutineRunner(worker, (r, finished, total) => reports.Add(finished + "/" + total), 2);
            for (int i = 0; i < 5; i++)
            {
                runner.AddTask(CountedTask(counter, 3));
            }
            bool allDone = false;
            worker.StartCoroutine(AfterCoroutine(runner.Process(), () => allDone = true));

            // Five three-frame tasks run two at a time need more than three frames, so the runner
            // cannot be done yet.
            EngineHost.RunFrames(3);
            Assert.False(allDone);
            EngineHost.RunFrames(20);

            Assert.True(allDone);
            Assert.Equal(new[] { "1/5", "2/5", "3/5", "4/5", "5/5" }, reports.ToArray());
            // A Max of 2 shows the cap was reached but never exceeded, and a Running of 0 shows
            // every task reached its end.
            Assert.Equal(2, counter.Max);
            Assert.Equal(0, counter.Running);
        }

        // DelayAction waits on WaitForSeconds of the frame clock; a destroyed object's coroutine never resumes.
        [Fact]
        public void DelayActionWaitsItsSecondsAndDiesWithItsObject()
        {
            MonoBehaviour mb = new GameObject("delay").AddComponent<Effect_RotateThis>();
            bool ran = false;
            mb.DelayAction(0.5f, () => ran = true);
            // These frame counts bracket 0.5 s: the action must not fire within 14 frames but must
            // have fired by 17.
            EngineHost.RunFrames(14);
            Assert.False(ran);
            EngineHost.RunFrames(3);
            Assert.True(ran);

            GameObject doomed = new GameObject("doomed");
            bool ranDoomed = false;
            doomed.AddComponent<Effect_RotateThis>().DelayAction(0.1f, () => ranDoomed = true);
            // Destroy is deferred, so the object still compares non-null until a frame runs; after
            // that, Unity's overloaded equality reports it as null.
            UnityEngine.Object.Destroy(doomed);
            Assert.True(doomed != null);
            EngineHost.RunFrames(1);
            Assert.True(doomed == null);
            // The 0.1 s delay would have elapsed within these frames, so ranDoomed staying false
            // shows the coroutine died with its object.
            EngineHost.RunFrames(10);
            Assert.False(ranDoomed);
        }

        // AttachObjectAtOrigin parents and snaps a child (world math, layers of inactive children);
        // Effect_RotateThis then spins it in Update by the frame clock.
        [Fact]
        public void AttachedChildFollowsParentAndSpinsEachFrame()
        {
            GameObject parent = new GameObject("parent");
            parent.layer = 5;
            parent.transform.position = new Vector3(1f, 2f, 3f);
            parent.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            parent.transform.localScale = new Vector3(2f, 2f, 2f);
            GameObject child = new GameObject("child");
            child.transform.position = new Vector3(9f, 9f, 9f);
            GameObject grand = new GameObject("grand");
            grand.transform.parent = child.transform;
            grand.transform.localPosition = new Vector3(1f, 0f, 0f);
            // The grandchild is inactive so that the layer assertion covers inactive children.
            grand.SetActive(false);
            child.AddComponent<Effect_RotateThis>();

            GameHelper.AttachObjectAtOrigin(parent.transform, child.transform, true);

            Assert.Same(child.transform, parent.transform.GetChild(0));
            Assert.True(Near(new Vector3(1f, 2f, 3f), child.transform.position));
            // The child takes the parent's origin (1,2,3), rotation and scale. The grandchild's
            // local (1,0,0), turned 90° about y, becomes (0,0,-1), scaled by 2 it becomes
            // (0,0,-2), and plus (1,2,3) it gives (1,2,1).
            Assert.True(Near(new Vector3(1f, 2f, 1f), grand.transform.position));
            Assert.Equal(5, grand.layer);

            // The spin builds up from the frame delta in Update, reaching 45° about x after 15
            // frames.
            EngineHost.RunFrames(15);
            Assert.True(Quaternion.Angle(Quaternion.Euler(45f, 0f, 0f), child.transform.localRotation) < 0.01f);
        }

        // RandomPeriodLoopActive re-activates its effect child each period; the child's SequenceTextureAnimator
        // restarts in OnEnable and steps its frames in Update.
        [Fact]
        public void LoopActiveRestartsTheEffectThroughOnEnable()
        {
            GameObject root = new GameObject("fx");
            GameObject sheet = new GameObject("sheet");
            // The sheet starts inactive so that activating it later runs OnEnable and the
            // animator's restart.
            sheet.SetActive(false);
            sheet.transform.parent = root.transform;
            sheet.AddComponent<MeshRenderer>();
            ArtSharedDll.SequenceTextureAnimator anim = sheet.AddComponent<ArtSharedDll.SequenceTextureAnimator>();
            anim._intervalArray = new float[0];
            anim._texColCount = 2;
            anim._gridCount = 2;
            anim._interval = 0.1f;
            ArtSharedDll.RandomPeriodLoopActive loop = root.AddComponent<ArtSharedDll.RandomPeriodLoopActive>();
            loop._fx = sheet;
            loop._min = 0.5f;
            // Equal min and max fix the loop period at 0.5 s instead of a random one.
            loop._max = 0.5f;

            sheet.SetActive(true);
            Material material = sheet.GetComponent<Renderer>().material;
            // Two columns and a grid count of 2 give one row, so the scale is 1/2 by 1/1.
            Assert.Equal(new Vector2(0.5f, 1f), material.mainTextureScale);
            // Only changes are recorded, so the list holds the sequence of distinct frames rather
            // than one sample per frame.
            List<float> offsets = new List<float>();
            offsets.Add(material.mainTextureOffset.x);
            for (int i = 0; i < 22; i++)
            {
                EngineHost.Frame();
                if (material.mainTextureOffset.x != offsets[offsets.Count - 1])
                {
                    offsets.Add(material.mainTextureOffset.x);
                }
            }

            Assert.Equal(new[] { 0f, 0.5f, 0f, 0.5f }, offsets.ToArray());
        }

        // SmeltFurnaceEffectData runs its sequence as a coroutine started by name with WaitForSeconds
        // steps; StopEffect stops it by the same name.
        [Fact]
        public void FurnaceSequenceStepsOnTheClockAndStopsByName()
        {
            GameObject furnace = new GameObject("furnace");
            // The furnace stays inactive until its effect fields are set, so its enabling runs
            // with them assigned.
            furnace.SetActive(false);
            new GameObject("lid").AddComponent<Animation>().transform.parent = furnace.transform;
            ArtSharedDll.SmeltFurnaceEffectData data = furnace.AddComponent<ArtSharedDll.SmeltFurnaceEffectData>();
            GameObject[] fx = new GameObject[8];
            for (int i = 0; i < fx.Length; i++)
            {
                fx[i] = new GameObject("fx" + i);
                fx[i].transform.parent = furnace.transform;
            }
            data.ronglu_feixing_01 = fx[0];
            data.ronglu_feixing_02 = fx[1];
            data.ronglu_feixing_03 = fx[2];
            data.ronglu_feixing_04 = fx[3];
            data.ronglu_feixing_05 = fx[4];
            data.ronglu_kaiqi_01 = fx[5];
            data.ronglu_kaiqi_02 = fx[6];
            data.ronglu_kaiqi_03 = fx[7];
            furnace.SetActive(true);
            // Activation has hidden fx[2], which was created active.
            Assert.False(fx[2].activeSelf);

            // Only the first of the five flags is set.
            data.PlayEffect(new[] { true, false, false, false, false });
            EngineHost.RunFrames(9);
            Assert.False(fx[2].activeSelf);
            // fx[2] turns on between the 9th and 11th frame, by which time fx[0] is off again.
            EngineHost.RunFrames(2);
            Assert.True(fx[2].activeSelf);
            Assert.False(fx[0].activeSelf);
            EngineHost.RunFrames(16);
            Assert.True(fx[5].activeSelf);

            // After StopEffect, 60 more frames leave fx[5], which was on, and fx[6] both off.
            data.StopEffect();
            EngineHost.RunFrames(60);
            Assert.False(fx[5].activeSelf);
            Assert.False(fx[6].activeSelf);
        }

        // TrailRendererRester, reached by SendMessage, flips the trails' time and restores it by Invoke.
        [Fact]
        public void TrailResterRestoresTrailsThroughInvoke()
        {
            GameObject go = new GameObject("trails");
            TrailRenderer trail = go.AddComponent<TrailRenderer>();
            trail.time = 2f;
            // The assembly-qualified name finds the component in the global namespace of the
            // ArtSharedDll assembly.
            go.AddComponent(Type.GetType("TrailRendererRester, ArtSharedDll"));

            // RequireReceiver makes the send report an error if no component on the object has a
            // Reset method.
            go.SendMessage("Reset", new List<TrailRenderer> { trail }, SendMessageOptions.RequireReceiver);
            Assert.Equal(-2f, trail.time);
            // The negated time holds through the first frame and is restored by the second, when
            // the Invoke fires.
            EngineHost.RunFrames(1);
            Assert.Equal(-2f, trail.time);
            EngineHost.RunFrames(1);
            Assert.Equal(2f, trail.time);
        }
    }
}
