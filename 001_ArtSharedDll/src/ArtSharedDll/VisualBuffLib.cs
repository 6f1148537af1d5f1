/*
 * ScriptableObject asset that holds a list of VisualBuffInfo entries.
 */
namespace ArtSharedDll
{
    using System.Collections.Generic;
    using UnityEngine;

    public class VisualBuffLib : ScriptableObject
    {
        public List<VisualBuffInfo> buffLib;
    }
}
