// Stands in for the Unity engine: LayerMask, layer names and their numbers.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        // The project's layer table is not in the sources, so user layers are numbered from 8 in the
        // order their names are first asked for.
        private static readonly List<string> mNames = new List<string>
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", ""
        };

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName))
            {
                return -1;
            }
            lock (mNames)
            {
                int index = mNames.IndexOf(layerName);
                if (index >= 0)
                {
                    return index;
                }
                if (mNames.Count >= 32)
                {
                    return -1;
                }
                mNames.Add(layerName);
                return mNames.Count - 1;
            }
        }
    }
}
