/*
 * Faction hall window with three panels (build, members, applications), a tab menu, a level label
 * and an upgrade button. SetData stores the faction info and sets the header. Each Set*Data call
 * then shows exactly one panel, points the shared drag area at that panel's scroll view and fills
 * the panel from the stored info, so SetData must run first. Dispose forwards the delegates to
 * each panel.
 */
using UnityEngine;

public class FactionHallWindow : UIBasePane
{
    public UISelectOneComp tabMenu;
    public GameObject tabMenuItem2;
    public UISprite redPointTabApply;
    public UILabel hallLevel;
    public UIButton btnUpgrade;
    public UIDragScrollView dragScrollView;

    public FactionHallConstructPanel hallPanel;
    public FactionHallMemberPanel memberPanel;
    public FactionWaitPassPanel waitPassPanel;

    MyFactionInfo mMyFactionInfo;
    public void SetData(MyFactionInfo myFactionInfo)
    {
        mMyFactionInfo = myFactionInfo;
        // Upgrade needs enough faction building points and a level below 20. For example, a need
        // of 500 with 600 held at level 19 allows it, but level 20 never does; the button is shown
        // only to the leader.
        bool isCanUpgrade = myFactionInfo.mHall.mUpgradeNeedBuild <= myFactionInfo.mFactionbuilding
            && myFactionInfo.mBaseInfo.mFactionLevel < 20;
        NGUITools.SetActive(btnUpgrade.gameObject, myFactionInfo.mPosition == FactionPosition.FP_Leader && isCanUpgrade);
        // The application tab is hidden from normal members.
        NGUITools.SetActive(tabMenuItem2, myFactionInfo.mPosition != FactionPosition.FP_Normal);
        hallLevel.text = "Lv." + myFactionInfo.mHall.mLevel;
    }

    public void SetHallData(FactionHallBuildItem.GetUserInfo getUserInfo, FactionHallBuildItem.OnClickItemButtonHandler onClickItemButtonHandler)
    {
        NGUITools.SetActive(hallPanel.gameObject, true);
        NGUITools.SetActive(memberPanel.gameObject, false);
        NGUITools.SetActive(waitPassPanel.gameObject, false);
        // The build panel has no scroll view to drive, so the drag area is detached.
        dragScrollView.scrollView = null;
        hallPanel.SetData(mMyFactionInfo, getUserInfo, onClickItemButtonHandler);
        SetRedPointState();
    }

    public void SetMemberData(FactionHallMemberItem.GetUserInfo getUserInfo, FactionHallMemberItem.OnClickItemButtonHandler onClickItemButtonHandler)
    {
        NGUITools.SetActive(hallPanel.gameObject, false);
        NGUITools.SetActive(memberPanel.gameObject, true);
        NGUITools.SetActive(waitPassPanel.gameObject, false);
        dragScrollView.scrollView = memberPanel.scrollView;
        memberPanel.SetData(mMyFactionInfo, getUserInfo, onClickItemButtonHandler);
        SetRedPointState();
    }

    public void HideUpgradeBtn()
    {
        NGUITools.SetActive(btnUpgrade.gameObject, false);
    }

    public void SetWaitPassData(FactionWaitPassMemberItem.OnClickConfirmButtonHandler onClickConfirmButtonHandler, FactionWaitPassMemberItem.OnClickItemHeadHandler onClickItemHeadHandler)
    {
        NGUITools.SetActive(hallPanel.gameObject, false);
        NGUITools.SetActive(memberPanel.gameObject, false);
        NGUITools.SetActive(waitPassPanel.gameObject, true);
        dragScrollView.scrollView = waitPassPanel.scrollView;
        waitPassPanel.SetData(mMyFactionInfo, onClickConfirmButtonHandler, onClickItemHeadHandler);
        SetRedPointState();
    }

    void SetRedPointState()
    {
        // The application tab's red point follows mHasApplyInfo and is refreshed on every panel
        // switch.
        NGUITools.SetActive(redPointTabApply.gameObject, mMyFactionInfo.mHall.mHasApplyInfo);
    }

    public void Dispose(FactionWaitPassMemberItem.OnClickConfirmButtonHandler onClickConfirmButtonHandler, FactionWaitPassMemberItem.OnClickItemHeadHandler onClickItemHeadHandler,
        FactionHallMemberItem.GetUserInfo getUserInfo, FactionHallMemberItem.OnClickItemButtonHandler onClickItemButtonHandler,
         FactionHallBuildItem.GetUserInfo getUserInfo2, FactionHallBuildItem.OnClickItemButtonHandler onClickHallBuildHandler)
    {
        waitPassPanel.Dispose(onClickConfirmButtonHandler, onClickItemHeadHandler);
        memberPanel.Dispose(getUserInfo, onClickItemButtonHandler);
        hallPanel.Dispose(getUserInfo2, onClickHallBuildHandler);
    }
}
