/*
 * Shows pending faction applications in a dynamic scroll list. FactionWaitPassPanel.SetData fills
 * the header labels and copies the applications into an ArrayList. It then gives the agree/refuse
 * and head-click handlers to the container, which copies them onto each recycled item before the
 * base class places that item. Each item reports agree or refuse with the applicant's user id, and
 * reports a head click with the whole application record.
 */
using UnityEngine;
using System.Collections;

public class FactionWaitPassMemberContainer : UIDynamicScorllComp
{
    public FactionWaitPassMemberItem.OnClickConfirmButtonHandler onClickConfirmButtonHandler;
    public FactionWaitPassMemberItem.OnClickItemHeadHandler onClickItemHeadHandler;

    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        // Handlers are copied onto the item on every index assignment, so a recycled item carries
        // the container's current handlers rather than stale ones.
        DynamicFactionWaitPassMemberItem dynamicItem = item as DynamicFactionWaitPassMemberItem;
        dynamicItem.onClickConfirmButtonHandler = onClickConfirmButtonHandler;
        dynamicItem.onClickItemHeadHandler = onClickItemHeadHandler;

        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }
}

public class FactionWaitPassMemberItem : MonoBehaviour
{
    public UISprite bgSprite;
    public UILabel nameLabel;
    public UILabel lvLabel;
    public UILabel totalPowerLabel;
    public UIRichText arenaRankLabel;
    public UILabel applyTimeLabel;
    public UIPrefabPool headItemContainer;
    private GeneralCardHeadItem headItem;
    public UIButton refuseBtn;
    public UIButton agreeBtn;
    public OnClickConfirmButtonHandler onClickConfirmButtonHandler;
    public OnClickItemHeadHandler onClickItemHeadHandler;
    /// <summary>
    /// Guards the one-time binding of the two buttons. Rows are reused, so SetData runs many times
    /// on the same item.
    /// </summary>
    private bool init = false;
    private FactionApplyInfo mFactionApplyInfo;

    public delegate void OnClickConfirmButtonHandler(bool is_agree, long user_id);
    public delegate void OnClickItemHeadHandler(FactionApplyInfo factionApplyInfo);

    public void SetData(FactionApplyInfo factionApplyInfo)
    {
        mFactionApplyInfo = factionApplyInfo;
        if (!init)
        {
            init = true;
            EventDelegate.Set(refuseBtn.onClick, OnClickRefuseHandler);
            EventDelegate.Set(agreeBtn.onClick, OnClickAgreeHandler);
        }
        nameLabel.text = mFactionApplyInfo.mName;
        nameLabel.color = CardUtil.GetGeneralCardTextColor(mFactionApplyInfo.mMainTemplate.mQua);
        lvLabel.text = "Lv." + mFactionApplyInfo.mLevel;
        totalPowerLabel.text = UIUtil.GetBitmapNumberWithPrefix(mFactionApplyInfo.mPower, "y");
        // An arena rank of −1 means unranked and shows the no-rank text. Any other value is
        // formatted into faction_arenaRank.
        arenaRankLabel.text = mFactionApplyInfo.mArenaRank != -1 ? string.Format(LanguageMgr.languageData.faction_arenaRank, mFactionApplyInfo.mArenaRank) : LanguageMgr.languageData.faction_arenaNoRank;
        // The stored apply time is converted to a DateTime by TimeUtil and shown as year-month-day
        // and 24-hour time.
        applyTimeLabel.text = TimeUtil.ConvertIntDateTime(mFactionApplyInfo.mApplyTime).ToString("yyyy-MM-dd HH:mm:ss");

        // The head icon is spawned only once per item. The collider, the drag-scroll component and
        // the click listener are added only if a head handler is present at that first call, and
        // later calls do not add them.
        if (null == headItem)
        {
            headItem = headItemContainer.SetSpawnCount<GeneralCardHeadItem>();
            var go = headItem.gameObject;
            if (onClickItemHeadHandler != null)
            {
                NGUITools.AddWidgetCollider(go);
                // UIDragScrollView lets a drag that starts on the clickable head still scroll the
                // list.
                go.AddComponent<UIDragScrollView>();
                UIEventListener.Get(go).onClick = OnClickHeadItem;
            }
        }
        // Refreshes the existing head with the current applicant's star, quality, head icon and
        // VIP level every time SetData runs.
        headItem.SetData(mFactionApplyInfo.mMainTemplate.mStar, 0, mFactionApplyInfo.mMainTemplate.mQua, mFactionApplyInfo.mMainTemplate.mHead, "UI/HeadIcon/", QualityType.general, false, false, mFactionApplyInfo.mVipLevel);
    }

    private void OnClickRefuseHandler()
    {
        if (onClickConfirmButtonHandler != null)
        {
            // Refuse reports false and agree reports true, each with the applicant's user id.
            onClickConfirmButtonHandler(false, mFactionApplyInfo.mUserId);
        }
    }
    private void OnClickAgreeHandler()
    {
        if (onClickConfirmButtonHandler != null)
        {
            onClickConfirmButtonHandler(true, mFactionApplyInfo.mUserId);
        }
    }

    private void OnClickHeadItem(GameObject go)
    {
        onClickItemHeadHandler(mFactionApplyInfo);
    }
}

public class FactionWaitPassPanel : MonoBehaviour
{
    public UILabel memberNumInfoLabel;
    public UILabel applyNumInfoLabel;
    public UIButton factionSwitchBtn;
    public UILabel factionSwitchLabel;
    public FactionWaitPassMemberContainer factionWaitPassMemberContainer;
    public GameObject emptyTipGo;
    public UIScrollView scrollView;
    private float mScrollValue = 0f;

    public void SetData(MyFactionInfo myFactionInfo, FactionWaitPassMemberItem.OnClickConfirmButtonHandler onClickConfirmButtonHandler, FactionWaitPassMemberItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {
        // The scrollbar position is saved before the list is rebuilt and restored afterwards.
        // Refreshing after an agree or refuse therefore keeps the player's place.
        mScrollValue = scrollView.verticalScrollBar.value;
        // Only the leader sees the button that stops or resumes applications.
        NGUITools.SetActive(factionSwitchBtn.gameObject, myFactionInfo.mPosition == FactionPosition.FP_Leader);
        memberNumInfoLabel.text = myFactionInfo.mBaseInfo.mCurMemberCount + "/" + myFactionInfo.mBaseInfo.mMaxMemberCount;
        // Shows the pending count over a fixed 30.
        applyNumInfoLabel.text = myFactionInfo.mHall.mApplays.Count + "/30";
        // While applications are open the button offers to stop them. Once they have been stopped,
        // it offers to resume them.
        factionSwitchLabel.text = !myFactionInfo.mHall.mHasStopApply ? LanguageMgr.languageData.faction_stopApply : LanguageMgr.languageData.faction_resumeApply;

        var items = myFactionInfo.mHall.mApplays;
        // Copies the application collection into an ArrayList for SetGameItemData. An empty list
        // shows the empty-state tip instead.
        var info = new System.Collections.ArrayList(items);
        NGUITools.SetActive(emptyTipGo.gameObject, info.Count == 0);

        factionWaitPassMemberContainer.onClickConfirmButtonHandler = onClickConfirmButtonHandler;
        factionWaitPassMemberContainer.onClickItemHeadHandler = onClickItemHeadHandler;
        factionWaitPassMemberContainer.SetGameItemData(info);
        scrollView.verticalScrollBar.value = mScrollValue;//保存滚动条的进度
    }

    public void Dispose(FactionWaitPassMemberItem.OnClickConfirmButtonHandler onClickConfirmButtonHandler, FactionWaitPassMemberItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {
        // Each -= removes only a matching delegate. Passing the same handlers that were given to
        // SetData clears them from the container's fields.
        factionWaitPassMemberContainer.onClickConfirmButtonHandler -= onClickConfirmButtonHandler;
        factionWaitPassMemberContainer.onClickItemHeadHandler -= onClickItemHeadHandler;
        //关闭界面则让滚动条恢复到原始进度
        mScrollValue = 0f;
    }
}
