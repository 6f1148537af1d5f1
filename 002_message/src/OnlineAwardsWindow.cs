/*
 * Shows an online reward with a pooled head icon per reward item. It chooses a locked or unlocked
 * layout by comparing the reward's claim time with now. The locked layout shows a countdown and
 * the take-on button; when the countdown ends it re-evaluates the state, switching to the
 * confirm-button layout once the time has passed. More than four items puts the scroll view at
 * manySVPos with dragging enabled; four or fewer use littleSVPos with scrolling disabled.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class OnlineAwardsWindow : UIBasePane
{
    public UIScrollView scrollView;
    public UIPrefabPool cardHeadPool;
    public UIGridPlusComp cardHeadGrid;
    public UIButton takeOnBtn;
    public UIButton confirmBtn;
    public UIButton closeBtn;
    public UITimeCountDownLabel countdownLabel;
    public UILabel titleDescLabel;
    public Vector3 lockPos;
    public Vector3 unlockPos;

    public Vector3 littleSVPos;
    public Vector3 manySVPos;

    List<GameSmallHeadItem> headItems = new List<GameSmallHeadItem>();

    OnLineReward mOnLineReward;
    public void SetData(List<GameSmallHeadItemVO> smllHeadList, OnLineReward onLineReward, GameSmallHeadItem.OnGameSmallHeadItemClick mOnGameSmallHeadItemClickHandler)
    {
        mOnLineReward = onLineReward;

        // The state depends on mOnLineReward, so it must be stored before SetState runs.
        SetState();

        cardHeadPool.SetSpawnCount(smllHeadList.Count, ref headItems);

        for (int i = 0; i < smllHeadList.Count; i++)
        {
            var its = smllHeadList[i];

            // Pooled items are reused, so the drag component is added only when missing. It is
            // then pointed at this scroll view.
            NGUITools.AddMissingComponent<UIDragScrollView>(headItems[i].gameObject).scrollView = scrollView;
            headItems[i].SetData(its, mOnGameSmallHeadItemClickHandler, true);
        }

        cardHeadGrid.repositionNow = true;


        scrollView.transform.localPosition = smllHeadList.Count > 4 ? manySVPos : littleSVPos;

        scrollView.GetComponent<UIScrollView>().enabled = smllHeadList.Count > 4;
    }

    private OnlineAwardsState Status
    {
        get
        {
            // Locked while the claim time is strictly later than now; an equal time already counts
            // as unlocked.
            return mOnLineReward.mCanReciveTime - TimeUtil.GetNowUnixTicks() > 0 ? OnlineAwardsState.ONRS_Locked : OnlineAwardsState.ONRS_UnLock;
        }
    }

    void SetState()
    {
        switch (Status)
        {
            case OnlineAwardsState.ONRS_Locked :
                NGUITools.SetActive(countdownLabel.gameObject, true);
                NGUITools.SetActive(confirmBtn.gameObject, false);
                NGUITools.SetActive(takeOnBtn.gameObject, true);
                titleDescLabel.text = LanguageMgr.languageData.onlineReward_desc1;
                titleDescLabel.transform.localPosition = lockPos;
                // Clamped so a time that has just passed never yields a negative countdown.
                countdownLabel.SetValue(Mathf.Max(0, mOnLineReward.mCanReciveTime - TimeUtil.GetNowUnixTicks()));
                countdownLabel.onCountFinishHandler = () =>
                     {
                         // The handler clears itself before re-running SetState, which sets a new
                         // one if the reward is still locked.
                         countdownLabel.onCountFinishHandler = null;
                         SetState();
                     };
                break;
            case OnlineAwardsState.ONRS_UnLock :
                NGUITools.SetActive(countdownLabel.gameObject, false);
                NGUITools.SetActive(confirmBtn.gameObject, true);
                NGUITools.SetActive(takeOnBtn.gameObject, false);
                titleDescLabel.text = LanguageMgr.languageData.onlineReward_desc2;
                titleDescLabel.transform.localPosition = unlockPos;
                break;
            default :
                break;
        }

    }

    UITweenValue mTweenValue;
    void StartDrag()
    {
        mTweenValue = UITweenValue.Begin(base.gameObject, 1.5f, 0, 1f, OnUpdateScrollView);
    }


    void OnUpdateScrollView(float value)
    {
        // Sets the vertical scroll position to value, with 0 horizontally, without updating
        // scrollbars.
        scrollView.SetDragAmount(0, value, false);
    }

    enum OnlineAwardsState
    {
        ONRS_Locked,
        ONRS_UnLock,      
    }
}
