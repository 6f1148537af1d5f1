/*
 * Runs the activity PVE screen: it lists the activity duplicates, starts challenges, buys extra
 * attempts and harvests the money tree. OnOpenView fills the window from the IActivityDuplicate
 * module's list and subscribes to its start, buy and money tree callbacks, and OnCloseView removes
 * the same three. Item clicks go through ClickActItemHandler, which sends a start, money tree or
 * purchase request. The module's responses come back to the callbacks, which either switch to the
 * loading state or redraw the window from the module's list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActivityPVEController : GameUIController
{
    public ControllerVoidDelegate onCloseHandler;
    protected override void OnOpenView()
    {
        // The menu's close action is CloseThis, so closing from the menu also fires
        // onCloseHandler.
        this.ShowMenu(true, this.CloseThis);
        this.CoverMask(true);

        ActivityPVEWindow window = this.GameView<ActivityPVEWindow>();
        window.onClickActItemHandler = this.ClickActItemHandler;
        window.onClickInfoHandler = this.ClickInfoHandler;
        window.onClickAddHandler = this.ClickAddHandler;
        var pveModule = this.GetGameModule<IActivityDuplicate>();
        window.SetData(pveModule.mActivityDuplicateList);
        pveModule.mOnStartActivityDuplicateCB += OnStartActivityDuplicateCB;
        pveModule.mOnBuyChallengeCB += OnBuyChallengeCB;
        pveModule.mOnGetMoneyTree += OnGetMoneyTreeCB;
        EventDelegate.Set(window.ruleButton.onClick, RuleBtnOnClik);
        base.OnOpenView();
    }

    protected override void OnCloseView()
    {
        this.CoverMask(false);
        var pveModule = this.GetGameModule<IActivityDuplicate>();
        pveModule.mOnStartActivityDuplicateCB -= OnStartActivityDuplicateCB;
        pveModule.mOnBuyChallengeCB -= OnBuyChallengeCB;
        pveModule.mOnGetMoneyTree -= OnGetMoneyTreeCB;
        ActivityPVEWindow window = this.GameView<ActivityPVEWindow>();
        EventDelegate.Remove(window.ruleButton.onClick, RuleBtnOnClik);
        base.OnCloseView();
    }

    private void CloseThis()
    {
        this.SetViewActive(false);
        // The handler runs once and is then cleared, so a later close does not call it again until
        // it is set anew.
        if (this.onCloseHandler != null)
        {
            this.onCloseHandler();
            this.onCloseHandler = null;
        }
    }

    private void RuleBtnOnClik()
    {
        var vController = this.GetController<RuleController>(GameViewTag.rule);
        vController.title = LanguageMgr.languageData.acitvityPve_Rule_Title;
        vController.content = LanguageMgr.languageData.acitvityPve_Rule_Desc;
        vController.SetViewActive(true);
    }
    private void ClickActItemHandler(ActivityDuplicate info)
    {
        IUser module = this.GetGameModule<IUser>();

        // A closed panda duplicate stops here with its own text, and the literal backslash-n
        // sequences in that text are turned into real line breaks.
        if (info.mDuplicateId == ActivityDupliacteType.ADT_ExpPanda && !info.mIsOpen)
        {
            ShowMessageTip(info.mNoOpenDesc.Replace("\\n","\n"));
            return;
        }

        // The level check applies to every type and comes after the panda open check.
        if (module.mUserInfo.mLevel < info.mNeedLevel)
        {
            ShowMessageTip(String.Format(LanguageMgr.languageData.AstrologyReward_OneKeyTakeNeedLevel, info.mNeedLevel));
            return;
        }
        
        
        // With attempts left, each type starts differently. The two experience duplicates first
        // need room in their bag (general or treasure) and otherwise go to the bag capacity
        // handling. The money tree sends its request with -1 instead of an item id.
        if (info.mRemainCount > 0)
        {
            if (info.mDuplicateId == ActivityDupliacteType.ADT_ExpPanda)
            {
                if (module.CheckPackageCanAdd(PackageType.PKG_GENERAL))
                {
                    IActivityDuplicate pveModule = this.GetGameModule<IActivityDuplicate>();
                    pveModule.SendStartChallengeRequest(info.mDuplicateId, -1);
                }
                else
                {
                    this.GetController<BagLogicController>(GameViewTag.bagLogic).HandleBagCapactity(PackageType.PKG_GENERAL);
                }
            }

            if (info.mDuplicateId == ActivityDupliacteType.ADT_ExpTreasure)
            {
                if (module.CheckPackageCanAdd(PackageType.PKG_TREASURE))
                {
                    IActivityDuplicate pveModule = this.GetGameModule<IActivityDuplicate>();
                    pveModule.SendStartChallengeRequest(info.mDuplicateId, -1);
                }
                else
                {
                    this.GetController<BagLogicController>(GameViewTag.bagLogic).HandleBagCapactity(PackageType.PKG_TREASURE);
                }
            }

            if (info.mDuplicateId == ActivityDupliacteType.ADT_MoneySpinner)
            {
                IActivityDuplicate pveModule = this.GetGameModule<IActivityDuplicate>();
                pveModule.SendGetMoneyTreeRequest(-1);
            }

        }
        else
        {
            // With no attempts left, panda only shows a tip, treasure offers to buy attempts, and
            // the money tree spends a refresh item if one is held or else offers to buy.
            if (info.mDuplicateId == ActivityDupliacteType.ADT_ExpPanda)
            {
                ShowMessageTip(LanguageMgr.languageData.activityPve_PveCount);
            }
            if (info.mDuplicateId == ActivityDupliacteType.ADT_ExpTreasure)
            {
                ReqBugCountFunction(info, LanguageMgr.languageData.factionPve_no_fight_count);
            }
            if (info.mDuplicateId == ActivityDupliacteType.ADT_MoneySpinner)
            {
                IItem module1 = this.GetGameModule<IItem>();
                List<Item> items = module1.GetItemListByType(ItemType.IT_RefreshMoneySpinner);
                if (items != null)
                {
                    if (items.Count != 0)
                    {
                        IActivityDuplicate pveModule = this.GetGameModule<IActivityDuplicate>();
                        // Only the first refresh item's id is sent, whatever the length of the
                        // list.
                        pveModule.SendGetMoneyTreeRequest(items[0].mId);
                    }
                    else
                    {
                        ReqBugCountFunction(info, LanguageMgr.languageData.MOneyTreeInfo_noTime, true);
                    }
                }
                else
                {
                    // GetItemListByType 返回 null 时
                    ReqBugCountFunction(info, LanguageMgr.languageData.MOneyTreeInfo_noTime, true);
                }
            }
        }
        
    }

    private void ClickInfoHandler()
    {
        MoneyTreeInfoCtroller vController = this.GetController<MoneyTreeInfoCtroller>(GameViewTag.MoneyTreeInfo);
        vController.SetViewActive(true);
    }

    private void ClickAddHandler(ActivityDuplicate info)
    {
        // The add button opens the purchase prompt with an empty title.
        ReqBugCountFunction(info, string.Empty);
    }

    public void OnStartActivityDuplicateCB(int error_code, MatchStateParam param)
    {
        if (error_code == 0)
        {
            GameApp.Inst.StateMgr.SwitchState(GameStateType.Loading, param);
        }
        else
        {
            this.ProcessErrorCode(error_code);
        }
    }

    /// <summary>
    /// Builds the buy-attempts prompt and sends the purchase only after the player confirms and
    /// holds enough diamonds. For example, maxCount 5 and mHasBuyCount 2 put 3 and 5 into the text
    /// as purchases left and total. With mHasBuyCount 5, no box opens and a tip is shown instead.
    /// </summary>
    private void ReqBugCountFunction(ActivityDuplicate info,string title,bool moneySpinner = false)
    {
        IUser userModule = this.GetGameModule<IUser>();
        IActivityDuplicate pveModule = this.GetGameModule<IActivityDuplicate>();
        int userVipLevel = userModule.mUserInfo.mVipLevel;
        int maxCount = pveModule.GetCanBuyActivityDuplicateChallengeCount(info.mDuplicateId);
        int curcount = info.mHasBuyCount;
        int cost = info.mBuyNeedMoney;
        // If attempts are still available there is nothing to buy, so the prompt is refused.
        if (info.mRemainCount > 0)
        {
            ShowMessageTip(LanguageMgr.languageData.activityPve_HavePveCount);
            return;
        }
        string desc = string.Format(LanguageMgr.languageData.activityPve_CoustMoneyGetCount, cost, userVipLevel, maxCount - curcount, maxCount);
        // The money tree uses its own text with the same four arguments.
        if (moneySpinner)
        {
            desc = string.Format(LanguageMgr.languageData.activityPve_CoustMoneyGetCount_moneyTree, cost, userVipLevel, maxCount - curcount, maxCount);
        }
        if (curcount >= maxCount)
        {
            // At the top VIP level the plain tip is shown; below it the VIP variant is shown.
            if (userModule.GetVipMaxLevel() == userVipLevel)
            {
                ShowMessageTip(LanguageMgr.languageData.activityPve_PveCountNotEnough);
            }
            else
            {
                ShowMessageTip(LanguageMgr.languageData.activityPve_PveCountNotEnough_VIP);
            }
        }
        else
        {
            MessageBox(title, desc, () =>
            {
                // Diamonds are checked when the player confirms, not when the box opens.
                if (userModule.mUserInfo.mDiamond < cost)
                {
                    ShowMessageTip(LanguageMgr.languageData.activityPve_NoMoney);
                }
                else
                {
                    IActivityDuplicate actModule = this.GetGameModule<IActivityDuplicate>();
                    actModule.SendBuyChallengeCountRequest(info.mDuplicateId);
                }
            });
        }
    }

    public void OnBuyChallengeCB(int error_code, ActivityDupliacteType t)
    {
        // Only a successful purchase closes the message box and redraws from the module's list; an
        // error changes nothing.
        if (error_code == 0)
        {
            CloseMessageBox();
            ActivityPVEWindow window = this.GameView<ActivityPVEWindow>();
            IActivityDuplicate pveModule = this.GetGameModule<IActivityDuplicate>();
            window.SetData(pveModule.mActivityDuplicateList);
        }
    }

    private void OnGetMoneyTreeCB(int error_code, int siliver)
    {
        MoneyTreeSummaryController vController;
        if (error_code == 0)
        {
         
            vController = this.GetController<MoneyTreeSummaryController>(GameViewTag.MoneyTreeSummary);
            vController.Achieve_money = siliver;
            vController.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
        // The window is redrawn from the module's list on success and on error alike.
        ActivityPVEWindow window = this.GameView<ActivityPVEWindow>();
        IActivityDuplicate pveModule = this.GetGameModule<IActivityDuplicate>();
        window.SetData(pveModule.mActivityDuplicateList);
    }
}
