/*
 * Inspector-only data laid out like FactioMainData but with its own building list: a building tag,
 * a press-feedback kind, an object shown on press and a UI target. Enums are saved by number, so
 * inserting or reordering members shifts every saved tag after the change.
 */
using UnityEngine;

namespace ArtSharedDll
{
    public class LobbyMainData : MonoBehaviour
    {
        public Building buildingTag;
        public PressShowType pressShowType;
        public GameObject pressHandlerShowObject;
        public GameObject uiTarget;

        public enum Building
        {
            zongmen,//宗门点进去
            lingxiu,
            huodongfuben,
            shenmishangdian,
            huanjin,
            shijieboss,
            juxiantai,
            lingtaiyanwu,
            tianmoge,
            lianhualu,
            dujie,
            zhanxin,
            shilianta,
            yuanhu,
        }

        public enum PressShowType
        {
            outLight,
            effect,
            animation,

        }
    }
}
