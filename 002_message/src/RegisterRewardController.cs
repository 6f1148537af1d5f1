/*
 * Runs the registration reward pane. On open it masks the screen, gives the window the reward
 * list, the card controller's small-item click and SendReceive, and sets the module's take-reward
 * callback. A claim stores its row in curRegister and sends a request with that row's registration
 * number. The callback then restyles the row, shows a tip, refreshes daily quests if that view is
 * active and calls onCloseHandler. OnCloseView releases the window bindings using the same
 * handlers.
 */
using System.Collections.Generic;
using ArtSharedDll;

public class RegisterRewardController : GameUIController
{
    private RegisterRewardInfo curRegister;

    public UIVoidDelegate onCloseHandler;

    protected override void OnOpenView()
    {
        this.CoverMask(true, null);
        IRegisterReward registerRewardModel = GetGameModule<IRegisterReward>();
        List<RegisterRewardInfo> rewardList = registerRewardModel.mRegisterInfos;
        RegisterRewardWindow window = GameView<RegisterRewardWindow>();
        window.onGetRewardsVoListHandler = OnGetRewardsVoListHandler;
        window.SetData(rewardList, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem
                       , SendReceive);
        EventDelegate.Set(window.closeBtn.onClick, new EventDelegate.Callback(CloseThis));
        // Assigned with =, so it replaces any callback already on the module rather than adding to
        // it.
        registerRewardModel.mOnTakeRegisterRewardCB = new OnTakeRegisterRewardCB(TakeRegisterRewardCB);
        base.OnOpenView();
    }

    private List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<ResourceRewardInfo> infoList)
    {
        return GetController<CardLogicController>(GameViewTag.cardLogic).GetRewardsListVO(infoList);
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false, null);
        RegisterRewardWindow window = GameView<RegisterRewardWindow>();
        EventDelegate.Remove(window.closeBtn.onClick, new EventDelegate.Callback(CloseThis));
        window.onGetRewardsVoListHandler -= OnGetRewardsVoListHandler;
        window.Dispose(GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem, SendReceive);
    }

    private void SendReceive(RegisterRewardInfo register)
    {
        // TakeRegisterRewardCB later restyles whatever curRegister holds, so a second claim made
        // before the reply overwrites the row that gets updated.
        this.curRegister = register;
        IRegisterReward registerReward = GetGameModule<IRegisterReward>();
        registerReward.SendTakeRegisterRewardRequest(this.curRegister.mRegisterNum);
    }

    private void TakeRegisterRewardCB(int ret)
    {
        // A ret of 0 means success; any other code goes to ProcessErrorCode as a message tip.
        if (ret == 0)
        {
            SoundManager.PlayUISound(UISound.Click_Btn2);
            RegisterRewardWindow window = this.GameView<RegisterRewardWindow>();
            window.SetState(this.curRegister);
            this.ShowMessageTip(LanguageMgr.languageData.registerRaw_ReceiveSuccess);
            DailyQuestContoller dailyQuestController = this.GetController<DailyQuestContoller>(GameViewTag.dailyQuest);
            if (dailyQuestController.IsActive())
            {
                dailyQuestController.FreshData();
            }
            if (this.onCloseHandler != null)
            {
                this.onCloseHandler();
            }
        }
        else
        {
            this.ProcessErrorCode(ret, ShowMessageType.messageTip);
        }
    }

    private void CloseThis()
    {
        this.SetViewActive(false);
    }
}
