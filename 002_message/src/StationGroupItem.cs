/*
 * Shows one PVE section on a scroll page. The title comes from the first PveSection in the item
 * array, and the close button calls onCloseHandler. Items are spawned from the pool, one per NPC,
 * and each is placed at the matching entry of posVec. An empty array leaves the page unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StationGroupItem : UIDynamicScrollItem
{
    public UIPrefabPool pveNpcItemPool;

    public List<Vector3> posVec;

    public UILabel npcTitle;

    public UIButton closeButton;

    private List<PVENpcItem> pveNpcItems = new List<PVENpcItem>();

    public UIGestureDirection.ShowDirection onShowDirectionHandler;

    public StationGroupItem.OnCloseHandler onCloseHandler;

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        bool flag = itemArr.Count == 0;
        if (!flag)
        {
            PveSection pveSection = itemArr[0] as PveSection;
            this.npcTitle.text = pveSection.mName;
            // EventDelegate.Set replaces the earlier listener, so reused pages do not collect
            // duplicate close callbacks. The handler is read at click time.
            EventDelegate.Set(this.closeButton.onClick, delegate
            {
                bool flag2 = this.onCloseHandler != null;
                if (flag2)
                {
                    this.onCloseHandler();
                }
            });
            List<PveNpc> mNpcs = pveSection.mNpcs;
            int count = mNpcs.Count;
            this.pveNpcItemPool.SetSpawnCount<PVENpcItem>(count, ref this.pveNpcItems);
            int newestOpenIndex = this.GetNewestOpenPveNpc(mNpcs);
            for (int i = 0; i < count; i++)
            {
                PVENpcItem pveNpcItem = this.pveNpcItems[i];
                UIGestureDirection uigestureDirection = pveNpcItem.GetComponent<UIGestureDirection>();
                bool flag3 = null == uigestureDirection;
                if (flag3)
                {
                    // The gesture component is added to a pooled item only once. Its direction
                    // handler is assigned only at that moment, so later calls keep the first
                    // handler.
                    uigestureDirection = pveNpcItem.gameObject.AddComponent<UIGestureDirection>();
                    uigestureDirection.showDirectionHandler = this.onShowDirectionHandler;
                }
                pveNpcItem.SetData(mNpcs[i], mNpcs[i].mLocked);
                // posVec must have at least as many entries as the section has NPCs, or indexing
                // throws.
                pveNpcItem.transform.localPosition = this.posVec[i];
            }
        }
    }

    /// <summary>
    /// Returns the index of the last unlocked NPC, or -1 if all are locked. Example: [open, open,
    /// locked] gives 1.
    /// </summary>
    private int GetNewestOpenPveNpc(List<PveNpc> pveNpcList)
    {
        int result = -1;
        int count = pveNpcList.Count;
        for (int i = 0; i < count; i++)
        {
            bool mLocked = pveNpcList[i].mLocked;
            if (!mLocked)
            {
                result = i;
            }
        }
        return result;
    }

    public delegate void OnCloseHandler();
}
