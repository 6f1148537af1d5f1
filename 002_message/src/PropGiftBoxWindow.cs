/*
 * Window for the gift box popup: it lays out one PropGiftBoxItem per selectable reward, builds
 * each head item through the delegate the controller assigns, and later disposes those same
 * entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class PropGiftBoxWindow : UIBasePane
{
    public Vector3 littleItemsPos;
    public Vector3 manyItemsPos;
	public UIScrollView scrollView;
    public UIButton confirmBt;
    public UIButton closedBt;
	public UIPrefabPool itemPool;
	public UIGridPlusComp grid;
	public UISelectOneComp selectOneComp;

    List<PropGiftBoxItem> propGiftBoxItems = new List<PropGiftBoxItem>();
    int count;

    public delegate GameSmallHeadItemVO GetGameSmallHeadItemVO(DailyQuestResourceReward reward);

    public GetGameSmallHeadItemVO mGetGameSmallHeadItemVO;

	public void SetData(List<SelectRewardBoxRewardInfo> list,GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
	{ 
        scrollView.ResetPosition();
        count = list.Count;

        // Up to four rewards use littleItemsPos and more use manyItemsPos; for example, 3 rewards
        // pick littleItemsPos and 5 pick manyItemsPos.
        if (count <= 4)
        {
           scrollView.transform.localPosition = littleItemsPos;
        }
        else
        { 
            scrollView.transform.localPosition = manyItemsPos;
        }

        // count is remembered so Destory disposes exactly the entries filled by the last SetData.
        itemPool.SetSpawnCount<PropGiftBoxItem>(count, ref propGiftBoxItems); 	
        PropGiftBoxItem mPropGiftBoxItem;
        for (int i = 0; i < count; i++)
        {
            mPropGiftBoxItem = propGiftBoxItems[i];
            // mGetGameSmallHeadItemVO must already be set, as it is called for every reward here.
            mPropGiftBoxItem.SetData(list[i], mGetGameSmallHeadItemVO(list[i].mReward), onSmallHeadItemClickHandler);
        }
        // Asks the grid to lay out again after the entries change.
        grid.repositionNow = true;
	}

	public void Destory(GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
	{
        PropGiftBoxItem mPropGiftBoxItem;
        for (int i = 0; i < count ;i++)
        {
            mPropGiftBoxItem = propGiftBoxItems[i]; 
			mPropGiftBoxItem.Dispose(onSmallHeadItemClickHandler);
		}
	}
}
