using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list of rewards under a title, with a close button and an optional tip line whose icons come
/// from the given atlas.
/// </summary>
public class DropRewardWindow : UIBasePane
{
    public UIButton mCloseBtn;
    public UILabel titleLabel;
    public UIGridPlusComp itemGrid;
    public UIPrefabPool itemPool;
    public GameObject tipContainer;
    public UILabel tipLabel;
    public UISprite tipSprite;
    public GameObject btnEffect;

    public GameSmallHeadItem.OnGameSmallHeadItemClick onGameSmallHeadItemClickHandler;

    private List<GameSmallHeadItem> mItems = new List<GameSmallHeadItem>();

    public void SetData(string title, List<GameSmallHeadItemVO> rewardList, bool isShowName, bool showCloseBtn)
    {
        titleLabel.text = title;
        NGUITools.SetActive(tipContainer, false);
        NGUITools.SetActive(mCloseBtn.gameObject, showCloseBtn);
        int count = rewardList != null ? rewardList.Count : 0;
        itemPool.SetSpawnCount<GameSmallHeadItem>(count, ref mItems);
        for (int i = 0; i < count; i++)
        {
            mItems[i].SetData(rewardList[i], onGameSmallHeadItemClickHandler, isShowName);
        }
        itemGrid.repositionNow = true;
    }

    public void SetTipLabelAtlas(string tip, UIAtlas atlas)
    {
        NGUITools.SetActive(tipContainer, true);
        tipLabel.text = tip;
        tipSprite.atlas = atlas;
    }

    public void ShowBtnEffect(bool show)
    {
        NGUITools.SetActive(btnEffect, show);
    }

    /// <summary>
    /// Lets go of the item click handlers when the view closes.
    /// </summary>
    public void Destory()
    {
        for (int i = 0; i < mItems.Count; i++)
        {
            mItems[i].Dispose(onGameSmallHeadItemClickHandler);
        }
        onGameSmallHeadItemClickHandler = null;
    }
}
