/*
 * Runs the material-picking screen for the smelting furnace. It shows one card category at a time
 * by menu index: heroes, normal equipment, treasures or magic weapons. The player ticks cards up
 * to a limit, and on confirm the picks go back to SmeltingFurnaceController. The working picks
 * live in mTempSelectCardsList, which is seeded from the caller's list on open and cleared on
 * close. Menu index and RefineType share numbering, so the code casts between them freely. Item
 * clicks pass through UpdateSelectedItems and then SetSelectedItems to redraw the window, while
 * menu switches pass through ChangeItemCategory and FilterAndSetData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Match;
using UnityEngine;

public class SelectMaterialController : GameUIController
{
    #region fileds

    private RefineType mSelectMaterialType;

    /// <summary>
    /// Setting a different type discards the current picks and records the new type as the picks'
    /// type. Every set, even of the same value, also moves the menu to (int)value.
    /// </summary>
    public RefineType SelectMaterialType
    {
        get
        {
            return mSelectMaterialType;
        }
        set
        {
            if (mSelectMaterialType != value)
            {
                mSelectMaterialType = value;
                mTempSelectCardsList.Clear();
                mTempSelectCardType = mSelectMaterialType;
            }
            mSelectMenuIndex = (int)value;
        }
    }

    private int mSelectMenuIndex;

    /// <summary>
    /// Holds the caller's list object itself rather than a copy, so clearing it in
    /// UpdateSelectedItems empties that same list.
    /// </summary>
    private List<ICard> mInitSelectCards;

    public List<ICard> SelectCards { set { mInitSelectCards = value; } }

    private int mSelectOpIndex;

    /// <summary>
    /// Operation mode: 0 allows up to 5 picks and shows temp3Menu in OnOpenView, and any other
    /// value allows only 1.
    /// </summary>
    public int SelectOpIndex
    {
        set
        {
            mSelectOpIndex = value;
            if (value == 0)
            {
                mLimitSelectCount = 5;
            }
            else
            {
                mLimitSelectCount = 1;
            }
        }
    }

    private ICard mCurCard;

    /// <summary>
    /// Set by item clicks so that the next SetSelectedItems passes mCurCard to the window exactly
    /// once; SetSelectedItems resets it.
    /// </summary>
    private bool isItemClick;

    private List<ICard> mHeroCards = new List<ICard>();
    public List<ICard> ShowedHeroCards { get { return mHeroCards; } set { mHeroCards.Clear(); mHeroCards.AddRange(value); } }

    private List<ICard> mNormalEquipCards = new List<ICard>();

    public List<ICard> ShowedNormalEquipCards { get { return mNormalEquipCards; } set { mNormalEquipCards.Clear(); mNormalEquipCards.AddRange(value); } }

    private List<ICard> mTreasureCards = new List<ICard>();

    public List<ICard> ShowedTreasureCards { get { return mTreasureCards; } set { mTreasureCards.Clear(); mTreasureCards.AddRange(value); } }

    private List<ICard> mMagicWeaponCards = new List<ICard>();
    public List<ICard> ShowedMagicWeaponCards
    {
        get { return mMagicWeaponCards; }
        set
        {
            // Unlike the other three lists, this one can be set to null, and a later non-null set
            // rebuilds it.
            if (value == null)
            {
                mMagicWeaponCards = null;
            }
            else
            {
                if (mMagicWeaponCards == null)
                {
                    mMagicWeaponCards = new List<ICard>();
                }
                mMagicWeaponCards.Clear();
                mMagicWeaponCards.AddRange(value);
            }
        }
    }

    private int mLimitSelectCount = 5;
    /// <summary>
    /// The working picks, which share the one type stored in mTempSelectCardType.
    /// </summary>
    private List<ICard> mTempSelectCardsList = new List<ICard>();

    /// <summary>
    /// The type of the cards in mTempSelectCardsList. It is compared with mSelectMenuIndex to
    /// decide whether the shown menu holds the picks.
    /// </summary>
    private RefineType mTempSelectCardType = RefineType.RT_Equip;

    #endregion

    protected override void OnOpenView()
    {
        CoverMask(true);
        ShowMenu(true, false, true, CloseThis);

        var view = GameView<SelectMaterialWindow>();
        EventDelegate.Set(view.confirmBt.onClick, ConfirmSelectItem);
        view.menuComp.onSeletItemTriggerHandler = OnSelectMenuItemHandler;
        view.confirmBt.onStateChange += ConfirmBtnStateChange;
        NGUITools.SetActive(view.temp3Menu, mSelectOpIndex == 0);
        isItemClick = false;
        view.SetBaseInfo(mSelectOpIndex, mLimitSelectCount);
        // The initial picks are copied in before the category is filled. That way the first redraw
        // in FilterAndSetData already marks them, and in mode 1 it can pass the first pick to the
        // window.
        view.menuComp.selectIndex = mSelectMenuIndex;
        UpdateSelectedCard();
        ChangeItemCategory();
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        var view = GameView<SelectMaterialWindow>();
        EventDelegate.Remove(view.confirmBt.onClick, ConfirmSelectItem);
        view.menuComp.onSeletItemTriggerHandler -= OnSelectMenuItemHandler;
        view.confirmBt.onStateChange -= ConfirmBtnStateChange;
        // Clearing here stops UpdateSelectedCard's AddRange from stacking the initial picks on top
        // of leftover ones at the next open.
        mTempSelectCardsList.Clear();
    }

    private void UpdateSelectedCard()
    {
        mTempSelectCardsList.AddRange(mInitSelectCards);
    }

    private void CloseThis()
    {

        // Back-button path: returns to the furnace without handing over any picks.
        SmeltingFurnaceController controller = GetController<SmeltingFurnaceController>(GameViewTag.smeltingFurnace);
        controller.SelectPageEnter = true;
        controller.SetViewActive(true);
        SetViewActive(false);
    }

    private string GetOpName()
    {
        // Mode 0 uses the smeltFce_Smelting0 text and other modes use smeltFce_rebitthing0. The
        // result fills the no-selection tip.
        return mSelectOpIndex != 0 ? LanguageMgr.languageData.smeltFce_rebitthing0 : LanguageMgr.languageData.smeltFce_Smelting0;
    }

    private void ConfirmSelectItem()
    {
        string materialName = SmeltingFurnaceController.GetMeterialName((RefineType)mSelectMenuIndex);
        // There are three outcomes: the shown category has no cards; the picks are empty or belong
        // to another category; or the picks are handed over. Example: with equipment picks (type
        // 1) while the treasure menu (2) is shown, the second tip appears.
        if (GetShowCardsByMenuIndex(mSelectMenuIndex).Count == 0)
        {
            ShowMessageTip(string.Format(LanguageMgr.languageData.smeltSelect_haveNoConditional, materialName));
        }
        else if (SelectMaterialType != (RefineType)mSelectMenuIndex || mTempSelectCardsList.Count == 0)
        {
            ShowMessageTip(string.Format(LanguageMgr.languageData.smeltSelect_haveNoSelect, GetOpName(), materialName));
        }
        else
        {
            SmeltingFurnaceController controller = GetController<SmeltingFurnaceController>(GameViewTag.smeltingFurnace);
            SelectMaterialType = (RefineType)mSelectMenuIndex;
            controller.SelectMaterialType = SelectMaterialType;
            // Passes the working list object itself to the furnace controller.
            controller.SelectCards = mTempSelectCardsList;
            controller.SelectPageEnter = true;
            controller.SetViewActive(true);
            SetViewActive(false);
        }
    }

    private void ConfirmBtnStateChange(UIButtonColor.State state)
    {
        var window = GameView<SelectMaterialWindow>();
        // The confirm effect shows only when the picks fill the limit, the button is in its Normal
        // state, and the first pick's class matches the shown menu. Example: in mode 0, five
        // equipment picks light it on menu 1 but not on menu 0, because the first pick is not a
        // GeneralsCard.
        if (mTempSelectCardsList.Count > 0)
        {
            var isCanContainer = false;
            switch (mSelectMenuIndex)
            {
                case 0:
                    isCanContainer = mTempSelectCardsList[0] is GeneralsCard;
                    break;
                case 1:
                    isCanContainer = mTempSelectCardsList[0] is Equip;
                    break;
                case 2:
                    isCanContainer = mTempSelectCardsList[0] is Treasure;
                    break;
                case 3:
                    isCanContainer = mTempSelectCardsList[0] is MagicWeapon;
                    break;
                default:
                    break;
            }

            NGUITools.SetActive(window.effect, (mTempSelectCardsList.Count == mLimitSelectCount && state == UIButtonColor.State.Normal) && isCanContainer);
        }
        else
        {
            NGUITools.SetActive(window.effect, false);
        }
    }

    private void OnClickItemHandler(GeneralsCard card, bool selected)
    {
        // isItemClick and mCurCard must be set before SetSelectedItems, which consumes and resets
        // them.
        isItemClick = true;
        mCurCard = card;
        var window = GameView<SelectMaterialWindow>();
        UpdateSelectedItems(card, selected);
        SetSelectedItems(false);
        window.SetGeneralInfo(card);
    }

    private void OnClickItemHeadHandler(ICard card)
    {
        var controller = GetController<GeneralNormalInfoController>(GameViewTag.generalNormalInfo);
        // Opens hero details with the whole shown hero list so the detail view can page through
        // it, starting at the clicked card.
        controller.SetShowList(new ArrayList(ShowedHeroCards), card as GeneralsCard);
        controller.SetViewActive(true);
    }

    private void OnClickEquipItemHandler(ICard card, bool selected)
    {
        isItemClick = true;
        mCurCard = card;
        var window = GameView<SelectMaterialWindow>();
        UpdateSelectedItems(card, selected);
        SetSelectedItems(true);
        // The window gets these lookups before SetEquipInfo so it can fetch refine attributes and
        // buff text while building the panel.
        window.onGetRefineShowAttrHandler = OnGetRefineShowAttrHandler;
        window.getBuffHandler = OnGetBuffInfoHandler;
        window.SetEquipInfo(card, (int)SelectMaterialType);

    }

    /// <summary>
    /// selected is the tile's state before the click, so true removes the card and false adds it.
    /// Returns true only when an add is refused at the limit.
    /// </summary>
    private bool UpdateSelectedItems(ICard card, bool selected)
    {
        if (selected)
        {
            mTempSelectCardsList.Remove(card);
        }
        else
        {
            //选中不同的材料类型时，清空以前选中的卡牌
            if (mInitSelectCards.Count > 0 && (int)mSelectMaterialType != mSelectMenuIndex)
            {
                mInitSelectCards.Clear();
            }

            // Assigning the shown category as the type empties the working list if it held another
            // category, so picking a hero after equipment starts over.
            SelectMaterialType = (RefineType)mSelectMenuIndex;
            if (mTempSelectCardsList.Count < mLimitSelectCount)
            {
                //因为mSelectMaterialType值更换后 重置了mTempSelectCardsList，所以这里记录当前选中材料的类型
                mTempSelectCardType = SelectMaterialType;
                mTempSelectCardsList.Add(card);
            }
            else
            {
                // Example: in mode 1 with one pick already made, clicking a second card shows this
                // tip with 1 and the category name, and the picks stay unchanged.
                ShowMessageTip(string.Format(LanguageMgr.languageData.smeltSelect_onceSelect, mLimitSelectCount,
                    SmeltingFurnaceController.GetMeterialName((RefineType)mSelectMenuIndex)));
                return true;
            }
        }

        return false;
    }

    private void SetSelectedItems(bool isEquip, bool changeMenu = false)
    {
        // The working list is drawn when the redraw follows a click, or when the shown menu is the
        // picks' category. After a switch to another category, the initial list is drawn instead.
        // In both branches the count badge goes to the picks' type.
        if (!changeMenu || (int)mTempSelectCardType == mSelectMenuIndex)
        {
            // When the picks exceed the limit, the redraw is skipped entirely.
            if (mTempSelectCardsList.Count <= mLimitSelectCount)
            {
                var window = GameView<SelectMaterialWindow>();
                window.SetSelected(isItemClick ? mCurCard : null, mTempSelectCardsList, mSelectMenuIndex);
                isItemClick = false;
                window.SetMenuSelectNum((int)mSelectMaterialType, mTempSelectCardsList.Count);
                // The flag tells the window that the shown menu is not the picks' category.
                window.SetSelectedNum(mTempSelectCardsList, (int)SelectMaterialType != (int)mSelectMenuIndex, mSelectMenuIndex);
            }
        }
        else
        {
            var window = GameView<SelectMaterialWindow>();
            window.SetSelected(isItemClick ? mCurCard : null, mInitSelectCards, mSelectMenuIndex);
            isItemClick = false;
            window.SetMenuSelectNum((int)mSelectMaterialType, mTempSelectCardsList.Count);
            window.SetSelectedNum(mTempSelectCardsList, (int)SelectMaterialType != (int)mSelectMenuIndex, mSelectMenuIndex);

        }
    }

    private void OnClickEquipHeadHandler(ICard card)
    {
        // Menu 1 opens equipment details by id, and every other menu opens treasure details with
        // the card cast to Treasure. Either detail view reopens this view when it closes.
        var baseEquip = card as BaseEquip;
        if (mSelectMenuIndex == 1)
        {

            var controller = GetController<EquipCardInfoController>(GameViewTag.equipCardInfo);
            controller.SetShowCardIdList(baseEquip.mId, EquipCardInfoState.EquipCardInfoSingle_State, false);
            controller.onCloseHandler = () =>
              {
                  SetViewActive(true);
              };
            controller.SetViewActive(true);
        }
        else
        {
            var controller = GetController<TreasureInfoController>(GameViewTag.treasureInfo);
            controller.SetViewData(baseEquip as Treasure);
            controller.onCloseHandler = () =>
            {
                SetViewActive(true);
            };
            controller.SetViewActive(true);
        }
    }

    private void OnSelectMenuItemHandler(int curItemIndex)
    {
        var window = GameView<SelectMaterialWindow>();
        mSelectMenuIndex = curItemIndex;
        ChangeItemCategory();
        // Only mode 1 passes the first pick to the left panel; otherwise it passes null.
        window.SetLeftActive(curItemIndex, mSelectOpIndex == 1 && mTempSelectCardsList.Count > 0 ? mTempSelectCardsList[0] : null);
    }

    private List<ICard> GetShowCardsByMenuIndex(int menuIndex)
    {
        // Chooses by the current mSelectMenuIndex: 0 heroes, 1 normal equipment, 2 treasures, 3
        // magic weapons. Any other index gets a fresh empty list.
        switch (mSelectMenuIndex)
        {
            case 0:
                return ShowedHeroCards;
            case 1:
                return ShowedNormalEquipCards;
            case 2:
                return ShowedTreasureCards;
            case 3:
                return ShowedMagicWeaponCards;
            default:
                return new List<ICard>();
        }
    }

    private void ChangeItemCategory()
    {
        List<ICard> changeCards = GetShowCardsByMenuIndex(mSelectMenuIndex);
        FilterAndSetData(changeCards);
    }

    private void FilterAndSetData(List<ICard> cards)
    {
        var window = GameView<SelectMaterialWindow>();
        // Heroes use their own SetData overload. The other three menus pass the menu index as the
        // type that SelectMaterialEquipItem.SetData switches on. In mode 1 the first pick is
        // passed along, otherwise null.
        switch (mSelectMenuIndex)
        {
            case 0:
                window.SetData(new ArrayList(cards), OnClickItemHandler, OnClickItemHeadHandler, mSelectOpIndex == 1 && mTempSelectCardsList.Count > 0 ? mTempSelectCardsList[0] : null);
                break;
            case 1:
                window.SetData(new ArrayList(cards), 1, OnClickEquipItemHandler, OnClickEquipHeadHandler, mSelectOpIndex == 1 && mTempSelectCardsList.Count > 0 ? mTempSelectCardsList[0] : null);
                break;
            case 2:
                window.SetData(new ArrayList(cards), 2, OnClickEquipItemHandler, OnClickEquipHeadHandler, mSelectOpIndex == 1 && mTempSelectCardsList.Count > 0 ? mTempSelectCardsList[0] : null);
                break;
            case 3:
                window.SetData(new ArrayList(cards), 3, OnClickEquipItemHandler, OnClickEquipHeadHandler, mSelectOpIndex == 1 && mTempSelectCardsList.Count > 0 ? mTempSelectCardsList[0] : null);
                break;
            default:
                break;
        }

        // Redraws the selection as a menu change, treating every menu except 0 as equipment.
        SetSelectedItems(mSelectMenuIndex != 0, true);
    }

    #region 按钮事件响应
    /// <summary>
    /// 获取卡牌的培养加成
    /// </summary>
    /// <param name="card"></param> 
    /// <returns></returns>
    public List<EquipShowAttrValue> OnGetRefineShowAttrHandler(Treasure card)
    {
        // Delegates to the ITreasure module. The window receives this method in
        // OnClickEquipItemHandler.
        ITreasure equipMdl = GetGameModule<ITreasure>();
        var eqiupAttList = equipMdl.GetRefineShowAttr(card);
        return eqiupAttList;
    }

    /// <summary>
    /// 获取兵书BUFF描述
    /// </summary>
    /// <param name="buffId"></param> 
    /// <returns></returns>
    public Match.BuffInfo OnGetBuffInfoHandler(int buffId)
    {
        // Delegates to the IGenerals module. The window receives this method in
        // OnClickEquipItemHandler as its buff lookup.
        IGenerals gal = GetGameModule<IGenerals>();
        return gal.GetBuffInfo(buffId);
    }

    #endregion
}
