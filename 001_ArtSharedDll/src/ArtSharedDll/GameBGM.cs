/*
 * One serializable music entry: the BGM id, its resource path and a volume from 0 to 1, 0.3 by
 * default.
 */
using UnityEngine;
using UnityExtension;

namespace ArtSharedDll
{
    [System.Serializable]
    public class GameBGM
    {
        public BGM bgm;

        public string path;

        [MinMaxRange(0, 1, "BGM音量")]
        public float vol = 0.3f;
    }
}
