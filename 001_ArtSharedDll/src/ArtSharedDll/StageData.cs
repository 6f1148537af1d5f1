/*
 * Serializable stage layout values: a height, plus a width and a point list for the right-side
 * connection.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ArtSharedDll
{
    [System.Serializable]
    public class StageData
    {
        public float height;

        public float rightSideConnWidth;
        public List<Vector2> rightSideConnList;
    }
}
