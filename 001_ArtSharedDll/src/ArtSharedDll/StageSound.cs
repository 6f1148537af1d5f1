/*
 * Serializable sound region: a SoundPlayData to play and the left and right boundary values its
 * inspector labels name.
 */
using System;
using UnityExtension;

namespace ArtSharedDll
{
    [Serializable]
    public class StageSound
    {
        [LabelName("左边界")]
        public float left;
        [LabelName("右边界")]
        public float right;
        [LabelName("音效播放数据")]
        public SoundPlayData playData = new SoundPlayData();
    }
}
