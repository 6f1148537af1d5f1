/*
 * Drives the launch-week window from the IOpenServer module's day list. Opening subscribes to the
 * take-reward callback and wires the window's day, tab and button handlers, and closing undoes
 * each of them. The chosen day and tab are kept in mDayIndex and mTabIndex. Every change of
 * either, and every successful take, goes through FreshView, which redraws the window from the
 * module's current data. A take only sends the request: the screen changes when the server's
 * answer reaches OnTakeRewardCb.
 */
using System.Collections.Generic;

/// <summary>
/// The launch-week event: buttonComp picks the day (opened days only), menuComp the tab (welfare,
/// quests, half-price offers, in DayOpenServerType order); each take or buy goes to IOpenServer.
/// </summary>
public class OpenServiceCarnivalController : GameUIController
{
    public UIVoidDelegate onCloseHandler;

    private int mDayIndex;
    private int mTabIndex;

    protected override void OnOpenView()
    {
        ShowMenu(true, true, true, OnClickClose);

        IOpenServer module = GetGameModule<IOpenServer>();
        // This subscription is paired with the removal in OnCloseView; without that removal, a
        // closed view would still get take answers.
        module.mOnTakeRewardCb += OnTakeRewardCb;

        OpenServiceCarnivalWindow window = GameView<OpenServiceCarnivalWindow>();
        window.buttonComp.onSeletItemTriggerHandler = OnSelectDay;
        window.menuComp.onSeletItemTriggerHandler = OnSelectTab;
        window.OnClickButtonHandeler = OnClickTakeButton;

        // The last opened day comes first.
        mDayIndex = 0;
        List<DayOpenServer> days = module.mDayInfos;
        // Each opened day overwrites the index, so the last opened day wins. For example, open
        // flags [true, true, false] give day 1. With no opened day, the index stays 0.
        for (int i = 0; i < days.Count; i++)
        {
            if (days[i].mHasOpen)
            {
                mDayIndex = i;
            }
        }
        mTabIndex = 0;
        FreshView();
    }

    protected override void OnCloseView()
    {
        ShowMenu(false);
        GetGameModule<IOpenServer>().mOnTakeRewardCb -= OnTakeRewardCb;

        OpenServiceCarnivalWindow window = GameView<OpenServiceCarnivalWindow>();
        window.buttonComp.onSeletItemTriggerHandler = null;
        window.menuComp.onSeletItemTriggerHandler = null;
        window.OnClickButtonHandeler = null;
        window.Destory();
    }

    private void OnClickClose()
    {
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
        }
    }

    private void OnSelectDay(int index)
    {
        List<DayOpenServer> days = GetGameModule<IOpenServer>().mDayInfos;
        // An index past the list passes this check. FreshView's bound check then skips drawing.
        if (index < days.Count && !days[index].mHasOpen)
        {
            ShowMessageTip(LanguageMgr.languageData.pveScene_noOpen);
            // The day buttons are set back to the day that was showing, so the highlight matches
            // the content.
            GameView<OpenServiceCarnivalWindow>().buttonComp.selectIndex = mDayIndex;
            return;
        }
        mDayIndex = index;
        FreshView();
    }

    private void OnSelectTab(int index)
    {
        mTabIndex = index;
        FreshView();
    }

    private void OnClickTakeButton(int id, DayOpenServerType type)
    {
        GetGameModule<IOpenServer>().SendTakeRewardRequest(id);
    }

    private void OnTakeRewardCb(int ret, ResourceRewardInfo showInfos)
    {
        if (ret == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.registerRaw_ReceiveSuccess);
            // The refresh redraws the entries from the module, so each entry's new status and the
            // red points show.
            FreshView();
        }
        else
        {
            ProcessErrorCode(ret);
        }
    }

    private void FreshView()
    {
        IOpenServer module = GetGameModule<IOpenServer>();
        OpenServiceCarnivalWindow window = GameView<OpenServiceCarnivalWindow>();
        // FreshView returns without drawing when there is no window yet, or when the day index is
        // outside the module's list.
        if (window == null || mDayIndex >= module.mDayInfos.Count)
        {
            return;
        }
        DayOpenServer day = module.mDayInfos[mDayIndex];
        GameSmallHeadItem.OnGameSmallHeadItemClick headClick = GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem;

        window.buttonComp.selectIndex = mDayIndex;
        window.menuComp.selectIndex = mTabIndex;
        window.SetItemSelectData(day.mDay);
        // Only the welfare and quest tabs can get a red point; the half-price tab's flag is passed
        // as false.
        window.ShowRedPoints(CanReceive(day.mWelfares), CanReceive(day.mQuests), false);

        // The event's own countdown cancels before each refill, so only one runs.
        window.Destory();
        // Tab 0 shows welfare and tab 1 shows quests. Any other index shows the half-price offers,
        // which also take the player's diamond count.
        switch (mTabIndex)
        {
            case 0:
                window.SetData(day.mWelfares, headClick, module.mEndSeconds);
                break;
            case 1:
                window.SetData(day.mQuests, headClick, module.mEndSeconds);
                break;
            default:
                window.SetData(day.mHalfCommoditys, headClick, module.mEndSeconds, GetGameModule<IUser>().mUserInfo.mDiamond);
                break;
        }
    }

    private static bool CanReceive<T>(List<T> infos) where T : IBaseDayOpenServerInfo
    {
        // CanReceive returns true as soon as one entry can be taken. An empty list gives false.
        for (int i = 0; i < infos.Count; i++)
        {
            if (infos[i].mStatus == DayOpenStatus.DOS_CanRecive)
            {
                return true;
            }
        }
        return false;
    }
}
