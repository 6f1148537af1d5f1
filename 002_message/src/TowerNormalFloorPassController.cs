/*
 * Drives the normal tower floor pass screen through TowerNormalFloorPassPanel. It shares the
 * normal-floor finish delegate with the failure controller and returns early on a loss. On a win
 * with code 0 it records the floor's boss rewards and the opened mystic floor, attaches the
 * experience threshold handler and fills the panel. The back button passes these, along with the
 * pass flag, to the lobby's tower view.
 */
using System.Collections.Generic;
using UnityEngine;
using ArtSharedDll;

/// <summary>
/// 爬塔普通层通过界面控制器
/// </summary>
public class TowerNormalFloorPassController : GameUIController
{
    /// <summary>
    /// Mystic floor reported as opened by the challenge; it is stored even on a loss.
    /// </summary>
    TowerMysticFloor mOpenMystic = null;

    List<DailyQuestResourceReward> mBossFloorRewards;

    bool mPassFloor;

    protected override void OnOpenView()
    {
        SoundManager.PlayUISound(UISound.Trigger_Win);
        CoverMask(true);
        TowerNormalFloorPassPanel view = GameView<TowerNormalFloorPassPanel>();
        EventDelegate.Set(view.shareBtn.onClick, OnClickDamageInfoBtn);
        EventDelegate.Set(view.backBtn.onClick, OnClickBackBtn);
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false);
        TowerNormalFloorPassPanel view = GameView<TowerNormalFloorPassPanel>();
        view.myCardExpPreviewItem.onGetCurLevUpExpHandler -= OnGetCurLevelUpHandler;
        EventDelegate.Remove(view.shareBtn.onClick, OnClickDamageInfoBtn);
        EventDelegate.Remove(view.backBtn.onClick, OnClickBackBtn);
    }

    public void OnFinishChallengeCB(int error_code, bool win, TowerFloor floor, int add_soul, int add_silver, LevelUpShowInfo levInfo, TowerMysticFloor openMystic = null)
    {
        // The pass flag and mystic floor are stored before the loss check, so they reflect every
        // result.
        mPassFloor = win;
        mOpenMystic = openMystic;

        if (win == false)
        {
            return;
        }

        if (error_code == 0)
        {
            SetViewActive(true);
            // A floor with no mReward yields null rewards rather than throwing.
            mBossFloorRewards = floor.mReward == null ? null : floor.mReward.mRewards;
            TowerNormalFloorPassPanel view = GameView<TowerNormalFloorPassPanel>();
            view.myCardExpPreviewItem.onGetCurLevUpExpHandler = OnGetCurLevelUpHandler;
            // Previous level, added experience and previous experience come from levInfo in
            // SetData's userLevel, maddExp, curExp order, followed by silver and soul.
            view.SetData(floor, levInfo.mPreLev, levInfo.mAddExp, levInfo.mPreExp, add_silver, add_soul);
        }
        else
        {
            ProcessErrorCode(error_code);
            OnClickBackBtn();
        }
    }

    /// <summary>
    /// Returns the user module's experience needed to level up from lev, for the experience bar.
    /// </summary>
    private int OnGetCurLevelUpHandler(int lev)
    {
        return GetGameModule<IUser>().GetUserSpecialLevelUpgradeNeedExp(lev);
    }


    /// <summary>
    /// Each registration adds one more call per result; pair it with UnRegistCallback.
    /// </summary>
    public void RegistCallback()
    {
        var towerMgr = GetGameModule<ITower>();
        towerMgr.mOnFinishChallengeNormalFloorCb += OnFinishChallengeCB;
    }

    public void UnRegistCallback()
    {
        var towerMgr = GetGameModule<ITower>();
        towerMgr.mOnFinishChallengeNormalFloorCb -= OnFinishChallengeCB;
    }

    void OnClickDamageInfoBtn()
    {
        BattleDamageStatsController ctrl = GetController<BattleDamageStatsController>(GameViewTag.damageStats);
        ctrl.SetViewActive(true);
    }

    private void OnClickBackBtn()
    {
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.tower;
        param.mTowerMysticFloor = mOpenMystic;
        param.mBossFloorRewards = mBossFloorRewards;
        param.mPassFloor = mPassFloor;
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, (GameStateParam)param);
    }
}
