/*
 * Lays out exactly COUNT buff slots from a prefab pool. It fills them in order from the buff list
 * and shows the rest as empty; buffs beyond COUNT are not shown.
 */
using System.Collections.Generic;

public class ServerBuffWindow : UIBasePane
{
    public UIButton closeBtn;
    public UIPrefabPool itemPool;
    public UIGridPlusComp container;
    const int COUNT = 2;
    List<ServerBuff> mBuffs;
    List<ServerBuffItem> serverBuffItems = new List<ServerBuffItem>();

    public void SetData(List<ServerBuff> buffs, ServerBuffItem.OnClickItemBtnHander onClickItemBtnHander)
    {
        mBuffs = buffs;
        // The loop below indexes serverBuffItems up to COUNT - 1, so it needs this call to leave
        // at least COUNT items.
        itemPool.SetSpawnCount<ServerBuffItem>(COUNT, ref serverBuffItems);
        container.repositionNow = true;
        int count = mBuffs.Count;
        ServerBuffItem item;
        bool isNoOpen = true;
        for (int i = 0; i < COUNT; i++)
        {
            item = serverBuffItems[i];
            item.resetGridItemBg = setBgSprite;
            if (i < count)
            {
                item.onClickItemBtnHander = onClickItemBtnHander;
                item.SetData(mBuffs[i]);
                if (mBuffs[i].mOpen)
                {
                    isNoOpen = false;
                }
            }
            else
            {
                item.SetEmpty();
            }
        }
        // True only when no shown buff is open. For example, one closed buff plus an empty slot
        // gives true.
        setBgSprite(isNoOpen);
    }

    void setBgSprite(bool normalState) 
    {
    }

    public void Dispose(ServerBuffItem.OnClickItemBtnHander onClickItemBtnHander)
    {
        for (int i = 0; i < serverBuffItems.Count; i++)
        {
            serverBuffItems[i].onClickItemBtnHander -= onClickItemBtnHander;
            serverBuffItems[i].Dispose();
        }
    }
}
