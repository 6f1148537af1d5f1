/*
 * Runs the couple training screen. On open it binds the window's buttons and progress-bar
 * callbacks, subscribes to the couple module's train, one-key train and transfer results, and
 * fills the window from the couple, item and user modules; on close it undoes all of that. Button
 * handlers choose between item and gold costs and send requests to the couple module. The result
 * callbacks then refresh the window or show the error. While the progress bar animates the UI is
 * locked, and when it ends the level blink is started.
 */
using UnityEngine;
using System.Collections.Generic;

public class CoupleTrainController :GameUIController
{
    protected override void OnOpenView()
    {
        base.OnOpenView();
        // The menu's close action hides this screen and reopens the lobby.
        ShowMenu(true , this.CloseThisWindow);
        ICouple coupleModule = this.GetGameModule<ICouple>();
        IUser userModule = this.GetGameModule<IUser>();
        CoupleTrainWindow proxy = GameView<CoupleTrainWindow>();
        // These two delegates must be assigned before SetData, which hands them on to the progress
        // bar.
        proxy.onGetCurrentLevelExpHandler = OnGetCurrentLevelExpHandler;
        proxy.onAnimationDoHandler = OnDoAnimationHandler;
     

        EventDelegate.Set(proxy.trainBt.onClick, OnTrainHandler);
        EventDelegate.Set(proxy.quickTrainBt.onClick, OnQuickTrainHandler);
        EventDelegate.Set(proxy.changeBt.onClick, OnChangeToFansHandler);
        EventDelegate.Set(proxy.askbt.onClick, OnShowAskHandler);

        coupleModule.mOnCoupleTrainCb += OnCoupleTrainCBHandler;
        coupleModule.mOnOneKeyTrainCb += OnQuickTrainCBHandler;
        coupleModule.mOnCoupleTransferCb += OnCoupleTransferCBHandler;
        Debug.Log("couple" + coupleModule.mAttackAssistSkillInfo);

        IItem itemModule = this.GetGameModule<IItem>();
        // Only the first stack of each item type is counted; with no stack the count is 0.
        List<Item> changeItems = itemModule.GetItemListByType(ItemType.IT_CoupleTransfer);
        List<Item> trainItems = itemModule.GetItemListByType(ItemType.IT_CoupleTrain);

        // The template at mHasTrainCount + 2 is passed as the next-training template, next to the
        // current one from GetCurTrainInfo.
        proxy.SetData(coupleModule.mAttackAssistSkillInfo, coupleModule.GetAssistSkillParam(), 
                coupleModule.mCurLevelInfo, GetNextLevelInfo(coupleModule), coupleModule.mCoupleLevel, coupleModule.mCoupleExp,
                coupleModule.GetCurTrainInfo(), coupleModule.GetTrainInfo(coupleModule.mHasTrainCount + 2), 
                coupleModule.mCouple.mType == GeneralsType.CT_CoupleIdol, trainItems.Count > 0 ? trainItems[0].mCount : 0, (int)userModule.mUserInfo.mDiamond.Value ,
                userModule.mUserInfo.mMainGeneralsCard.mSex == GeneralsSex.GS_Male, this.GetGameModule<ICreatePlayer>().mIsFansActivityServer, 
                coupleModule.mCouple, changeItems.Count > 0 ? changeItems[0].mCount : 0);
    }

    /// <summary>
    /// Returns null at max level, which the window uses to switch to its max-level style and skip
    /// the level-up texts.
    /// </summary>
    CoupleExpTemplate GetNextLevelInfo(ICouple coupleModule)
    {
        if (coupleModule.GetcoupleMaxLevel() == coupleModule.mCoupleLevel)
            return null;
        return coupleModule.GetCoupleLevelInfo(coupleModule.mCoupleLevel + 1);
    }

    /// <summary>
    /// Called by the progress bar: true when its animation starts, so input is locked; false when
    /// it ends, so the level blink is started (it plays only if the last update was a level-up) and
    /// input is unlocked.
    /// </summary>
    void OnDoAnimationHandler(bool doAni)
    {
        if (doAni)
        {
            LockUI();
        }
        else
        {
            CoupleTrainWindow proxy = GameView<CoupleTrainWindow>();
            proxy.StartBlick();
            UnLockUI();
        }
    }

    /// <summary>
    /// Fills the shared rule dialog with this screen's localized title and text before showing it.
    /// </summary>
    void OnShowAskHandler()
    {
        RuleController ruleController = this.GetController<RuleController>(GameViewTag.rule);
        ruleController.title = LanguageMgr.languageData.coupletrain_rule_title;
        ruleController.content = LanguageMgr.languageData.coupletrain_rule;
        ruleController.SetViewActive(true);
    }

    /// <summary>
    /// Hides this screen and brings back the lobby main view.
    /// </summary>
    void CloseThisWindow()
    {
        this.SetViewActive(false);
        LobbyMainController lobbyMainController = this.GetController<LobbyMainController>(GameViewTag.lobbyMain);
        lobbyMainController.SetViewActive(true);
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoupleTrainWindow proxy = GameView<CoupleTrainWindow>();

        ICouple coupleModule = this.GetGameModule<ICouple>();

        // Every callback subscribed in OnOpenView is removed here.
        proxy.onGetCurrentLevelExpHandler -= OnGetCurrentLevelExpHandler;
        coupleModule.mOnOneKeyTrainCb -= OnQuickTrainCBHandler;
        coupleModule.mOnCoupleTrainCb -= OnCoupleTrainCBHandler;
        proxy.onAnimationDoHandler -= OnDoAnimationHandler;
        coupleModule.mOnCoupleTransferCb -= OnCoupleTransferCBHandler;

        EventDelegate.Remove(proxy.trainBt.onClick, OnTrainHandler);
        EventDelegate.Remove(proxy.quickTrainBt.onClick, OnQuickTrainHandler);
        EventDelegate.Remove(proxy.changeBt.onClick, this.OnChangeToFansHandler);
        EventDelegate.Remove(proxy.askbt.onClick, OnShowAskHandler);
    }



    /// <summary>
    /// Does nothing when the player has no transfer item. When the first transfer item's mParam1
    /// equals the current couple's template id, a confirmation box is shown and the request is sent
    /// only on confirm; otherwise the request is sent at once.
    /// </summary>
    void OnChangeToFansHandler()
    {
        ICouple coupleModule = this.GetGameModule<ICouple>();
        IItem itemModule = this.GetGameModule<IItem>();

        List<Item> changeItems = itemModule.GetItemListByType(ItemType.IT_CoupleTransfer);
        if (changeItems.Count > 0)
        {
            NormalItem changeItemInfo = changeItems[0] as NormalItem;
            if (changeItemInfo.mParam1 == coupleModule.mCouple.mTemplateId)
            {
                MessageBox(string.Empty, LanguageMgr.languageData.coupletrain_change_tip , delegate() {
                    coupleModule.SendCoupleTransferRequest(changeItems[0].mId);
                }, true, CloseMessageBox);
            }
            else
            {
                coupleModule.SendCoupleTransferRequest(changeItems[0].mId);
            }
        }
    }

    /// <summary>
    /// Item cost is used when the first train stack covers the current template's mNeedItemCount,
    /// for example 5 items against a need of 3. With 3 items against a need of 5, the gold cost is
    /// checked through the shop controller instead, and no request is sent when that check fails.
    /// </summary>
    void OnTrainHandler()
    {
        ICouple coupleModule = this.GetGameModule<ICouple>();
        IItem itemModule = this.GetGameModule<IItem>();

        
            List<Item> trainItems = itemModule.GetItemListByType(ItemType.IT_CoupleTrain);
            int coupleItemCount = trainItems.Count > 0 ? trainItems[0].mCount : 0;

        CoupleTrainTemplate curTrainInfo = coupleModule.GetCurTrainInfo();
        if (coupleItemCount >= curTrainInfo.mNeedItemCount)
        {
            coupleModule.SendCoupleTrainRequest(CoupleTrainType.CTT_Item, trainItems[0].mId);
        }
        else
        {
            ShopLogicController shopLogicController = this.GetController<ShopLogicController>(GameViewTag.shopLogic);
            if (shopLogicController.GoldEnoughOrNot(curTrainInfo.mNeedGold))
            {
                coupleModule.SendCoupleTrainRequest(CoupleTrainType.CTT_Gold, -1);
            }
        }
    }

    void OnCoupleTrainCBHandler(int error_code , int addExp)
    {
        Debug.Log("增加经验"+ addExp);

        // On success the window animates from its stored level and exp by addExp and re-reads item
        // count, diamond value and training templates from the modules.
        if (error_code == 0)
        {
            CoupleTrainWindow proxy = GameView<CoupleTrainWindow>();
            ICouple coupleModule = this.GetGameModule<ICouple>();
            IItem itemModule = this.GetGameModule<IItem>();

            List<Item> trainItems = itemModule.GetItemListByType(ItemType.IT_CoupleTrain);
            int coupleItemCount = trainItems.Count > 0 ? trainItems[0].mCount : 0;

            IUser userModule = this.GetGameModule<IUser>();

            proxy.UpdateData(coupleModule.mAttackAssistSkillInfo, coupleModule.GetAssistSkillParam(), coupleModule.mCurLevelInfo, GetNextLevelInfo(coupleModule),
                    coupleModule.mCoupleLevel, coupleModule.mCoupleExp, coupleModule.GetCurTrainInfo(), coupleModule.GetTrainInfo(coupleModule.mHasTrainCount + 2),
                    coupleModule.mCouple.mType == GeneralsType.CT_CoupleIdol, coupleItemCount, (int)userModule.mUserInfo.mDiamond.Value, addExp);


        
        }
        else
        {
            // Any non-zero code is handed to the shared error processing as a message tip and the
            // window is left unchanged.
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// Makes the same item-or-gold choice as OnTrainHandler, but each path asks for confirmation in
    /// a message box first. That box is closed by OnQuickTrainCBHandler when the result arrives.
    /// </summary>
    void OnQuickTrainHandler()
    {
        ICouple coupleModule = this.GetGameModule<ICouple>();
        IItem itemModule = this.GetGameModule<IItem>();

        List<Item> trainItems = itemModule.GetItemListByType(ItemType.IT_CoupleTrain);
        int coupleItemCount = trainItems.Count > 0 ? trainItems[0].mCount : 0;

        CoupleTrainTemplate curTrainInfo = coupleModule.GetCurTrainInfo();
        if (coupleItemCount >= curTrainInfo.mNeedItemCount)
        {
            NormalItem coupleItem = trainItems[0] as NormalItem;
            // The prompt shows the first train item's name in its star color together with the
            // count owned.
            MessageBox( string.Empty , 
                        string.Format(LanguageMgr.languageData.coupletrain_cost_tip1, NGUIText.EncodeColor32(CardUtil.GetItemCardTextColor(coupleItem.mStar)), coupleItem.mName, coupleItem.mCount),
                        delegate() {
                            coupleModule.SendOneKeyTrainRequest(CoupleTrainType.CTT_Item, coupleItem.mId);
                            }, true);
        }
        else
        {
            ShopLogicController shopLogicController = this.GetController<ShopLogicController>(GameViewTag.shopLogic);

            if (shopLogicController.GoldEnoughOrNot(curTrainInfo.mNeedGold))
            {
                MessageBox(string.Empty,
                                        string.Format(LanguageMgr.languageData.coupletrain_cost_tip2, this.GetGameModule<IUser>().mUserInfo.mDiamond),
                                        delegate() {
                                            coupleModule.SendOneKeyTrainRequest(CoupleTrainType.CTT_Gold, -1);
                                            }, true);
            }
        }
    }

    /// <summary>
    /// Closes the confirmation box left open by OnQuickTrainHandler, then reuses the single-train
    /// result handling.
    /// </summary>
    void OnQuickTrainCBHandler(int error_code , int addExp)
    {
        CloseMessageBox();
        OnCoupleTrainCBHandler(error_code, addExp);
    }

    /// <summary>
    /// Closes any confirmation box from OnChangeToFansHandler. On success it refreshes the name and
    /// portraits, replaying the changer effect, and then the skill, title and cost data.
    /// </summary>
    void OnCoupleTransferCBHandler(int error_code)
    {
        CloseMessageBox();
        if (error_code == 0)
        {
            CoupleTrainWindow proxy = GameView<CoupleTrainWindow>();
            ICouple coupleModule = this.GetGameModule<ICouple>();
            IUser userModule = this.GetGameModule<IUser>();

            IItem itemModule = this.GetGameModule<IItem>();
            List<Item> changeItems = itemModule.GetItemListByType(ItemType.IT_CoupleTransfer);

            proxy.FreshChangeToFansData(userModule.mUserInfo.mMainGeneralsCard.mSex == GeneralsSex.GS_Male, 
                this.GetGameModule<ICreatePlayer>().mIsFansActivityServer, coupleModule.mCouple.mCouplePic, 
                changeItems.Count > 0 ? changeItems[0].mCount : 0, coupleModule.mCouple);

            IItem itemModule2 = this.GetGameModule<IItem>();
            List<Item> trainItems = itemModule2.GetItemListByType(ItemType.IT_CoupleTrain);
            int coupleItemCount = trainItems.Count > 0 ? trainItems[0].mCount : 0;

            proxy.FreshData(coupleModule.mAttackAssistSkillInfo, coupleModule.GetAssistSkillParam(), coupleModule.mCurLevelInfo, GetNextLevelInfo(coupleModule),
                coupleModule.GetCurTrainInfo(), coupleModule.GetTrainInfo(coupleModule.mHasTrainCount + 2),
                coupleModule.mCouple.mType == GeneralsType.CT_CoupleIdol, coupleItemCount, (int)this.GetGameModule<IUser>().mUserInfo.mDiamond.Value);
        
        }
        else
        {
            ProcessErrorCode(error_code, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// Progress-bar callback that returns the exp needed for the given level, read from that
    /// level's template.
    /// </summary>
    int OnGetCurrentLevelExpHandler(int level)
    {
        ICouple coupleModule = this.GetGameModule<ICouple>();
        CoupleExpTemplate temp = coupleModule.GetCoupleLevelInfo(level);
        return temp.mNeedExp;
    }
}
