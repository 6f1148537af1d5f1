/*
 * Near and far lightmap for one lightmap slot, serializable so it can appear in inspector lists.
 */
using System;
using UnityEngine;

namespace ArtSharedDll
{
    [Serializable]
    public class LightmapTexturePair
    {
        public Texture2D nearTex;
        public Texture2D farTex;
    }
}
