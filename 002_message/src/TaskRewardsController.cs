/*
 * Drives the quest-reward activity view for one activityId. On open it wires the window's VO,
 * claim and jump callbacks and the welfare module's take-reward callback. It then finds the
 * matching WelfareQuest, sorts its quests with WelfareQuestProcessComparer and passes them to
 * TaskRewardsWindow.SetData. A successful claim refreshes the activity menu and rebuilds the list
 * the same way. Clicking a quest jumps to the feature its type names, either the PVE station or a
 * lobby handler.
 */
using System;
using System.Collections.Generic;

public class TaskRewardsController : GameUIController
{
    /// <summary>
    /// Must be set before opening, because every lookup in mQuestWelfare matches on it.
    /// </summary>
    public long activityId { private get; set; }
    /// <summary>
    /// Refilled and re-sorted on each rebuild, which leaves the order of the module's own quest
    /// list unchanged.
    /// </summary>
    List<WelfareQuestProcess> sortList = new List<WelfareQuestProcess>();

    protected override void OnOpenView()
    {
        base.OnOpenView();
        IWelfare module = GetGameModule<IWelfare>();
        TaskRewardsWindow ui = GameView<TaskRewardsWindow>();
        // Plain assignment replaces any take-reward callback the module held.
        module.mOnTakeWelfareRewardCb = OnTakeWelfareHandler;
        ui.onGetRewardsVoListHandler = OnGetRewardsVoListHandler;
        ui.mOnRewardBtnHandler = OnGetRewardBtnHandler;
        ui.mOnClickRewardItemHandler = OnClickTransToTargetHandler;
        WelfareQuest data = module.mQuestWelfare.Find(p => (p.activityId == activityId));
        sortList.Clear();
        sortList.AddRange(data.mQuests);
        sortList.Sort(new WelfareQuestProcessComparer());
        ui.SetData(data, sortList,
                    GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        IWelfare module = GetGameModule<IWelfare>();
        TaskRewardsWindow ui = GameView<TaskRewardsWindow>();
        module.mOnTakeWelfareRewardCb -= OnTakeWelfareHandler;
        ui.onGetRewardsVoListHandler -= OnGetRewardsVoListHandler;
        ui.mOnRewardBtnHandler -= OnGetRewardBtnHandler;
        ui.mOnClickRewardItemHandler -= OnClickTransToTargetHandler;
    }


    List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<DailyQuestResourceReward> rInfos)
    {
        return CreateVOList(rInfos);
    }

    void OnGetRewardBtnHandler(WelfareProcessBaseInfo info)
    {
        // Claims under the quest reward type with the quest's id; the reply comes through
        // OnTakeWelfareHandler.
        GetGameModule<IWelfare>().SendTakeWelfareRewardRequest(WelfareRewardType.WRT__QUEST, activityId, info.mId);
    }

    void OnClickTransToTargetHandler(WelfareProcessBaseInfo info)
    {
        WelfareQuestProcess wInfo = info as WelfareQuestProcess;
        LobbyMainController controller = GetController<LobbyMainController>(GameViewTag.lobbyMain);
        // Routes by quest type; types not listed here do nothing.
        switch (wInfo.mType)
        {
            case WelfareQuestType.WQT_EquipStar:
            case WelfareQuestType.WQT_PveUseCatchMagicWeapon:
            case WelfareQuestType.WQT_FinishPve:
                CloseAllView(GameViewTag.lobbyMenu);
                List<PveSection> sections = GetGameModule<IPve>().mPveSections;
                int sCount = sections.Count;
                PveSection section = null;
                // Picks the first section that is neither passed nor locked; if none qualifies,
                // the loop leaves the last section. Example: passed, open, locked picks the
                // second, and all passed picks the last.
                for (int i = 0; i < sCount; i++)
                {
                    PveSection sInfo = sections[i];
                    if (!sInfo.HasPassed() && !sInfo.mLocked)
                    {
                        section = sInfo;
                        break;
                    }
                    section = sInfo;
                }
                //直接跳转活动
                PVEStationController pveController = GetController<PVEStationController>(GameViewTag.pveStation);
                pveController.pveSection = section;
                pveController.selectNpc = section.GetLastUnlockedNpc();
                pveController.selectLastNpc = true;
                pveController.willShowPashView = false;
                pveController.SetViewActive(true);
                break;



            case WelfareQuestType.WQT_ArenaRank:
                controller.OnClickArenaHandler();
                break;
            case WelfareQuestType.WQT_ComposeTreasure:
                controller.OnClickTreasureCarbonHandler();
                break;
            case WelfareQuestType.WQT_FightSpiritStar:
                controller.OnClickFightSpiritHandler();
                break;
            case WelfareQuestType.WQT_MysticRefresh:
            case WelfareQuestType.WQT_MysticBuy:
                controller.OnOpenMysteryShopHandler();
                break;
            case WelfareQuestType.WQT_FinishMagicWeaponDuplicate:
                controller.OnClickWeaponCarbonHandler();
                break;
        }
    }


    void OnTakeWelfareHandler(int error_code, WelfareRewardType type)
    {
        // Success shows a tip, refreshes the activity menu and rebuilds this view from the
        // module's current quests; other codes go to ProcessErrorCode.
        if (error_code == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.activity_RewardAchieveSuccess);
            GetController<ActivityMainMenuController>(GameViewTag.activityMainMenu).RefreshData(true);
            TaskRewardsWindow ui = GameView<TaskRewardsWindow>();
            IWelfare module = GetGameModule<IWelfare>();
            WelfareQuest data = module.mQuestWelfare.Find(p => (p.activityId == activityId));
            sortList.Clear();
            sortList.AddRange(data.mQuests);
            sortList.Sort(new WelfareQuestProcessComparer());
            ui.SetData(data, sortList, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    #region 获取奖励显示VO列表以及VO
    /// <summary>
    /// Builds one VO per reward, in order; an empty list yields an empty result.
    /// </summary>
    List<GameSmallHeadItemVO> CreateVOList(List<DailyQuestResourceReward> rewardList)
    {
        List<GameSmallHeadItemVO> resultList = new List<GameSmallHeadItemVO>();
        foreach (DailyQuestResourceReward reward in rewardList)
        {
            resultList.Add(CreateVO(reward));
        }

        return resultList;
    }

    GameSmallHeadItemVO CreateVO(DailyQuestResourceReward reward)
    {
        return GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(reward, reward.mRewardCount);
    }
    #endregion
}

/// <summary>
/// Orders quests by status rank descending, then by id ascending. CanRecive (2) comes first, then
/// CannotRecive (1), then HasRecived (0), and two CannotRecive quests with ids 7 and 3 come out as
/// 3, 7.
/// </summary>
class WelfareQuestProcessComparer : IComparer<WelfareQuestProcess>
{
    public int Compare(WelfareQuestProcess x, WelfareQuestProcess y)
    {
        if (x.mStatus != y.mStatus)
        {
            int xValue = GetStatusValue(x.mStatus);
            // Negating the comparison puts higher ranks first.
            return -xValue.CompareTo(GetStatusValue(y.mStatus));
        }

        return x.mId.CompareTo(y.mId);
    }

    int GetStatusValue(WelfareStatus status)
    {
        switch (status)
        {
            case WelfareStatus.WS_CannotRecive:
                return 1;
            case WelfareStatus.WS_CanRecive:
                return 2;
            case WelfareStatus.WS_HasRecived:
                return 0;
        }
        // Statuses outside the three listed share rank 0 with HasRecived.
        return 0;
    }
}
