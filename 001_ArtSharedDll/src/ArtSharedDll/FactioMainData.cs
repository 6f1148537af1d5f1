/*
 * Inspector-only data tagging an object with a building, a press-feedback kind, an object shown on
 * press and a UI target. Enums are saved by number, so reordering members changes saved tags.
 */
using UnityEngine;

namespace ArtSharedDll
{
    public class FactioMainData : MonoBehaviour
    {
        public Building buildingTag;
        public PressShowType pressShowType;
        public GameObject pressHandlerShowObject;
        public GameObject uiTarget;

        public enum Building
        {
            zongmenDaDian,
            zongmenMiJing,
            zongmenCangBaoGe,
            zongmenYaoWu,
            zongmenShengDi,
        }

        public enum PressShowType
        {
            outLight,
            effect,
            animation,

        }
    }
}
