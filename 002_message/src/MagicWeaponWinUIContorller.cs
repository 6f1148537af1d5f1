/*
 * Shows the result screen after a magic weapon duplicate level challenge. RegistCallback hooks
 * OnFinishChallengeDuplicateLevelCB to the module. On success that callback copies the results
 * into fields and opens the view. OnOpenView passes those fields to MagicWeaponWinUIWindow and
 * wires its buttons, and OnCloseView unwires them. On error the player goes straight back to the
 * lobby. The back button also returns to the lobby, with the weapon-carbon view tag and the
 * duplicates cached from the last result.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityExtension;

public class MagicWeaponWinUIContorller : GameUIController
{
    bool isMaxScore;
    string weaponName;
    int madd_exp;
    int madd_silver;
    int madd_soul;
    List<ResourceRewardInfo> mshow_rewards;
    MagicWeaponDuplicateLevel mL;
    LevelUpShowInfo mlevInfo;
    int mCurSocre;
    bool mNewOpen;

    MagicWeaponDuplicate mMagDup;
    /// <summary>
    /// Set from l.mParent on each successful result and passed to the lobby as Carbon; mMagDup
    /// holds the separate random duplicate, which may be null.
    /// </summary>
    MagicWeaponDuplicate mMagicDup;

    List<MagicWeaponDuplicateLevelTarget> mtargets = new List<MagicWeaponDuplicateLevelTarget>();

    protected override void OnOpenView()
    {
        MagicWeaponWinUIWindow window = GameView<MagicWeaponWinUIWindow> ();

        EventDelegate.Set (window.damageInfoBtn.onClick, OnClickDamageInfoBtnHandler);
        EventDelegate.Set (window.backBtn.onClick, OnBackBtnClick);
        window.onGetCurrentLevelUpExpHandler = OnGetCurLevelUpHandler;
        // The rewards are converted to GameSmallHeadItemVO entries with an empty ResourceType
        // array, and item clicks go to CardLogicController.HandleClickSmallItem.
        window.SetData(madd_exp, madd_silver, madd_soul, mCurSocre, mtargets, GetController<CardLogicController> (GameViewTag.cardLogic).GetRewardsListVO (mshow_rewards, new ResourceType[0]), 
            mlevInfo, GetController<CardLogicController> (GameViewTag.cardLogic).HandleClickSmallItem, isMaxScore, mL, weaponName);
    }

    protected override void OnCloseView ()
    {
        base.OnCloseView ();

        MagicWeaponWinUIWindow window = GameView<MagicWeaponWinUIWindow> ();

        EventDelegate.Remove (window.damageInfoBtn.onClick, OnClickDamageInfoBtnHandler);
        EventDelegate.Remove (window.backBtn.onClick, OnBackBtnClick);
        window.onGetCurrentLevelUpExpHandler -= OnGetCurLevelUpHandler;
    }
        
    public void OnFinishChallengeDuplicateLevelCB(int error_code, bool win, MagicWeaponDuplicateLevel l, int add_exp, int add_silver, int add_soul, bool maxScore, int curScore,
        List<MagicWeaponDuplicateLevelTarget> targets, List<ResourceRewardInfo> show_rewards, LevelUpShowInfo levInfo, MagicWeaponDuplicate randMagicWeapon, bool newOpen)
    {
        // Only error_code 0 counts as success; any other value updates no fields and leaves for
        // the lobby instead of opening the view.
        if (error_code == 0)
        {
            mtargets.Clear();

            madd_exp = add_exp;
            madd_silver = add_silver;
            madd_soul = add_soul;
            mtargets = targets;
            mshow_rewards = show_rewards;
            mL = l;
            mlevInfo = levInfo;
            isMaxScore = maxScore;
            mCurSocre = curScore;
            mNewOpen = newOpen;
            mMagDup = randMagicWeapon;
            mMagicDup = l.mParent;

            // weaponName is refreshed only when rewards exist; with an empty list it keeps the
            // value from an earlier call, and the window hides the name when its reward list is
            // empty.
            if (show_rewards.Count > 0 )
            {
                IItem itemModule = GetGameModule<IItem>();
                ItemTemplate itemTemplate =
                    itemModule.GetItemTemplate(show_rewards[0].mTemplateId);

                if (itemTemplate != null)
                {
                    weaponName = itemTemplate.mName;
                }
                else
                {
                    weaponName = LanguageMgr.languageData.magWC_magicWeaPice;
                    LogWrapper.LogError("法宝幻境:" + show_rewards[0].mTemplateId + "碎片没有道具模板！");
                }
            }
               
            // OnOpenView builds the window from all the fields above, so they are set before the
            // view is activated.
            SetViewActive(true);

            // A level change, for example mPreLev 5 and mAfterLev 6, opens the level-up view two
            // seconds later through the match scene manager's DelayAction.
            if (levInfo.mPreLev != levInfo.mAfterLev)
            {
                MatchSceneManager mgr = GameApp.Inst.CurrSceneMgr as MatchSceneManager;

                mgr.DelayAction(2f, () =>
                {
                    var ctrl = GetController<LevelUpController>(GameViewTag.levelUp);
                    ctrl.SetLevelInfo(levInfo);
                    ctrl.SetViewActive(true);
                });
            }

        }
        else
        {
            LogWrapper.LogInfo("error_code >>" + error_code);
            ProcessErrorCode(error_code, GameUIController.ShowMessageType.messageTip);
            GameApp.Inst.StateMgr.BackToState(GameStateType.Lobby);
        }
    }

    int OnGetCurLevelUpHandler(int lev)
    {
        return GetGameModule<IUser> ().GetUserSpecialLevelUpgradeNeedExp (lev);
    }

    #region Callback
    public void RegistCallback()
    {
        IMagicWeaponDuplicate module = GetGameModule<IMagicWeaponDuplicate>();
        // Plain assignment replaces any handler the module already holds, so after registering
        // only this controller receives the finish result.
        module.mOnFinishChallengeDuplicateLevelCB = OnFinishChallengeDuplicateLevelCB;
    }

    public void UnRegistCallback()
    {
        IMagicWeaponDuplicate module = GetGameModule<IMagicWeaponDuplicate>();
        module.mOnFinishChallengeDuplicateLevelCB -= OnFinishChallengeDuplicateLevelCB;
    }
    #endregion

    void BackWeaponCarbon()
    {
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.weaponCarbonInfo;
        param.Carbon = mMagicDup;

        if (mMagDup != null)
        {
            param.RCarbon = mMagDup;
            // MNewOpen is 1 for a newly opened random duplicate and 2 otherwise; when mMagDup is
            // null, neither RCarbon nor MNewOpen is set.
            if (mNewOpen)
            {
                param.MNewOpen = 1;
            }
            else
            {
                param.MNewOpen = 2;
            }
        }

        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
    }

    #region Button Handler
    //伤害统计
    void OnClickDamageInfoBtnHandler()
    {
        GetController<BattleDamageStatsController> (GameViewTag.damageStats).SetViewActive (true);
    }

    void OnBackBtnClick()
    {
        BackWeaponCarbon();
    }
    #endregion
}
