/*
 * Controls the faction ranking window. Opening masks the screen, wires close, search and
 * name-input handlers, subscribes to the module's find-by-name result, trims the ranking to 40
 * entries and fills the window with it, the player's rank and faction id; closing undoes each of
 * these, disposes the window's pages and clears the name field. A search sends the typed name, and
 * a successful result opens the search view in rank mode with the found faction.
 */
using System.Collections.Generic;
using UnityEngine;

public class FactionRankController : GameUIController
{
    public UIVoidDelegate onCloseHandler;

    List<QueryFactionInfo> mRinkingInfos;

    /// <summary>
    /// Cap on listed factions; e.g. 55 entries lead to RemoveRange(40, 15), leaving 40.
    /// </summary>
    private const int MAX_SHOW = 40;

    protected override void OnCloseView()
    {
        CoverMask(false);
        IFaction module = GetGameModule<IFaction>();
        module.mOnFindFactionByNameCb -= OnFindFactionByNameCb;

        FactionRankWindow ui = GameView<FactionRankWindow>();
        EventDelegate.Remove(ui.closeBtn.onClick, CloseThis);
        EventDelegate.Remove(ui.btnSearch.onClick, OnSearchFactionHandler);
        EventDelegate.Remove(ui.factionNameInput.onChange, NameInputOnChange);

        ui.Dispose();
        ui.factionNameInput.value = string.Empty;
    }

    protected override void OnOpenView()
    {
        CoverMask(true);
        FactionRankWindow ui = GameView<FactionRankWindow>();

        EventDelegate.Set(ui.closeBtn.onClick, CloseThis);
        EventDelegate.Set(ui.btnSearch.onClick, OnSearchFactionHandler);
        EventDelegate.Set(ui.factionNameInput.onChange, NameInputOnChange);

        IFaction module = GetGameModule<IFaction>();
        module.mOnFindFactionByNameCb += OnFindFactionByNameCb;

        mRinkingInfos = module.mFactionInfo.mFactionRankInfo;
        if (mRinkingInfos.Count > MAX_SHOW)
        {
            mRinkingInfos.RemoveRange(MAX_SHOW, mRinkingInfos.Count - MAX_SHOW);
        }
        int myFactionId = module.mFactionInfo.mBaseInfo.mFactionId;
        int myRank = module.mFactionInfo.mFactionRank;

        // Runs once so the search button starts disabled when the name field is empty.
        NameInputOnChange();

        ui.SetData(this.mRinkingInfos, myRank, myFactionId);
    }

    private void OnSucQureryUserDetailInfoHandler(int errorCode, PvpTargetUserInfo info)
    {
        if (errorCode == 0)
        {
            PlayerInfoController cotroller = GetController<PlayerInfoController>(GameViewTag.playerInfo);
            cotroller.pvpTargetUserInfo = info;
            cotroller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(errorCode, ShowMessageType.messageTip);
        }
    }

    private void OnClickItemHeadandler(TowerFloorRank card)
    {
        GetGameModule<ITower>().SendQueryUserDetialInfoRequest(card.mUserId);
    }
    private void CloseThis()
    {
        SetViewActive(false);
        // Hides the view first, then notifies the optional listener.
        if(onCloseHandler != null)
        {
            onCloseHandler();
        }
    }

    void NameInputOnChange()
    {
        FactionRankWindow ui = GameView<FactionRankWindow>();
        ui.btnSearch.isEnabled = !string.IsNullOrEmpty(ui.factionNameInput.value);
    }

    void OnSearchFactionHandler()
    {
        FactionRankWindow ui = GameView<FactionRankWindow>();
        GetGameModule<IFaction>().SendFindFactionByNameRequest(ui.factionNameInput.value);
    }

    void OnFindFactionByNameCb(int error_code, QueryFactionInfo info)
    {
        if (error_code == 0)
        {
            FactionSearchController controller = GetController<FactionSearchController>(GameViewTag.factionSearch);
            // Both fields are set before the view is activated; FactionSearchController.OnOpenView
            // reads them.
            controller.mIsRankShow = true;
            controller.mQueryFactionInfo = info;
            controller.SetViewActive(true);
        }
        else
        {
            // A failed lookup is shown as a tip and nothing opens.
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }
}
