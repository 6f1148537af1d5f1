/*
 * Asset holding the list of music entries; the list starts empty rather than null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ArtSharedDll
{
    public class GameBGMLib : ScriptableObject
    {
        public List<GameBGM> bgmList = new List<GameBGM>();
    }
}
