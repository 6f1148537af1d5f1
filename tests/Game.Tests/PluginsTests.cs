/*
 * Tests that PositionCtrl moves its transform on the frame loop and reports completion once.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PluginsTests
    {
        public PluginsTests()
        {
            EngineHost.Reset();
        }

        // PositionCtrl runs its move on the GoKitLite tween that the frame loop advances, then calls completionAction.
        [Fact]
        public void PositionCtrlTweensTransformToTargetAndCompletes()
        {
            GameObject go = new GameObject("mover");
            PositionCtrl ctrl = go.AddComponent<PositionCtrl>();
            ctrl.from = Vector3.zero;
            ctrl.to = new Vector3(10f, 4f, 0f);
            ctrl.duration = 1f;
            ctrl.method = GokitCtrlBase.Method.Linear;
            ctrl.Play();
            int completed = 0;
            // The completion callback is attached after Play, but before any frame runs, and it is
            // still called.
            ctrl.completionAction = () => completed++;
            // With a 0.1 step, five frames cover half of the one-second move. A linear move would
            // be near x = 5 here, and the test only checks that x is between 1 and 9.
            EngineHost.FrameDelta = 0.1f;

            EngineHost.RunFrames(5);
            Assert.InRange(go.transform.localPosition.x, 1f, 9f);
            Assert.True(ctrl.isPlaying);
            Assert.Equal(0, completed);

            // Six more frames make 1.1 seconds in all, past the duration, so the transform lands
            // exactly on the target and completion fires once.
            EngineHost.RunFrames(6);
            Assert.Equal(new Vector3(10f, 4f, 0f), go.transform.localPosition);
            Assert.False(ctrl.isPlaying);
            Assert.Equal(1, completed);
        }
    }
}
