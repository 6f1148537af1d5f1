/*
 * Serializable pair of an AudioClip and a UISound value, defaulting to Click_Btn1.
 */
namespace ArtSharedDll
{
    using UnityEngine;

    [System.Serializable]
    public class UISoundItem
    {
        public AudioClip clip;
        public UISound sound = UISound.Click_Btn1;
    }
}
