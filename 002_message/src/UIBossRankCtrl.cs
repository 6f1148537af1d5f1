/*
 * Opens the world boss rank popup behind a cover mask and lists rankInfos, which the caller sets
 * before activating the view. Clicking a row's head asks the module for that player's details, and
 * a successful reply opens the player info view. Exiting hides the popup and then calls
 * onCloseHandler if one is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBossRankCtrl : GameUIController
{
    private UIBossRankWnd ui;
    private IWorldBoss bossModule;

    public List<WorldBossRank> rankInfos;
    public UIVoidDelegate onCloseHandler;

    protected override void OnOpenView()
    {
        base.OnOpenView();
        CoverMask(true);
        ui = GameView<UIBossRankWnd>();
        bossModule = GetGameModule<IWorldBoss>();
        // Assigned with =, which replaces any other handler on the module; OnCloseView removes it
        // again.
        bossModule.mOnQueryUserDetialInfoCB = this.OnSucQureryUserDetailInfoHandler;

        EventDelegate.Set(ui.btExit.onClick, OnClickExit);

        // A null list becomes empty, so the container spawns no rows.
        if (rankInfos == null)
        {
            rankInfos = new List<WorldBossRank>();
        }
        ui.SetData(rankInfos , GetGameModule<IUser>().mUserInfo.mId , OnClickItemHeadandler);
    }

    protected override void OnCloseView()
    {
        this.CoverMask(false);
        ui.Dispose(OnClickItemHeadandler);
        EventDelegate.Remove(ui.btExit.onClick, OnClickExit);
        bossModule.mOnQueryUserDetialInfoCB -= OnSucQureryUserDetailInfoHandler;
        bossModule = null;
        ui = null;
        base.OnCloseView();
    }

    private void OnClickItemHeadandler(WorldBossRank info)
    {
        bossModule.SendQueryPlayerDetialInfoRequest(info.mUserId);
    }

    private void OnClickExit()
    {
        this.SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
        }
    }

    private void OnSucQureryUserDetailInfoHandler(int errorCode , PvpTargetUserInfo info)
    {
        if(errorCode == 0)
        {
            PlayerInfoController ctrl = GetController<PlayerInfoController>(GameViewTag.playerInfo);
            ctrl.pvpTargetUserInfo = info;
            ctrl.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(errorCode , ShowMessageType.messageTip);
        }
    }
}
