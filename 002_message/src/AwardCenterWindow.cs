/*
 * Award centre panel. SetData shows the reward count, passes its take, icon-click and
 * reward-conversion handlers and the vertical scroll view to the container, and then fills it. The
 * handlers must therefore be assigned before SetData is called, and an empty list shows the
 * no-award label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AwardCenterWindow : UIBasePane
{
	public UIButton closeBtn;
	public AwardCenterContainer awardCenterContiner;
    public UILabel awardsCount;
    public GameObject noAwardLableObj;
    public UIScrollView vertScrollView;
    public AwardCenterItem.AwardCenterTakeBtnHandler mAwardCenterTakeBtnClickHandler;
    public GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler;
    public DynamicAwardItem.OnGetRewardsVoListHandler onGetRewardsVoListHandler;
    public void SetData(List<RewardCenterInfo> mInfos)
    {
        awardsCount.text = mInfos.Count.ToString();
        awardCenterContiner.mAwardCenterTakeBtnClickHandler = mAwardCenterTakeBtnClickHandler;
        awardCenterContiner.onSmallHeadItemClickHandler = onSmallHeadItemClickHandler;
        awardCenterContiner.onGetRewardsVoListHandler = onGetRewardsVoListHandler;
        awardCenterContiner.vertScrollView = vertScrollView;
        // The list is copied into an ArrayList, the form that the container's SetGameItemData
        // takes.
        awardCenterContiner.SetGameItemData(new ArrayList( mInfos));
        NGUITools.SetActive(noAwardLableObj, mInfos.Count == 0);
    }

    /// <summary>
    /// Detaches only the take and icon-click handlers from the container; the reward-conversion
    /// handler is left in place.
    /// </summary>
    public void Dispose(AwardCenterItem.AwardCenterTakeBtnHandler mAwardCenterTakeBtnClickHandler,GameSmallHeadItem.OnGameSmallHeadItemClick mOnSmallHeadItemClickHandler)
    {
       awardCenterContiner.mAwardCenterTakeBtnClickHandler -= mAwardCenterTakeBtnClickHandler;
       awardCenterContiner.onSmallHeadItemClickHandler -= mOnSmallHeadItemClickHandler;
    }
}
