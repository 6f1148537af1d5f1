/*
 * ScriptableObject asset that wraps a single VisualBuffInfo.
 */
namespace ArtSharedDll
{
    using UnityEngine;

    public class VisualBuffItem : ScriptableObject
    {
        public VisualBuffInfo buffInfo;
    }
}
