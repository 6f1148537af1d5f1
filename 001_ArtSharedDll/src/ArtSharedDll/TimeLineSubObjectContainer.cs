/*
 * Container for two kinds of sub-object events, arise and missile. Deserialize first deserializes
 * each item, then adds it to the runtime list. The list is then ordered by each item's sortId, not
 * by trigger time. Resource export is left to each item's own ExportEffectResources.
 */
namespace ArtSharedDll
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class TimeLineSubObjectContainer : TimeLineEventContainerBase
    {
        [UnityEngine.SerializeField]
        List<AriseSubObjectInfo> ariseSOList = new List<AriseSubObjectInfo>();
        [UnityEngine.SerializeField]
        List<MissileSubObjectInfo> missileSOList = new List<MissileSubObjectInfo>();

        public override void Deserialize()
        {
            // Clearing first means repeated calls rebuild the list instead of appending to it.
            mEventList.Clear();
            for (int i = 0; i < ariseSOList.Count; ++i)
            {
                ariseSOList[i].Deserialize();
                mEventList.Add(ariseSOList[i]);
            }
            for (int i = 0; i < missileSOList.Count; ++i)
            {
                missileSOList[i].Deserialize();
                mEventList.Add(missileSOList[i]);
            }
            SortById();
        }

        /// <summary>
        /// Every event must be a SubObjectInfoBase, because the unchecked cast yields null for
        /// anything else. Equal sortIds compare as 0, and their order is not kept.
        /// </summary>
        void SortById()
        {
            mEventList.Sort((left, right) => {
                int l = TypeCaster.TypeCastWithoutCheck<SubObjectInfoBase>(left).sortId;
                int r = TypeCaster.TypeCastWithoutCheck<SubObjectInfoBase>(right).sortId;
                if (l < r) return -1;
                else if (l > r) return 1;
                else return 0;
            });
        }

        public override void ExportEffectResources(ref HashSet<string> instRes, HashSet<string> shareRes)
        {
            for (int i = 0; i < ariseSOList.Count; ++i) ariseSOList[i].ExportEffectResources(ref instRes, shareRes);
            for (int i = 0; i < missileSOList.Count; ++i) missileSOList[i].ExportEffectResources(ref instRes, shareRes);
        }

    }
}
