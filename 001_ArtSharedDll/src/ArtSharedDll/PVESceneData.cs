/*
 * Unity component that tags a scene object with one of forty station identifiers and holds two
 * GameObject references assigned in the inspector. The code here only stores these values.
 */
using UnityEngine;
namespace ArtSharedDll
{
    public class PVESceneData : MonoBehaviour
    {
        /// <summary>
        /// Values run from 0 to 39 in declaration order, so station numbers match their underlying
        /// integers.
        /// </summary>
        public enum Building
        {
            station0,
            station1,
            station2,
            station3,
            station4,
            station5,
            station6,
            station7,
            station8,
            station9,
            station10,
            station11,
            station12,
            station13,
            station14,
            station15,
            station16,
            station17,
            station18,
            station19,
            station20,
            station21,
            station22,
            station23,
            station24,
            station25,
            station26,
            station27,
            station28,
            station29,
            station30,
            station31,
            station32,
            station33,
            station34,
            station35,
            station36,
            station37,
            station38,
            station39,
        }
        public Building buildingTag;
        public GameObject pressHandlerShowObject;
        public GameObject uiTarget;
    }
}
