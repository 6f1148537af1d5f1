/*
 * Drives the victory summary for normal PVE battles. RegistCallback hooks the PVE module's finish
 * and start callbacks. The finish result stores the level ids and fills BattleSummaryWinPanel with
 * the name, difficulty, stars, experience, silver and general-soul totals and the reward items,
 * then may open the sky treasure and level-up windows. The again button runs the same local check
 * as the defeat screen before sending a start request, and the back button returns to the level's
 * station view.
 */
using UnityEngine;
using ArtSharedDll;
using LitJson;
using Spark;
using System.Collections.Generic;

public class BattleSummaryWinController : GameUIController
{

    int mSectionId;
    int mNpcId;
    int mLevelId;
    /// <summary>
    /// Copied from the match module's damage count each time a finish result arrives.
    /// </summary>
    MatchDamageInfo mMatchDamageInfo;
    bool restoreBGMOnExit;

    protected override void OnOpenView()
    {
        // 打开界面暂停背景音乐
        if (ArtSharedDll.SoundManager.Inst.SoundOnBGM)
        {
            ArtSharedDll.SoundManager.Inst.SoundOnBGM = false;
            restoreBGMOnExit = true;
        }
        //胜利...
        ArtSharedDll.SoundManager.PlayUISound(ArtSharedDll.UISound.Trigger_Win);

        //显示UI主界面遮罩
        CoverMask(true);

        BattleSummaryWinPanel kPanel = this.GameView<BattleSummaryWinPanel>();
        EventDelegate.Set(kPanel.againBtn.onClick, OnClickAgainBtn);
        EventDelegate.Set(kPanel.shareBtn.onClick, OnClickDamageInfoBtn);
        EventDelegate.Set(kPanel.backBtn.onClick, OnClickBackBtn);

        // Lets the game guide continue any step that is waiting on the battle-end event.
        GameGuideController gController = GetController<GameGuideController>(GameViewTag.gameGuide);
        gController.CheckForContinueGuide(GuideNotifyEventType.battleEnd);
    }

    protected override void OnCloseView()
    {
        if (restoreBGMOnExit)
        {
            GameApp.RestoreBGMAfterStateSwitch = true;
            restoreBGMOnExit = false;
        }
        base.OnCloseView();
        CoverMask(false);
        
        BattleSummaryWinPanel kPanel = this.GameView<BattleSummaryWinPanel>();
        // This handler was assigned in OnFinishChallengeCB and is detached here when the view
        // closes.
        kPanel.myCardExpPreviewItem.onGetCurLevUpExpHandler -= OnGetCurLevelUpHandler;

        EventDelegate.Remove(kPanel.againBtn.onClick, OnClickAgainBtn);
        EventDelegate.Remove(kPanel.shareBtn.onClick, OnClickDamageInfoBtn);
        EventDelegate.Remove(kPanel.backBtn.onClick, OnClickBackBtn);
    }

    public void OnFinishChallengeCB(int error_code, bool win,
                 int section_id, int npc_id, int level_id,
                List<ResourceRewardInfo> rewards, LevelUpShowInfo levInfo,
                List<ResourceRewardInfo> skyTreasureReward )
    {
        // Stored before the error check, because the error path sends the lobby back to the
        // station of this level.
        mSectionId = section_id;
        mNpcId = npc_id;
        mLevelId = level_id;

        mMatchDamageInfo = GetGameModule<IMatch>().mDanageCount;

        if (error_code == (int)ErrorCode.OperateSucess)
        {
            SetViewActive(true);

            BattleSummaryWinPanel panel = this.GameView<BattleSummaryWinPanel>();

            IPve pveModule = GetGameModule<IPve>();
            PveNpc npc = pveModule.GetPveNpcById(section_id, npc_id);

            // The exp preview asks OnGetCurLevelUpHandler for the exp that each level needs.
            panel.myCardExpPreviewItem.onGetCurLevUpExpHandler = OnGetCurLevelUpHandler;

            List<GameSmallHeadItemVO> rewardsList = GetController<CardLogicController>(GameViewTag.cardLogic).
                GetRewardsListVO(rewards, new ResourceType[] { ResourceType.RT_Silver, ResourceType.RT_GENERAL_SOUL });
            rewardsList.Sort(new ResourceRewardComparer());

            // Silver and general soul are passed as totals summed over the full reward list.
            panel.SetData(npc.mName, npc.GetLevelById(level_id).mDiffType, npc.GetNpcMaxSatrCount(), npc.GetNpcSatrCount(), levInfo.mPreLev,
                levInfo.mAddExp, levInfo.mPreExp, GetAllNumByType(rewards, ResourceType.RT_Silver),
                GetAllNumByType(rewards, ResourceType.RT_GENERAL_SOUL), rewardsList, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);

            // The extra window opens only when the sky treasure list is non-null and non-empty.
            if (skyTreasureReward != null && skyTreasureReward.Count > 0)
            {
                SkyTreasureRewardController stController = GetController<SkyTreasureRewardController>(GameViewTag.skyTreasureReward);
                stController.SetResourceRewardInfo(skyTreasureReward);
                stController.SetViewActive(true);
            }
    
            // The level-up window opens only when the levels before and after the battle differ.
            if (levInfo.mPreLev != levInfo.mAfterLev)
            {
                LevelUpController ctrl = GetController<LevelUpController>(GameViewTag.levelUp);
                ctrl.SetLevelInfo(levInfo);
                ctrl.SetViewActive(true);
            }
        }
        else
        {
            ProcessErrorCode(error_code);  //弹出错误对话框
            LobbyStateParam param = new LobbyStateParam();
            param.ViewTag = GameViewTag.pveStation;
            param.SectionId = this.mSectionId;
            param.npcId = this.mNpcId;
            param.levelId = this.mLevelId;
            GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
        } 
    }
   

    int OnGetCurLevelUpHandler(int lev)
    {
        return GetGameModule<IUser>().GetUserSpecialLevelUpgradeNeedExp(lev);
    }

    /// <summary>
    /// Sums mCount over the entries of the given type; for example, Silver 100, Soul 5 and Silver
    /// 50 give 150 for Silver and 0 for an absent type. The list must be non-null, since Count is
    /// read directly.
    /// </summary>
    int GetAllNumByType(List<ResourceRewardInfo> list, ResourceType type)
    {
        int rewardCount = list.Count;
        int num = 0;
        for (int i = 0; i < rewardCount; ++i)
        {
            if (list[i].mResourceType == type)
            {
                num += list[i].mCount;
            }
        }
        return num;
    }

    /// <summary>
    /// Both handlers are added with +=, so each RegistCallback needs a matching UnRegistCallback,
    /// or a later registration makes them fire twice.
    /// </summary>
    public void RegistCallback()
    {
        IPve pveModule = GetGameModule<IPve>();
        pveModule.mOnFinishChallengeCB += OnFinishChallengeCB;
        pveModule.mOnStartChallengeCB += OnStartLevelCallBack;
    }

    public void UnRegistCallback()
    {
        IPve pveModule = GetGameModule<IPve>();
        pveModule.mOnFinishChallengeCB -= OnFinishChallengeCB;
        pveModule.mOnStartChallengeCB -= OnStartLevelCallBack;
    }

    /// <summary>
    /// Same check as the defeat screen's again button: lack of energy opens the energy purchase
    /// confirmation, other failures return to the level's station, and success sends the start
    /// request.
    /// </summary>
    void OnClickAgainBtn()
    {
        IPve pveModule = GetGameModule<IPve>();
        CanChallengLevelErrorCode ret = pveModule.CanChallengePveLevel(mSectionId, mNpcId, mLevelId);
        if (ret != CanChallengLevelErrorCode.CCLEC_Sucess)
        {
            if (ret == CanChallengLevelErrorCode.CCLEC_NpcChallengeNotEnergy)
            {
                ShopLogicController controller = GetController<ShopLogicController>(GameViewTag.shopLogic);

                controller.OpenBuySingleItemConfirmWindow(LobbyMenuController.QueryShopInfoState.
                                                   buy_AddEnergy, true);
                return;
            }
            else
            {
                LogWrapper.LogWarning("start challenge error : " + ret.ToString());
                LobbyStateParam param = new LobbyStateParam();
                param.ViewTag = GameViewTag.pveStation;
                param.npcId = mNpcId;
                param.SectionId = mSectionId;
                param.levelId = mLevelId;
                GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
                return;
            }
        }
        pveModule.SendStartPveChallengeRequest(mSectionId, mNpcId, mLevelId);
    }

    /// <summary>
    /// Success enters Loading with the match parameters after the flag below is set.
    /// </summary>
    void OnStartLevelCallBack(int error_code, MatchStateParam param)
    {
        if (error_code == (int)ErrorCode.OperateSucess)
        {
            //连续战斗 不执行与剧情相关的
            param.ignoreNonGuideMatchStory = true;
            GameApp.Inst.StateMgr.SwitchState(GameStateType.Loading, param);
        }
        else
        {
            ProcessErrorCode(error_code);  //弹出错误对话框
        }
    }

    void OnClickDamageInfoBtn()
    {
        //获取对应Controller
        BattleDamageStatsController controller = GetController<BattleDamageStatsController>(GameViewTag.damageStats);
        //设置可见性
        controller.SetViewActive(true);
    }

    /// <summary>
    /// Returns to the station view of the stored level with willShowPashView true, where the defeat
    /// screen passes false.
    /// </summary>
    void OnClickBackBtn()
    {
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.pveStation;
        param.SectionId = this.mSectionId;
        param.npcId = this.mNpcId;
        param.levelId = this.mLevelId;
        param.willShowPashView = true;
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
    }
}
