/*
 * Drives the operate screen for one treasure, which SetShowCard sets before the view opens.
 * OnOpenView wires the menu, buttons, material slots and the module's strengthen and refine
 * replies, then Fresh redraws both pages from mTreasure and mSelectTreasures. Materials are picked
 * in SelectTreaureExpController, which receives this same list; the minus button and a successful
 * strengthen shrink or empty it. Refine checks each cost row before sending, and its success swaps
 * this view for TreasureRefineSuccessController, whose close reactivates it. Replace and unload
 * are passed on to the caller's onUnLoadOrReplaceHandler.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Strengthens and refines one treasure (a book or a horse). The strengthen page feeds it the
/// treasures picked in the material picker; the refine page pays its refine row's costs (treasures
/// of the same template, silver, treasure essence) and opens the refine result on success.
/// </summary>
public class TreasureOperateController : GameUIController
{
    /// <summary>
    /// Called by OnClickClose after this view is hidden.
    /// </summary>
    public ControllerVoidDelegate onCloseHandler;
    public EquipReforceController.OnUnLoadOrReplaceHandler onUnLoadOrReplaceHandler;
    // 0 opens the strengthen page, 1 the refine page (the treasure info's buttons pass these).
    public int menuSelectIndex;

    private Treasure mTreasure;
    private GeneralsEquipPosType mPosType;
    private bool mIsShowReplaceOrUnload;
    /// <summary>
    /// The material picker is handed this list object itself, and the setter can replace it, so
    /// picks made there appear here on the next Fresh.
    /// </summary>
    private List<Treasure> mSelectTreasures = new List<Treasure>();
    private TreasureInfoItem mInfoItem;

    public List<Treasure> selectTreasures
    {
        set { mSelectTreasures = value; }
    }

    /// <summary>
    /// A new treasure starts with no material picked.
    /// </summary>
    public void SetShowCard(BaseEquip equip, ArrayList cardList, GeneralsEquipPosType posType)
    {
        mTreasure = equip as Treasure;
        mPosType = posType;
        // A new list rather than Clear, so a list handed earlier to the picker is not emptied
        // through this reference.
        mSelectTreasures = new List<Treasure>();
        // Only the general info opens it on a book or horse slot, where the treasure is worn.
        mIsShowReplaceOrUnload = posType == GeneralsEquipPosType.GEPT_Book || posType == GeneralsEquipPosType.GEPT_Horse;
    }

    protected override void OnOpenView()
    {
        ShowMenu(true, OnClickClose);
        TreasureOperateWindow window = GameView<TreasureOperateWindow>();
        // Set before Fresh so the menu and the visible page agree; OnSelectMenuHandler keeps them
        // in step afterward.
        window.menuComp.selectIndex = menuSelectIndex;
        window.menuComp.onSeletItemTriggerHandler = OnSelectMenuHandler;
        EventDelegate.Set(window.reforceBtn.onClick, OnClickReforce);
        EventDelegate.Set(window.refineBtn.onClick, OnClickRefine);
        for (int i = 0; i < window.holeItems.Length; i++)
        {
            window.holeItems[i].onSelectEquipCardHandler = OnSelectMaterialHandler;
            window.holeItems[i].onMinusHandler = OnMinusMaterialHandler;
        }
        ITreasure treasureModule = GetGameModule<ITreasure>();
        // Plain assignment replaces any other listener on these module callbacks while the view is
        // open; OnCloseView takes them off with -=.
        treasureModule.mOnTreasureStrenthUICb = OnTreasureStrenthHandler;
        treasureModule.mOnTreasureRefineUICb = OnTreasureRefineHandler;
        Fresh();
    }

    protected override void OnCloseView()
    {
        TreasureOperateWindow window = GameView<TreasureOperateWindow>();
        window.menuComp.onSeletItemTriggerHandler = null;
        EventDelegate.Remove(window.reforceBtn.onClick, OnClickReforce);
        EventDelegate.Remove(window.refineBtn.onClick, OnClickRefine);
        ITreasure treasureModule = GetGameModule<ITreasure>();
        treasureModule.mOnTreasureStrenthUICb -= OnTreasureStrenthHandler;
        treasureModule.mOnTreasureRefineUICb -= OnTreasureRefineHandler;
        // Cleared so the next Fresh spawns the info item from infoPool again and rebinds its
        // handlers.
        mInfoItem = null;
    }

    private void Fresh()
    {
        TreasureOperateWindow window = GameView<TreasureOperateWindow>();
        ITreasure treasureModule = GetGameModule<ITreasure>();
        NGUITools.SetActive(window.reforcePage, menuSelectIndex == 0);
        NGUITools.SetActive(window.refinePage, menuSelectIndex == 1);

        // Spawned once per opening; later refreshes reuse it and only call SetData.
        if (mInfoItem == null)
        {
            mInfoItem = window.infoPool.SetSpawnCount<TreasureInfoItem>();
            mInfoItem.onGetRefineShowAttrHandler = treasureModule.GetRefineShowAttr;
            mInfoItem.onReplaceBtnHandler = OnClickReplaceBtn;
            mInfoItem.onUnloadBtnHandler = OnClickUnloadBtn;
        }
        mInfoItem.SetData(mTreasure, false, mIsShowReplaceOrUnload, mIsShowReplaceOrUnload);

        // The strengthen page: the picked materials in their slots and what feeding them gives.
        for (int i = 0; i < window.holeItems.Length; i++)
        {
            // Slots past the picked count get null. Picks beyond the slot count are not shown but
            // still go into GetTreasureAddExpShowInfo below.
            window.holeItems[i].SetData(i < mSelectTreasures.Count ? mSelectTreasures[i] : null);
        }
        int addExp;
        int needMoney;
        int canUpgradeLevel;
        List<AttrShowAddValue> addAttrs = treasureModule.GetTreasureAddExpShowInfo(mTreasure, mSelectTreasures, out addExp, out needMoney, out canUpgradeLevel);
        mInfoItem.FreshExpPreview(canUpgradeLevel, addExp);
        // Only the first attribute change is previewed; an empty list passes null.
        mInfoItem.FreshAddValue(addAttrs.Count != 0 ? addAttrs[0] : null);
        window.needMoneyLabel.text = needMoney.ToString();

        // The refine page: the costs of the next refine level.
        window.refineCostLabel.text = GetRefineCostText(treasureModule.GetTreasureRefineCond(mTreasure));
    }

    private string GetRefineCostText(TreasureRefineInfo cond)
    {
        // With no next refine row, or when the module refuses refining, the label shows the limit
        // text instead of costs.
        if (cond == null || !GetGameModule<ITreasure>().TreasureCanRefineCard(mTreasure))
        {
            return LanguageMgr.languageData.treasure_RefinelimitLabel;
        }
        string text = string.Empty;
        foreach (TreasureRefineCostResurce cost in cond.mCostInfos)
        {
            switch (cost.mCostType)
            {
                case TreasureRefineCostType.TRCT_SameTreasure:
                    // Shows held/needed. For example, one spare copy against a row asking two
                    // gives "Name 1/2". The held count is recomputed from the bag each time.
                    text += mTreasure.mName + " " + GetSameTreasures().Count + "/" + cost.mCostCount + "\n";
                    break;
                case TreasureRefineCostType.TTCT_Silver:
                    // Silver shows only the amount needed, not what the player has.
                    text += LanguageMgr.languageData.rewardInfo_Silver + " " + cost.mCostCount + "\n";
                    break;
                case TreasureRefineCostType.TTCT_TreasureEssence:
                    Item essence = GetEssence();
                    // With no essence in the bag the label shows an empty name and 0, e.g. " 0/5".
                    text += (essence != null ? essence.mName : string.Empty) + " " + (essence != null ? essence.mCount : 0) + "/" + cost.mCostCount + "\n";
                    break;
            }
        }
        // Drops the newline the last row added, so no blank line trails the label.
        return text.TrimEnd('\n');
    }

    private void OnSelectMenuHandler(int index)
    {
        menuSelectIndex = index;
        Fresh();
    }

    private void OnSelectMaterialHandler()
    {
        // The picker gets this list itself, not a copy, so its changes are seen here.
        SelectTreaureExpController controller = GetController<SelectTreaureExpController>(GameViewTag.selectTreasureExp);
        controller.mainTreasure = mTreasure;
        controller.selectTreasures = mSelectTreasures;
        SetViewActive(false);
        controller.SetViewActive(true);
    }

    private void OnMinusMaterialHandler(Treasure card)
    {
        // Remove drops the first matching entry. A card not in the list changes nothing, but Fresh
        // still redraws.
        mSelectTreasures.Remove(card);
        Fresh();
    }

    private void OnClickReforce()
    {
        ITreasure treasureModule = GetGameModule<ITreasure>();
        // The checks run in this order: level cap, empty pick, then silver. The player only sees
        // the first reason that blocks.
        if (!treasureModule.TreasureCanAddExpMainCard(mTreasure))
        {
            ShowMessageTip(string.Format(LanguageMgr.languageData.treasure_limitLevel, mTreasure.GetMaxLevel()));
            return;
        }
        if (mSelectTreasures.Count == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.treasure_haveNoTreasure);
            return;
        }
        int addExp;
        int needMoney;
        int canUpgradeLevel;
        // Recomputed here so the silver check uses the current pick list.
        treasureModule.GetTreasureAddExpShowInfo(mTreasure, mSelectTreasures, out addExp, out needMoney, out canUpgradeLevel);
        // Holding exactly the needed silver is enough; only a need above the money held is
        // refused.
        if (needMoney > GetGameModule<IUser>().mUserInfo.mMoney)
        {
            ShowMessageTip(LanguageMgr.languageData.text_lackSliver);
            return;
        }
        treasureModule.SendTreasureAddExpRequest(mTreasure, mSelectTreasures);
    }

    private void OnTreasureStrenthHandler(int retCode, EquipStrengthResult info)
    {
        if (retCode != 0)
        {
            ProcessErrorCode(retCode);
            return;
        }
        // Empties the pick so the fed treasures don't stay in the slots; Fresh then shows the new
        // state.
        mSelectTreasures.Clear();
        ShowMessageTip(LanguageMgr.languageData.treasure_reforceSuccess);
        Fresh();
    }

    /// <summary>
    /// Sends the refine with one entry per treasure of the same template it eats and one for the
    /// essence item; silver is checked here and taken by the server.
    /// </summary>
    private void OnClickRefine()
    {
        ITreasure treasureModule = GetGameModule<ITreasure>();
        TreasureRefineInfo cond = treasureModule.GetTreasureRefineCond(mTreasure);
        if (cond == null || !treasureModule.TreasureCanRefineCard(mTreasure))
        {
            ShowMessageTip(LanguageMgr.languageData.treasure_noCanRefine);
            return;
        }
        List<TreasureRefineCostInfo> costs = new List<TreasureRefineCostInfo>();
        foreach (TreasureRefineCostResurce cost in cond.mCostInfos)
        {
            switch (cost.mCostType)
            {
                case TreasureRefineCostType.TRCT_SameTreasure:
                    List<Treasure> same = GetSameTreasures();
                    // Too few spare copies stops the whole refine, and no request is sent even if
                    // other rows would pass.
                    if (same.Count < cost.mCostCount)
                    {
                        ShowMessageTip(string.Format(LanguageMgr.languageData.treasure_RefineTreasureFew, mTreasure.mName));
                        return;
                    }
                    // Takes the first mCostCount spare copies in the module's order, one entry per
                    // copy. For example, a row of 2 with 3 spares sends the first two ids.
                    for (int i = 0; i < cost.mCostCount; i++)
                    {
                        costs.Add(NewCost(TreasureRefineCostType.TRCT_SameTreasure, same[i].mId));
                    }
                    break;
                case TreasureRefineCostType.TTCT_Silver:
                    // Silver above the money held stops the refine; an equal amount passes and
                    // adds no entry.
                    if (cost.mCostCount > GetGameModule<IUser>().mUserInfo.mMoney)
                    {
                        ShowMessageTip(LanguageMgr.languageData.text_lackSliver);
                        return;
                    }
                    break;
                case TreasureRefineCostType.TTCT_TreasureEssence:
                    Item essence = GetEssence();
                    if (essence == null || essence.mCount < cost.mCostCount)
                    {
                        ShowMessageTip(LanguageMgr.languageData.treasure_RefineEssenceFew);
                        return;
                    }
                    // Adds a single entry with the essence id whatever mCostCount is; only the
                    // first essence stack found is looked at.
                    costs.Add(NewCost(TreasureRefineCostType.TTCT_TreasureEssence, essence.mId));
                    break;
            }
        }
        // Reached only when every row passed, since each failing row returned earlier with a tip.
        treasureModule.SendTreasureRefineRequest(mTreasure, costs);
    }

    private static TreasureRefineCostInfo NewCost(TreasureRefineCostType type, int id)
    {
        TreasureRefineCostInfo cost = new TreasureRefineCostInfo();
        cost.mType = type;
        cost.mId = id;
        return cost;
    }

    private void OnTreasureRefineHandler(int retCode, EquipStrengthResult info)
    {
        if (retCode != 0)
        {
            ProcessErrorCode(retCode);
            return;
        }
        // The success view gets this same Treasure object, and its close reactivates this
        // controller.
        TreasureRefineSuccessController resultController = GetController<TreasureRefineSuccessController>(GameViewTag.treasureRefineSuccess);
        resultController.treasure = mTreasure;
        resultController.SetViewActive(true);
        SetViewActive(false);
    }

    /// <summary>
    /// The unworn treasures of this one's template, itself left out: what a refine may eat.
    /// </summary>
    private List<Treasure> GetSameTreasures()
    {
        List<Treasure> same = GetGameModule<ITreasure>().GetSameTemplateTreasure(mTreasure.mTemplateId);
        // Drops the treasure itself and every copy with an owner, so a refine can't eat its own
        // target or a worn copy.
        same.RemoveAll(t => t.mId == mTreasure.mId || t.mOwner != null);
        return same;
    }

    private Item GetEssence()
    {
        List<Item> essences = GetGameModule<IItem>().GetItemListByType(ItemType.IT_TreasureEssence);
        // Null when the bag has no essence; otherwise the first stack of that type.
        return essences.Count != 0 ? essences[0] : null;
    }

    /// <summary>
    /// Hides this view and opens the treasure picker on the treasures the owner can wear in this
    /// slot; the one picked goes back to the general info to be put on.
    /// </summary>
    private void OnClickReplaceBtn()
    {
        // posType is captured by the callback below, which runs only after a choice is made in the
        // picker.
        GeneralsCard owner = mTreasure.mOwner;
        GeneralsEquipPosType posType = mPosType;
        SetViewActive(false);

        SelectEquipController selectEquip = GetController<SelectEquipController>(GameViewTag.selectEquip);
        selectEquip.OnSelectCallBack = delegate(BaseEquip reBaseEquip)
        {
            if (onUnLoadOrReplaceHandler != null)
            {
                onUnLoadOrReplaceHandler(reBaseEquip, posType, true);
            }
        };
        IGenerals generalsModule = GetGameModule<IGenerals>();
        // Keeps the treasures GeneralsCanPutOnEquip rejects for this owner and slot; their ids
        // become the picker's filterIdList.
        List<Treasure> filterList = GetGameModule<ITreasure>().mTreasureList.FindAll(p => !generalsModule.GeneralsCanPutOnEquip(posType, owner, p));
        selectEquip.filterIdList = filterList.ConvertAll(p => p.mId);
        selectEquip.SetSelectIndex(1, true);
        selectEquip.SetViewActive(true);
    }

    private void OnClickUnloadBtn()
    {
        if (onUnLoadOrReplaceHandler != null)
        {
            // Unload passes the treasure's own mPos and no third argument, whereas replace passes
            // the captured slot and true.
            onUnLoadOrReplaceHandler(mTreasure, mTreasure.mPos);
        }
    }

    private void OnClickClose()
    {
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
        }
    }
}
