/*
 * Shows one reward row of the award centre: the reward type, the time the reward was given and a
 * row of reward icons. Its button reports the row's reward id through the handler passed to
 * SetData. Icons come from awardsPool, which resizes smallHeadList to match the reward count.
 */
using System.Collections.Generic;
using ArtSharedDll;
using UnityEngine;

public class AwardCenterItem : MonoBehaviour
{
    public UIButton applyBtn; 
    public UILabel awardTypeNameLable;
	public UIPrefabPool awardsPool;
	public UIGridPlusComp awardsGrid;
	public UIRichText timeLable;
    long rewardID;

    public UIScrollView horiScollView;

    public long RewardID
    {
        get { return rewardID; }
        set { rewardID = value; }
    }

    AwardCenterTakeBtnHandler awardCenterTakeBtnClickHandler;

    public delegate void AwardCenterTakeBtnHandler(long reward_id);
    /// <summary>
    /// Local position given to each icon's count label.
    /// </summary>
    public UnityEngine.Vector3 numLabelPosition = new Vector3(38, -27, 0);
    public float scaleSelf =0.6f;
    List<GameSmallHeadItem> smallHeadList = new List<GameSmallHeadItem>();

    public void SetData(string mTimeStr, string mAwardTypeName, List<GameSmallHeadItemVO> mRewardInfos, long mReward_id, AwardCenterTakeBtnHandler mAwardCenterTakeBtnClickHandler, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, UIScrollView vertScrollView)
    {
        RewardID = mReward_id;
        awardTypeNameLable.text = mAwardTypeName;
        timeLable.text = LanguageMgr.languageData.op_giveAwardTimeLabel  + mTimeStr  ;
        // With null rewards, the icons from the previous SetData stay as they were; only the
        // labels and the button are updated.
        if (mRewardInfos != null)
        {
            int count = mRewardInfos.Count;

            awardsPool.SetSpawnCount(count, ref smallHeadList);
            for (int i = 0; i < count; ++i)
            {
                GameSmallHeadItem smallHeadItem = smallHeadList[i];
                // Each icon gets the bidirectional drag component only once, linking it to the
                // horizontal strip and the vertical list so that dragging an icon can scroll
                // either one.
                if (null == smallHeadItem.GetComponent<UIBidirectionalDragScrollView>())
                {
                    UIBidirectionalDragScrollView scrollView = smallHeadItem.gameObject.AddComponent<UIBidirectionalDragScrollView>();
                    scrollView.horizontalScrollView = horiScollView;
                    scrollView.verticalScrollView = vertScrollView;
                }
                // The count label is scaled by the inverse of scaleSelf; the default 0.6 gives
                // about 1.67.
                smallHeadItem.numLabel.transform.localScale = new Vector3(1 / scaleSelf, 1 / scaleSelf, 1);
                smallHeadItem.numLabel.transform.localPosition = numLabelPosition;
                smallHeadItem.SetData(mRewardInfos[i], onSmallHeadItemClickHandler, false);
                NGUITools.SetActive(smallHeadItem.nameLabel.gameObject, false);
            }
            awardsGrid.repositionNow = true;

        }
        awardCenterTakeBtnClickHandler = mAwardCenterTakeBtnClickHandler;
        // Set replaces earlier click delegates, so a reused row sends only its latest RewardID.
        EventDelegate.Set(applyBtn.onClick, SendTakeAwardHandler);
    }

    void SendTakeAwardHandler()
    {
        if (awardCenterTakeBtnClickHandler != null)
        {
            awardCenterTakeBtnClickHandler(RewardID);
        }
    }
}
