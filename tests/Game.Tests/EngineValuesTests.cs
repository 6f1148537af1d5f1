using ArtSharedDll;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EngineValuesTests
    {
        public EngineValuesTests()
        {
            EngineHost.Reset();
        }

        // The shake plays a one-second clip on the main camera's Animation; a pause holds it, and it
        // ends once its time has run out on the frame clock.
        [Fact]
        public void ShakeEffectEndsWhenItsClipHasPlayedOnTheFrameClock()
        {
            GameObject cameraObject = new GameObject("Main Camera");
            cameraObject.tag = "MainCamera";
            cameraObject.AddComponent<Camera>();
            cameraObject.AddComponent<Animation>();
            ShakeEffectInfo info = new ShakeEffectInfo();
            info.animationRes = new AnimationClip();
            info.animationRes.name = "shake";
            ShakeEffectController shake = new ShakeEffectController(info);
            int framesPerSecond = Mathf.RoundToInt(1f / EngineHost.FrameDelta);

            shake.Play();
            EngineHost.RunFrames(framesPerSecond / 2);
            Assert.False(shake.Update(0f));
            shake.Pause();
            EngineHost.RunFrames(framesPerSecond);
            Assert.False(shake.Update(0f));
            shake.Resume();
            EngineHost.RunFrames(framesPerSecond * 2 / 5);
            Assert.False(shake.Update(0f));
            EngineHost.RunFrames(framesPerSecond / 5);
            Assert.True(shake.Update(0f));
        }
    }
}
