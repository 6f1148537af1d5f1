/*
 * Drives the mystic tower floor win screen through TowerMysticFloorWinPanel. RegistCallback hooks
 * OnFinishChallengeCB onto the tower module's mystic-finish delegate. On error code 0 it shows the
 * panel, converts and sorts the reward list, and fills the panel with floor, experience and
 * currency values. It also opens the level-up view when the level changed. The experience bar asks
 * OnGetCurLevelUpHandler for per-level thresholds; that handler is attached when a result arrives
 * and detached in OnCloseView. Any nonzero code is processed and returns the player to the lobby's
 * mystic floor view.
 */
using System.Collections.Generic;
using UnityEngine;
using Spark;
using System.Xml.Serialization;
using ArtSharedDll;

/// <summary>
/// 爬塔幸运层过关界面控制器
/// </summary>
public class TowerMysticFloorWinController : GameUIController
{
    private int mSectionId;
    private int mNpcId;
    private int mLevelId;
    /// <summary>
    /// 匹配到的伤害信息
    /// </summary>
    private MatchDamageInfo mMatchDamageInfo;

    protected override void OnOpenView()
    {
        SoundManager.PlayUISound(UISound.Trigger_Win);
        CoverMask(true);
        TowerMysticFloorWinPanel view = GameView<TowerMysticFloorWinPanel>();
        // The share button is bound to the damage statistics handler.
        EventDelegate.Set(view.shareBtn.onClick, OnClickDamageInfoBtn);
        EventDelegate.Set(view.backBtn.onClick, OnClickBackBtn);
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false);
        TowerMysticFloorWinPanel view = GameView<TowerMysticFloorWinPanel>();
        // Detaches the threshold handler that OnFinishChallengeCB assigned with =. Because that
        // assignment replaces any earlier handler, only one is attached at a time.
        view.myCardExpPreviewItem.onGetCurLevUpExpHandler -= OnGetCurLevelUpHandler;
        EventDelegate.Remove(view.shareBtn.onClick, OnClickDamageInfoBtn);
        EventDelegate.Remove(view.backBtn.onClick, OnClickBackBtn);
    }

    public void OnFinishChallengeCB(int error_code, bool win, TowerMysticFloor mysticFloor, int add_soul, int add_silver, List<ResourceRewardInfo> rewards, LevelUpShowInfo levInfo)
    {
        if (error_code == 0)
        {
            SetViewActive(true);
            TowerMysticFloorWinPanel view = GameView<TowerMysticFloorWinPanel>();
            view.myCardExpPreviewItem.onGetCurLevUpExpHandler = OnGetCurLevelUpHandler;
            // A null reward list becomes an empty list, so Sort and the panel's loop still work.
            // Otherwise the card logic controller converts the rewards into view objects, given
            // the silver and general-soul resource types.
            List<GameSmallHeadItemVO> vos = rewards == null ? new List<GameSmallHeadItemVO>() :
                                                              GetController<CardLogicController>(GameViewTag.cardLogic).GetRewardsListVO(rewards, new ResourceType[] { ResourceType.RT_Silver, ResourceType.RT_GENERAL_SOUL });
            vos.Sort(new ResourceRewardComparer());
            // Argument order matters. levInfo supplies previous level, added experience and
            // previous experience in that order, followed by silver before soul. This matches
            // SetData's userLevel, maddExp, curExp, rewardMoney, rewardSoul.
            view.SetData(mysticFloor, levInfo.mPreLev, levInfo.mAddExp, levInfo.mPreExp, add_silver, add_soul, vos, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
            // The level-up view opens only when the levels differ, for example 14 before and 15
            // after; it receives the whole levInfo.
            if (levInfo.mPreLev != levInfo.mAfterLev)
            {
                LevelUpController ctrl = GetController<LevelUpController>(GameViewTag.levelUp);
                ctrl.SetLevelInfo(levInfo);
                ctrl.SetViewActive(true);
            }
        }
        else
        {
            ProcessErrorCode(error_code);
            OnClickBackBtn();
        }
    }
    /// <summary>
    /// Returns the experience the user module reports for leveling up from lev. The progress bar
    /// calls it through onGetCurLevUpExpHandler.
    /// </summary>
    private int OnGetCurLevelUpHandler(int lev)
    {
        return GetGameModule<IUser>().GetUserSpecialLevelUpgradeNeedExp(lev);
    }

    /// <summary>
    /// Sums mCount over entries of the given resource type. Silver entries of 100 and 50 plus one
    /// soul entry give 150 for silver. An empty list gives 0, and a null list throws.
    /// </summary>
    int GetAllNumByType(List<ResourceRewardInfo> list, ResourceType type)
    {
        int count = list.Count;
        int num = 0;
        for (int i = 0; i < count; i++)
        {
            if (list[i].mResourceType == type)
            {
                num += list[i].mCount;
            }
        }
        return num;
    }

    /// <summary>
    /// Each call adds the handler once more; pair it with UnRegistCallback.
    /// </summary>
    public void RegistCallback()
    {
        var towerMgr = GetGameModule<ITower>();
        towerMgr.mOnFinishMysticCb += OnFinishChallengeCB;
    }

    public void UnRegistCallback()
    {
        var towerMgr = GetGameModule<ITower>();
        towerMgr.mOnFinishMysticCb -= OnFinishChallengeCB;
    }

    void OnClickDamageInfoBtn()
    {
        BattleDamageStatsController ctrl = GetController<BattleDamageStatsController>(GameViewTag.damageStats);
        ctrl.SetViewActive(true);
    }

    private void OnClickBackBtn()
    {
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.towerMysticFloor;
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, (GameStateParam)param);
    }
}
