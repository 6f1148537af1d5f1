/*
 * Tests for the NGUI replacement, driven through the project's own components: each test builds a
 * small object tree in code, sends clicks through UICamera.Notify, and advances time with
 * EngineHost.RunFrames. EngineHost is reset in the constructor, and xUnit builds a new instance
 * for each test, so no frame or object state carries over between tests.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The NGUI replacement, driven through the project's own components.
    public class NguiTests
    {
        public NguiTests()
        {
            EngineHost.Reset();
        }

        /// <summary>
        /// Creates a GameObject under the parent's transform and returns the component of type T
        /// added to it, so fields can be wired to children with their own names.
        /// </summary>
        static T Child<T>(GameObject parent, string name) where T : Component
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent.transform;
            return go.AddComponent<T>();
        }

        static void Click(Component target)
        {
            // Sends the same "OnClick" message a host click would send, with no argument, to the
            // component's GameObject rather than to the component itself.
            UICamera.Notify(target.gameObject, "OnClick", null);
        }

        // A click the host delivers reaches the handler AddAndSubItem bound with EventDelegate.Set;
        // a button it turned off takes no click.
        [Fact]
        public void ClickReachesStepperHandlersAndDisabledButtonIgnoresIt()
        {
            GameObject root = new GameObject("stepper");
            AddAndSubItem stepper = root.AddComponent<AddAndSubItem>();
            stepper.addButton = Child<UIButton>(root, "add");
            stepper.subButton = Child<UIButton>(root, "sub");
            stepper.maxButton = Child<UIButton>(root, "max");
            stepper.numLabel = Child<UILabel>(root, "num");
            List<int> changes = new List<int>();
            stepper.onChangeHandler = v => changes.Add(v);

            stepper.SetData(3, 0, 1);
            // The expected list below holds four values: the 1 comes before these clicks, so
            // SetData itself already reports a change. These two clicks then give 2 and 3.
            Click(stepper.addButton);
            Click(stepper.addButton);

            Assert.Equal(3, stepper.value);
            Assert.Equal("3", stepper.numLabel.text);
            Assert.False(stepper.addButton.isEnabled);
            Assert.Equal(UIButtonColor.State.Disabled, stepper.addButton.state);

            // The add button is disabled at 3, so this click changes nothing. The sub click then
            // drops the value to 2, which re-enables add.
            Click(stepper.addButton);
            Click(stepper.subButton);

            Assert.Equal(2, stepper.value);
            Assert.Equal(new List<int> { 1, 2, 3, 2 }, changes);
            Assert.True(stepper.addButton.isEnabled);
        }

        // SliderControl (a UITweener) moves its slider to the target over its duration, then runs onFinished.
        [Fact]
        public void SliderTweenAdvancesWithTimeAndFinishes()
        {
            GameObject go = new GameObject("bar");
            UISlider slider = go.AddComponent<UISlider>();
            slider.value = 0.2f;
            int sliderChanges = 0;
            EventDelegate.Set(slider.onChange, () => sliderChanges++);

            SliderControl tween = SliderControl.Begin(go, 0.5f, 0.8f);
            int finished = 0;
            EventDelegate.Set(tween.onFinished, () => finished++);

            // Eight frames put the slider strictly between start and target. The tween has not
            // finished yet, so onFinished has not run.
            EngineHost.RunFrames(8);
            Assert.InRange(slider.value, 0.25f, 0.75f);
            Assert.Equal(0, finished);

            EngineHost.RunFrames(20);
            // After 28 frames in all, the value matches the target to four decimal places.
            // onFinished has run exactly once, and the tween has turned itself off.
            Assert.Equal(0.8f, slider.value, 4);
            Assert.Equal(1, finished);
            Assert.False(tween.enabled);
            Assert.True(sliderChanges > 5);
        }

        // DeskMessageItem folds and unfolds through a UIEventListener click and a TweenPosition
        // played forward or back; a click while the tween runs is ignored.
        [Fact]
        public void ListenerClickPlaysTweenForwardAndBack()
        {
            GameObject root = new GameObject("desk");
            DeskMessageItem item = root.AddComponent<DeskMessageItem>();
            item.handlerCol = Child<BoxCollider>(root, "hit");
            item.tweenPos = Child<TweenPosition>(root, "panel");
            item.tweenPos.enabled = false;
            item.tweenPos.to = new Vector3(100f, 0f, 0f);
            item.tweenPos.duration = 0.5f;
            Transform panel = item.tweenPos.transform;
            // One frame passes before the first click.
            EngineHost.RunFrames(1);

            Click(item.handlerCol);
            EngineHost.RunFrames(5);
            // The tween started by the first click is still running after five frames, so this
            // click is ignored. The panel goes on to the target instead of turning back.
            Click(item.handlerCol);
            EngineHost.RunFrames(20);
            Assert.Equal(new Vector3(100f, 0f, 0f), panel.localPosition);
            Assert.False(item.tweenPos.enabled);

            // The tween is idle again, so this click plays it backwards to the zero start.
            Click(item.handlerCol);
            EngineHost.RunFrames(25);
            Assert.Equal(Vector3.zero, panel.localPosition);
        }
    }
}
