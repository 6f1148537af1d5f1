/*
 * Serializable wrapper that stores an array of UI sound items as one field.
 */
using System;
using UnityEngine;

namespace ArtSharedDll
{
    [Serializable]
    public class GameUISoundLib
    {
        public UISoundItem[] soundList;
    }
}
