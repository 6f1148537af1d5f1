/*
 * Drives the level gift window. On open it points the activity module's take-level-reward callback
 * at this controller. It then fills the window with the level rewards, the player's level and the
 * click handlers. A get-button click sends a take request for that level. A reply of 0 shows a
 * success tip and refreshes both this window and the activity main menu; any other code is shown
 * as a message tip. On close the callback is removed and the handlers are passed back to the
 * window.
 */
using System.Collections.Generic;

public class ActivityLevelGiftController : GameUIController
{
    protected override void OnOpenView()
    {
        base.OnOpenView();
        GetGameModule<IAmazingActivity>().mOnTakeLevelRewardCB = OnTakeLevelRewardCallBak;
        FreshView();
    }

    protected override void OnCloseView()
    {
        IAmazingActivity module = GetGameModule<IAmazingActivity>();
        module.mOnTakeLevelRewardCB -= OnTakeLevelRewardCallBak;
        ActivityLevelGiftWindow view = GameView<ActivityLevelGiftWindow>();
        view.Dispose(GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem, ClickGetBtnSendRewardRequest);
        base.OnCloseView();
    }

    void FreshView()
    {
        ActivityLevelGiftWindow view = GameView<ActivityLevelGiftWindow>();
        view.SetData(GetGameModule<IAmazingActivity>().mLevelRewards, GetGameModule<IUser>().mUserInfo.mLevel, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem, OnGetRewardsVoListHandler, ClickGetBtnSendRewardRequest);
    }

    List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<ResourceRewardInfo> infoList) 
    {
        return GetController<CardLogicController>(GameViewTag.cardLogic).GetRewardsListVO(infoList, new ResourceType[0]);
    }

    void ClickGetBtnSendRewardRequest(int lev)
    {
        GetGameModule<IAmazingActivity>().SendTakeLevelRewardRequest(lev);
    }

    void OnTakeLevelRewardCallBak(int ret)
    {
        if (ret == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.activity_RewardAchieveSuccess);

            FreshView();
            GetController<ActivityMainMenuController>(GameViewTag.activityMainMenu).RefreshData(true);
        }
        else
        {
            ProcessErrorCode(ret, ShowMessageType.messageTip);
        }
    }
}
