// Stands in for the Unity engine: LightmapData and LightmapSettings, the scene's lightmap slots.
namespace UnityEngine
{
    public sealed class LightmapData
    {
        public Texture2D lightmapFar { get; set; }
        public Texture2D lightmapNear { get; set; }
    }

    public sealed class LightmapSettings : Object
    {
        private static LightmapData[] mLightmaps = new LightmapData[0];

        public static LightmapData[] lightmaps
        {
            get { return mLightmaps; }
            set { mLightmaps = value ?? new LightmapData[0]; }
        }

        public static LightmapsMode lightmapsMode { get; set; }
    }
}
