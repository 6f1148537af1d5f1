/*
 * Controls the online-reward popup. On open it masks the screen, wires the close, take-on and
 * confirm buttons, and registers a claim-result callback with the online-reward module. It then
 * turns the module's current reward into small-head view objects for the window, or closes at once
 * when no current reward exists. Confirm sends a claim for that reward's id. The result either
 * shows a success tip and updates the lobby's online-reward button, or reports the error, and
 * closes the view in both cases.
 */
using System.Collections.Generic;
using UnityEngine;

public class OnlineAwardsContoller : GameUIController
{
    OnLineReward onlineReward;
    protected override void OnOpenView()
    {
        base.OnOpenView();
        CoverMask(true);
        var view = GameView<OnlineAwardsWindow>();
        EventDelegate.Set(view.closeBtn.onClick, CloseThis);
        EventDelegate.Set(view.takeOnBtn.onClick, CloseThis);
        EventDelegate.Set(view.confirmBtn.onClick, ConfirmBtnOnClick);

        var module = GetGameModule<IOnLineReward>();
        // Assigned with =, replacing any handler the module already held.
        module.mOnTakeOnLineRewardCB = OnGetOnlineRewardCB;
        // The reward is captured once here, and ConfirmBtnOnClick claims this same instance.
        onlineReward = module.mCurOnLineReward;
        if (onlineReward == null)
        {
            CloseThis();
            return;
        }

        var sourcesList = onlineReward.mRewards;
        var smllHeadList = new List<GameSmallHeadItemVO>();
        for (int i = 0; i < sourcesList.Count; i++)
        {
            smllHeadList.Add(GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(sourcesList[i], sourcesList[i].mRewardCount));
        }

        view.SetData(smllHeadList, onlineReward, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
    }
    protected override void OnCloseView()
    {
        // Undoes the mask and every hook set in OnOpenView before the base close runs.
        CoverMask(false);
        var view = GameView<OnlineAwardsWindow>();
        EventDelegate.Remove(view.closeBtn.onClick, CloseThis);
        EventDelegate.Remove(view.takeOnBtn.onClick, CloseThis);
        EventDelegate.Remove(view.confirmBtn.onClick, ConfirmBtnOnClick);

        var module = GetGameModule<IOnLineReward>();
        module.mOnTakeOnLineRewardCB -= OnGetOnlineRewardCB;
        base.OnCloseView();
    }

    public void OnGetOnlineRewardCB(int error_code)
    {
        if (error_code == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.registerRaw_ReceiveSuccess);
            var lobbyMainController = this.GetController<LobbyMainController>(GameViewTag.lobbyMain);
            lobbyMainController.UpdateOnlineRewardBtnItem();

            CloseThis();
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
            CloseThis();
        }
    }

    void ConfirmBtnOnClick()
    {
        var module = GetGameModule<IOnLineReward>();
        module.SendTakeOnLineRewardRequest(onlineReward.mRewardId);
    }

    public void CloseThis()
    {
        SetViewActive(false);
    }

}
