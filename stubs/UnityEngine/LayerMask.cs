// Stands in for the Unity engine: LayerMask, layer names and bit masks.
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

        private int mMask;

        public int value
        {
            get { return mMask; }
            set { mMask = value; }
        }

        public static implicit operator int(LayerMask mask)
        {
            return mask.mMask;
        }

        public static implicit operator LayerMask(int intVal)
        {
            LayerMask mask = new LayerMask();
            mask.mMask = intVal;
            return mask;
        }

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

        public static string LayerToName(int layer)
        {
            lock (mNames)
            {
                return layer >= 0 && layer < mNames.Count ? mNames[layer] : "";
            }
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string name in layerNames)
            {
                int layer = NameToLayer(name);
                if (layer >= 0)
                {
                    mask |= 1 << layer;
                }
            }
            return mask;
        }
    }
}
