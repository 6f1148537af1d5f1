/*
 * Drives the smelting furnace screen, which has a refine menu (index 0) and a rebirth menu (index
 * 1). On open it loads the player's generals, equipment, treasures and magic weapons from game
 * modules, sorts them, and filters them per menu through IRefineFurnace eligibility checks. The
 * player fills a per-menu selection either on the separate material-selection page or with the
 * quick-add buttons, which page through eligible cards five at a time. The action button sends a
 * refine request for all selected ids or a rebirth request for the first card; the module
 * callbacks play an effect, then the reward page opens and the selection is reset.
 */
using UnityEngine;
using Spark;
using System;
using System.Collections.Generic;

public class SmeltingFurnaceController : GameUIController
{
    /// <summary>
    /// When true at open, OnOpenView keeps the current selection and menu instead of clearing them;
    /// it goes back to false on close, in ClearData and whenever a rebirth selection is assigned.
    /// </summary>
    public bool SelectPageEnter;

    /// <summary>
    /// Unfiltered, sorted material lists rebuilt by UpdateMeterialLists; the Showed* properties
    /// filter them for the active menu.
    /// </summary>
    private List<ICard> mHeroCards;
    private List<ICard> mNormalEquipCards;
    private List<ICard> mTreasureCards;
    private List<ICard> mMagicWeaponCards;

    /// <summary>
    /// 0 is the refine menu and 1 the rebirth menu; it picks the filter in the Showed* properties,
    /// which selection list SelectCards uses and which titles and texts are shown.
    /// </summary>
    private int mSelectMenuIndex;
    /// <summary>
    /// Material type of the current selection, also used as the request type and to pick colours,
    /// prices and bag checks; SetSelectMaterialType leaves it unchanged when given -1, so it can
    /// outlive an emptied selection.
    /// </summary>
    public RefineType SelectMaterialType;

    /// <summary>
    /// Each read runs FindAll and so builds a new list; changing the returned list does not touch
    /// mHeroCards.
    /// </summary>
    public List<ICard> ShowedHeroCards
    {
        get
        {
            if (mSelectMenuIndex == 0)
            {
                return mHeroCards.FindAll(p => GetGameModule<IRefineFurnace>().GeneralCanRefine(p as GeneralsCard));
            }
            else
            {
                return mHeroCards.FindAll(p => GetGameModule<IRefineFurnace>().GeneralCanRebirth(p as GeneralsCard));
            }
        }
    }

    public List<ICard> ShowedNormalEquipCards
    {
        get
        {
            if (mSelectMenuIndex == 0)
                return mNormalEquipCards.FindAll(p => GetGameModule<IRefineFurnace>().EquipCanRefine(p as Equip));
            else
                return mNormalEquipCards.FindAll(p => GetGameModule<IRefineFurnace>().EquipCanRebirth(p as Equip));
        }
    }

    public List<ICard> ShowedTreasureCards
    {
        get
        {
            if (mSelectMenuIndex == 0)
            {
                return mTreasureCards.FindAll(p => GetGameModule<IRefineFurnace>().TreasureCanRefine(p as Treasure));
            }
            else
            {
                return mTreasureCards.FindAll(p => GetGameModule<IRefineFurnace>().TreasureCanRebirth(p as Treasure));
            }
        }
    }
    /// <summary>
    /// Magic weapons can only be refined; in the rebirth menu this returns null rather than an
    /// empty list.
    /// </summary>
    public List<ICard> ShowedMagicWeaponCards
    {
        get
        {
            if (mSelectMenuIndex == 0)
                return mMagicWeaponCards.FindAll(p => GetGameModule<IRefineFurnace>().MagicWeaponCanRefine(p as MagicWeapon));
            else
                return null;
        }
    }

    /// <summary>
    /// Separate selections for refine and rebirth; after any assignment through SelectCards at most
    /// one of them holds cards.
    /// </summary>
    private List<ICard> mSelectSmeltings = new List<ICard>();
    private List<ICard> mSelectRebirths = new List<ICard>();
    public List<ICard> SelectCards
    {
        // Returns the live list of the active menu, so callers such as OnIncreaseSlectCardHandler
        // edit the selection directly through it.
        get
        {
            if (mSelectMenuIndex == 0)
                return mSelectSmeltings;
            else
                return mSelectRebirths;
        }
        // Clears both selections, then copies the given cards into the active menu's list; null
        // just clears.
        set
        {
            mSelectSmeltings.Clear();
            mSelectRebirths.Clear();
            if (value != null)
            {
                if (mSelectMenuIndex == 0)
                {
                    mSelectSmeltings.AddRange(value);
                }
                else
                {
                    mSelectRebirths.AddRange(value);
                    // Assigning a rebirth selection also clears SelectPageEnter; a refine
                    // selection leaves the flag as it is.
                    SelectPageEnter = false;
                }
            }
        }
    }

    protected override void OnOpenView()
    {
        ShowMenu(true, OnCloseHandler);

        SmeltingFurnaceWindow win = GameView<SmeltingFurnaceWindow>();
        // Both menu handlers are set with = and so replace any handler already on these
        // components; the button handlers are added here and removed in OnCloseView as pairs.
        win.menuComp.onSeletItemTriggerHandler = OnSelectMenuItemHandler;
        win.menuBatchComp.onSeletItemTriggerHandler = OnSelectQuickMenuItemHandler;
        EventDelegate.Add(win.rulesBtn.onClick, OnOpenRules);
        EventDelegate.Add(win.goShoppBtn.onClick, OnGoShoping);
        EventDelegate.Add(win.doBtn.onClick,OnRequest);
        UIEventListener.Get(win.stopWidgetObj).onClick = StopSmeltEffect;

        // Coming back from the material-selection page keeps the selection; any other open starts
        // in the refine menu with nothing selected and the quick-add cursor reset.
        if (!SelectPageEnter)
            ClearData();
        // Set after ClearData so the menu highlight matches the reset or kept index.
        win.menuComp.selectIndex = mSelectMenuIndex;
       
        UpdateMeterialLists();
        SwitchMenu();

        // Assigned with =, replacing any callback the module already holds; OnCloseView removes
        // them again with -=.
        GetGameModule<IRefineFurnace>().mOnRefineUICB = OnRefineUICB;
        GetGameModule<IRefineFurnace>().mOnRebirthUICB = OnRebirthUICB;
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false);
        SmeltingFurnaceWindow win = GameView<SmeltingFurnaceWindow>();
        win.menuComp.onSeletItemTriggerHandler -= OnSelectMenuItemHandler;
        win.menuBatchComp.onSeletItemTriggerHandler -= OnSelectQuickMenuItemHandler;
        EventDelegate.Remove(win.rulesBtn.onClick, OnOpenRules);
        EventDelegate.Remove(win.goShoppBtn.onClick, OnGoShoping);
        EventDelegate.Remove(win.doBtn.onClick, OnRequest);
        UIEventListener.Get(win.stopWidgetObj).onClick -= StopSmeltEffect;
        win.Dispose(OnClickItemHandler, SmeltEffectComplete, RebirthEffectOver);
        GetGameModule<IRefineFurnace>().mOnRefineUICB -= OnRefineUICB;
        GetGameModule<IRefineFurnace>().mOnRebirthUICB -= OnRebirthUICB;
        // Cleared so the next open resets the data unless the flag is set again; quickAddIndex -1
        // makes the next quick add derive its page from the selection.
        SelectPageEnter = false;
        quickAddIndex = -1;
    }   
    /// <summary>
    /// Result of SendRefineRequest. On success the rewards are kept until the smelt effect ends and
    /// SmeltEffectComplete shows them; a nonzero code goes to ProcessErrorCode and leaves the
    /// selection as it was.
    /// </summary>
    private void OnRefineUICB(int error_code, RefineType type, List<ResourceRewardInfo> rewards)
    {
        if (error_code == 0)
        {
            this.rewards = rewards;
            SmeltingFurnaceWindow win = GameView<SmeltingFurnaceWindow>();
            win.PlaySmeltEffect();
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    private void SmeltEffectComplete()
    {
        ShowRewardPage(rewards);
    }

    private void StopSmeltEffect(GameObject go)
    {
        SmeltingFurnaceWindow win = GameView<SmeltingFurnaceWindow>();
        win.StopPlaySmeltEffect();
    }

    /// <summary>
    /// Rewards of the last successful refine or rebirth, held between the server callback and the
    /// end of the effect.
    /// </summary>
    private List<ResourceRewardInfo> rewards;
    /// <summary>
    /// Resets this screen before opening the reward page, so the consumed cards are already gone
    /// from the lists; the title follows the active menu.
    /// </summary>
    private void ShowRewardPage(List<ResourceRewardInfo> rewards)
    {
        Reset();
        TreasureRewardController trc = GetController<TreasureRewardController>(GameViewTag.treasureReward);
        trc.rewardList = rewards;
        trc.Tittle = mSelectMenuIndex == 0 ? LanguageMgr.languageData.smeltFce_refineAcquire : LanguageMgr.languageData.smeltFce_rebirthAcquire;
        trc.Content = string.Empty;
        trc.SetViewActive(true);
    }

    /// <summary>
    /// The selection is cleared before the lists are rebuilt and SwitchMenu runs, so the redraw
    /// shows an empty selection and the quick-add labels return to their add texts.
    /// </summary>
    private void Reset()
    {
        SelectCards = null;
        UpdateMeterialLists();
        SwitchMenu();
    }

   
    /// <summary>
    /// Same flow as OnRefineUICB, except that the UI is locked while the rebirth effect plays.
    /// </summary>
    private void OnRebirthUICB(int error_code, RefineType type, List<ResourceRewardInfo> rewards)
    {
        if (error_code == 0)
        {
            this.rewards = rewards;
            SmeltingFurnaceWindow win = GameView<SmeltingFurnaceWindow>();  
            LockUI();
            win.PlayRebitrhEffect();           
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }
    /// <summary>
    /// Runs when the rebirth effect ends, releasing the lock taken in OnRebirthUICB before the
    /// reward page opens.
    /// </summary>
    private void RebirthEffectOver()
    {
        UnLockUI();
        ShowRewardPage(rewards);
    }
    /// <summary>
    /// Removes the first selected card whose mId matches from the active selection; once the
    /// selection is empty the action button is disabled, and the cost box is hidden after any
    /// removal.
    /// </summary>
    private void OnIncreaseSlectCardHandler(ICard card)
    {
        for (int i = 0; i < SelectCards.Count; i++)
        {
            if(card.mId == SelectCards[i].mId)
            {
                SelectCards.RemoveAt(i);
                SmeltingFurnaceWindow win = GameView<SmeltingFurnaceWindow>();
                win.doBtn.isEnabled = 0 != SelectCards.Count;
                NGUITools.SetActive(win.costBox.gameObject, false);
                break;
            }
        }
    }

    /// <summary>
    /// Rebuilds all four lists from the game modules, each sorted with order false, which reverses
    /// every key of its comparer's default direction (for generals: ascending quality, level,
    /// template id and id).
    /// </summary>
    private void UpdateMeterialLists()
    { 
        var generals = GetGameModule<IGenerals>().GetGenerals();
        generals.Sort(new GeneralsComparer2(false));
        mHeroCards = ConvertToICardList(generals);
        var equips = GetGameModule<IEquip>().mEquipList;
        equips.Sort(new EquipComparer2(false));
        mNormalEquipCards = ConvertToICardList(equips);
        var treasures = GetGameModule<ITreasure>().mTreasureList;
        treasures.Sort(new TreasureComparer2(false));
        mTreasureCards = ConvertToICardList(treasures);

        var magicWeapons = GetGameModule<IMagicWeapon>().mMagicWeaponList;
        magicWeapons.Sort(new MagiceWeaponComparer2(false));
        mMagicWeaponCards = ConvertToICardList(magicWeapons);
    }

    /// <summary>
    /// Elements that are not ICard become null entries instead of being skipped, so the result
    /// always has the input's count.
    /// </summary>
    public static List<ICard> ConvertToICardList<T>(List<T> subCardList)
    {
        List<ICard> cardList = new List<ICard>();
        for (int i = 0, count = subCardList.Count; i < count; i++)
        {
            cardList.Add(subCardList[i] as ICard);
        }
        return cardList;
    }

    /// <summary>
    /// A tap on the menu already active does nothing; a change only redraws, and both selections
    /// are kept.
    /// </summary>
    private void OnSelectMenuItemHandler(int curMenuIndex)
    {
        if (mSelectMenuIndex != curMenuIndex)
        {
            mSelectMenuIndex = curMenuIndex;
            SwitchMenu();
        }
    }

    private void SwitchMenu()
    {
        UpdateQuickAddBtnLabel();
        ShowSelectedItems();
    }

    /// <summary>
    /// All four labels return to their add texts first, then only the label of the current type
    /// gets its change text. The condition can hold only in the refine menu, because in the rebirth
    /// menu SelectCards is mSelectRebirths itself.
    /// </summary>
    private void UpdateQuickAddBtnLabel()
    {
        SmeltingFurnaceWindow win = GameView<SmeltingFurnaceWindow>();  
        win.quickAddHeroLabel.text = LanguageMgr.languageData.smeltFce_addHero; 
        win.quickAddEquipLabel.text = LanguageMgr.languageData.smeltFce_addEquip;
        win.quickAddTreasureLabel.text = LanguageMgr.languageData.smeltFce_addTreasure;
        win.quickAddMagicWeaponLabel.text = LanguageMgr.languageData.smeltFce_addMagicWeapon;

        if (SelectCards.Count > 0 && mSelectRebirths.Count == 0)
        {
            switch (SelectMaterialType)
            {
                case RefineType.RT_General:
                    win.quickAddHeroLabel.text = LanguageMgr.languageData.smeltFce_changeHero;
                    break;
                case RefineType.RT_Equip:
                    win.quickAddEquipLabel.text = LanguageMgr.languageData.smeltFce_changeEquip;
                    break;
                case RefineType.RT_Treasure:
                    win.quickAddTreasureLabel.text = LanguageMgr.languageData.smeltFce_changeTreasure;
                    break;
                case RefineType.RT_MagicWeapon:
                    win.quickAddMagicWeaponLabel.text = LanguageMgr.languageData.smeltFce_changeMagicWeapon;
                    break;
            }
        }

        // Highlights the batch-menu item of the current type, or none (-1) when nothing is
        // selected.
        SetSelectMaterialType(SelectCards.Count <= 0 ? -1 : (int)SelectMaterialType);
    }

    /// <summary>
    /// Last index passed to SetSelectMaterialType, -1 for none; unlike SelectMaterialType it
    /// records the cleared state.
    /// </summary>
    private int tempMaterialindex = -1;
    /// <summary>
    /// The index is cast straight to RefineType, so batch-menu positions equal enum values:
    /// OnSelectQuickMenuItemHandler passes 0 for generals, 1 for equipment, 2 for treasures and 3
    /// for magic weapons.
    /// </summary>
    private void SetSelectMaterialType(int index)
    {
        SmeltingFurnaceWindow win = GameView<SmeltingFurnaceWindow>();
        win.menuBatchComp.selectIndex = index;
        tempMaterialindex = index;
        if (index >= 0)
            SelectMaterialType = (RefineType)index;
    }

    private void ShowSelectedItems()
    {
        SmeltingFurnaceWindow win = GameView<SmeltingFurnaceWindow>();
        win.SetData(mSelectMenuIndex, SelectMaterialType, SelectCards, OnClickItemHandler, SmeltEffectComplete,RebirthEffectOver, OnIncreaseSlectCardHandler);
        // In the rebirth menu the cost box shows the price of the first selected card only, or -1
        // when the selection is empty.
        if (mSelectMenuIndex == 1)
        {
            win.SetCostNum(SelectCards.Count <= 0 ? -1 : GetRebirthPrice(SelectCards[0]));
        }
    }
   
    /// <summary>
    /// Opens the material-selection page with the active menu's filtered lists and selection, then
    /// hides this view; when it reopens, OnOpenView keeps that state only if SelectPageEnter is
    /// true.
    /// </summary>
    private void OnClickItemHandler(ICard card)
    {
        SelectMaterialController smc = GetController<SelectMaterialController>(GameViewTag.selectMaterial);
        smc.SelectMaterialType = GetCurMenuMaterialType();
        smc.ShowedHeroCards = ShowedHeroCards;
        smc.ShowedNormalEquipCards = ShowedNormalEquipCards;
        smc.ShowedTreasureCards = ShowedTreasureCards;
        smc.ShowedMagicWeaponCards = ShowedMagicWeaponCards;
        smc.SelectCards = SelectCards;
        smc.SelectOpIndex = mSelectMenuIndex;
        SetViewActive(false);
        smc.SetViewActive(true);
    }

    /// <summary>
    /// Both -1 (no type) and 0 give type 0, so the selection page starts on generals when no type
    /// is active.
    /// </summary>
    private RefineType GetCurMenuMaterialType()
    {        
        return (RefineType)(tempMaterialindex <= 0 ? 0 : tempMaterialindex);
    }

    private void OnOpenRules()
    {
        RuleController ruleCtrl = GetController<RuleController>(GameViewTag.rule);
        string tittleStr = mSelectMenuIndex == 0 ? LanguageMgr.languageData.smeltFce_refineIntroduce : LanguageMgr.languageData.smeltFce_rebirthIntroduce;
        string contentStr = mSelectMenuIndex == 0 ? LanguageMgr.languageData.smeltFce_refineRuleContent : LanguageMgr.languageData.smeltFce_rebirthRuleContent;
        ruleCtrl.title = tittleStr;
        ruleCtrl.content = contentStr;
        ruleCtrl.SetViewActive(true);
    }

    /// <summary>
    /// The mystic shop opens only at its required player level; below it a message box shows the
    /// shop name and that level, otherwise a shop info query is sent with the lobby menu's query
    /// state set to normal.
    /// </summary>
    private void OnGoShoping()
    {
        int mysticShopOpenLv = GetGameModule<IShop>().GetMysticOpenLevel();
        if(GetGameModule<IUser>().mUserInfo.mLevel < mysticShopOpenLv)
        {
            MessageBox(LanguageMgr.languageData.lmtAct_level_unenough, string.Format(
                 "<font name='UI/Font/FZDHTJW' size='22' color='#ea8d1a'>{0}</font> " + LanguageMgr.languageData.lmtAct_open_level_desc + "<font size='24'><b>{1}" + LanguageMgr.languageData.lmtAct_level + "</b></font>",
                 LanguageMgr.languageData.lobby_mysticShop, mysticShopOpenLv), CloseMessageBox, false, null, LanguageMgr.languageData.pveRewardBox_known);   
        }
        else
        {
            GetController<LobbyMenuController>(GameViewTag.lobbyMenu).queryShopInfoState = LobbyMenuController.QueryShopInfoState.normal;
            GetGameModule<IShop>().SendQueryShopBuyInfoRequest(ShopType.ST_Mystic);
        }       
    }

    /// <summary>
    /// Page cursor for quick add: the next call returns cards from position quickAddIndex*5. -1
    /// means the page must be derived from the current selection, 0 restarts at the first page.
    /// </summary>
    private int quickAddIndex = -1;
    /// <summary>
    /// Tapping a type other than the current one restarts paging at 0. If the tapped type has no
    /// eligible material, a tip is shown instead and the selection is left untouched.
    /// </summary>
    private void OnSelectQuickMenuItemHandler(int curItemIndex)
    {
        if (SelectMaterialType != (RefineType)curItemIndex)
        {
            quickAddIndex = 0;
        }

        switch (curItemIndex)
        {
            case 0:
                if (ShowedHeroCards.Count == 0)
                {
                    ShowMessageTip(LanguageMgr.languageData.smeltFce_noMaterialDesc);
                    SmeltingFurnaceWindow win0 = GameView<SmeltingFurnaceWindow>();
                    // The tapped empty type is unhighlighted and the type of the existing
                    // selection, found from the first selected card's class, is highlighted again;
                    // with nothing selected no item stays highlighted.
                    win0.menuBatchComp.selectItems[0].state = UISelectItem.State.normal;
                    if (SelectCards.Count > 0)
                    {
                        if (SelectCards[0] is Equip)
                        {
                            win0.menuBatchComp.selectItems[1].state = UISelectItem.State.selected;
                            SetSelectMaterialType(1);
                        }
                        else if (SelectCards[0] is Treasure)
                        {
                            win0.menuBatchComp.selectItems[2].state = UISelectItem.State.selected;
                            SetSelectMaterialType(2);
                        }
                        else if (SelectCards[0] is MagicWeapon)
                        {
                            win0.menuBatchComp.selectItems[3].state = UISelectItem.State.selected;
                            SetSelectMaterialType(3);
                        }
                    }
                }
                else
                {
                    // The type is set before DoQuickAdd so the labels and window refreshed by
                    // SwitchMenu use it.
                    SetSelectMaterialType(0);
                    DoQuickAdd(ShowedHeroCards);
                }
                break;
                   
            case 1:
                if (ShowedNormalEquipCards.Count == 0)
                {
                    ShowMessageTip(LanguageMgr.languageData.smeltFce_noMaterialDesc);
                    SmeltingFurnaceWindow win1 = GameView<SmeltingFurnaceWindow>();
                    win1.menuBatchComp.selectItems[1].state = UISelectItem.State.normal;
                    if (SelectCards.Count > 0)
                    {
                        if(SelectCards[0] is GeneralsCard)
                        {
                            win1.menuBatchComp.selectItems[0].state = UISelectItem.State.selected;
                            SetSelectMaterialType(0);
                        }
                        else if (SelectCards[0] is Treasure)
                        {
                            win1.menuBatchComp.selectItems[2].state = UISelectItem.State.selected;
                            SetSelectMaterialType(2);
                        }
                        else if (SelectCards[0] is MagicWeapon)
                        {
                            win1.menuBatchComp.selectItems[3].state = UISelectItem.State.selected;
                            SetSelectMaterialType(3);
                        }
                    }
                }
                else
                {
                    SetSelectMaterialType(1);
                    DoQuickAdd(ShowedNormalEquipCards);
                }
                break;
                
            case 2:
                if (ShowedTreasureCards.Count == 0)
                {
                    ShowMessageTip(LanguageMgr.languageData.smeltFce_noMaterialDesc);
                    SmeltingFurnaceWindow win2 = GameView<SmeltingFurnaceWindow>();
                    win2.menuBatchComp.selectItems[2].state = UISelectItem.State.normal;
                    if (SelectCards.Count > 0)
                    {
                        if (SelectCards[0] is GeneralsCard)
                        {
                            win2.menuBatchComp.selectItems[0].state = UISelectItem.State.selected;
                            SetSelectMaterialType(0);
                        }
                        else if (SelectCards[0] is Equip)
                        {
                            win2.menuBatchComp.selectItems[1].state = UISelectItem.State.selected;
                            SetSelectMaterialType(1);
                        }
                         else if (SelectCards[0] is MagicWeapon)
                        {
                            win2.menuBatchComp.selectItems[3].state = UISelectItem.State.selected;
                            SetSelectMaterialType(3);
                        }
                    }
                }
                else
                {
                    SetSelectMaterialType(2);
                    DoQuickAdd(ShowedTreasureCards);
                }
                break;
                
            case 3:
                if (ShowedMagicWeaponCards.Count == 0)
                {
                    ShowMessageTip(LanguageMgr.languageData.smeltFce_noMaterialDesc);
                    SmeltingFurnaceWindow win3 = GameView<SmeltingFurnaceWindow>();
                    win3.menuBatchComp.selectItems[3].state = UISelectItem.State.normal;
                    if (SelectCards.Count > 0)
                    {
                        if (SelectCards[0] is GeneralsCard)
                        {
                            win3.menuBatchComp.selectItems[0].state = UISelectItem.State.selected;
                            SetSelectMaterialType(0);
                        }
                        else if (SelectCards[0] is Equip)
                        {
                            win3.menuBatchComp.selectItems[1].state = UISelectItem.State.selected;
                            SetSelectMaterialType(1);
                        }
                        else if (SelectCards[0] is Treasure)
                        {
                            win3.menuBatchComp.selectItems[2].state = UISelectItem.State.selected;
                            SetSelectMaterialType(2);
                        }
                    }
                }
                else
                {
                    SetSelectMaterialType(3);
                    DoQuickAdd(ShowedMagicWeaponCards);
                }
                break;
        }
    }

    /// <summary>
    /// Takes the next page of up to five cards; if it is exactly the five already selected, it
    /// takes one more page, so a tap moves past the current selection.
    /// </summary>
    private void DoQuickAdd(List<ICard> cards)
    {
        List<ICard> ll = QuickAdd(cards);
        if (SelectCardEqualAddCard(ll))
        {
            ll = QuickAdd(cards);
        }
        SelectCards = ll;
        SwitchMenu();
    }

    /// <summary>
    /// With the cursor at -1 and five cards selected, each selected card's position in cards is
    /// divided by 5; if all fall on one page, that page is the start, otherwise 0. Example: a
    /// selection at positions 5 to 9 gives page 1, this call returns 5 to 9 again, and DoQuickAdd
    /// calls once more for 10 to 14. A card missing from cards has IndexOf -1, and -1/5 is 0 in
    /// integer division, so it counts as page 0.
    /// </summary>
    private List<ICard> QuickAdd(List<ICard> cards)
    {
        if (quickAddIndex == -1)
        {
            int count1 = SelectCards.Count;
            if (count1 == 5)
            {
                {
                    int index = -1;
                    for (int i = 0; i < count1; i++)
                    {
                        if (index == -1)
                        {
                            index = cards.IndexOf(SelectCards[i]) / 5;
                        }
                        else if (index != (cards.IndexOf(SelectCards[i]) / 5))
                        {
                            index = -1;
                            break;
                        }
                    }
                    quickAddIndex = index == -1 ? 0 : index;
                }
            }
            else
            {
                quickAddIndex = 0;
            }
        }
        
        int id;
        // Past the end the cursor wraps: with 12 cards and cursor 2 this returns positions 10 and
        // 11 and sets 3; the next call finds 12 > 15 false, returns 0 to 4 and sets 1. An empty
        // list gives an empty range.
        if (cards.Count > quickAddIndex * 5)
        {
            id = quickAddIndex * 5;
            quickAddIndex++;
        }
        else
        {
            id = 0;
            quickAddIndex = 1;
        }
        return cards.GetRange(id, Math.Min(5, cards.Count - id));
    }

    /// <summary>
    /// True only when both hold exactly five cards with equal mId in the same order; a shorter last
    /// page never counts as equal.
    /// </summary>
    private bool SelectCardEqualAddCard(List<ICard> addCards)
    {
        if (SelectCards.Count == 5 && addCards.Count == 5)
        {
            for (int i = 0; i < 5; i++)
            {
                if (SelectCards[i].mId != addCards[i].mId)
                    return false;
            }
            return true;
        }
        return false;
    }
   
    /// <summary>
    /// Refine ids collected by OnRequest; the confirm lambda reads this field when pressed, so it
    /// sends whatever the list holds at that moment.
    /// </summary>
    private List<int> ids = new List<int>();
    /// <summary>
    /// Refine sends every selected id at once; rebirth sends only the first selected card.
    /// </summary>
    private void OnRequest()
    {
        if (mSelectMenuIndex == 0)
        {
            ids.Clear();
            string s = string.Empty;
            for (int i = 0; i < SelectCards.Count; i++)
            {
                ids.Add(SelectCards[i].mId);
                // Cards worth a warning are five-star ones for generals, equipment and treasures,
                // and quality 12 or more for magic weapons. Their coloured names are joined with 、
                // and shown in a confirm box before the request; with none, the request goes out
                // at once.
                if (SelectMaterialType != RefineType.RT_MagicWeapon)
                {
                    if (SelectCards[i].mStar == 5)
                    {
                        string color0 = GetMaterialQuaColor(SelectCards[i].mQua);
                        if (s.Length > 0)
                        {
                            s += "、<font name='UI/Font/FZDHTJW' size='22' color='" + color0 + "'>" + SelectCards[i].mName + "</font>";
                        }
                        else
                        {
                            s += "<font name='UI/Font/FZDHTJW' size='22' color='" + color0 + "'>" + SelectCards[i].mName + "</font>";
                        }
                    }

                }
                else
                {
                    if (SelectCards[i].mQua >= 12)
                    {
                        string color1 = GetMaterialQuaColor(SelectCards[i].mQua); 
                        if (s.Length > 0)
                        {
                            s += "、<font name='UI/Font/FZDHTJW' size='22' color='" + color1 + "'>" + SelectCards[i].mName + "</font>";
                        }
                        else
                        {
                            s += "<font name='UI/Font/FZDHTJW' size='22' color='" + color1 + "'>" + SelectCards[i].mName + "</font>";
                        }
                    }
                }              
            }
           
            if (s.Length > 0)
            {
                string formatStr = string.Empty;
                if (SelectMaterialType == RefineType.RT_General) 
                {
                    formatStr = LanguageMgr.languageData.smeltFce_tipsFormatStr0;
                }
                else if (SelectMaterialType == RefineType.RT_MagicWeapon)
                {
                    formatStr = LanguageMgr.languageData.smeltFce_tipsFormatStr1;
                }
                else
                {
                    formatStr = LanguageMgr.languageData.smeltFce_tipsFormatStr2;
                }
                MessageBox(LanguageMgr.languageData.smeltFce_smelTip,
                    string.Format(formatStr, s, GetMeterialName(SelectMaterialType)),
                    () =>
                    {
                        CloseMessageBox();
                        DoRequest(ids);
                    }, true);
            }
            else
            {
                DoRequest(ids);
            }
        }
        else
        {
           DoRequest(SelectCards[0]);
        }
        
    }
    
    /// <summary>
    /// The colour table follows SelectMaterialType, not the card's class; equipment, treasures and
    /// any other type share one table.
    /// </summary>
    private string GetMaterialQuaColor(int qua)
    {
        string color = string.Empty;
        switch (SelectMaterialType)
        {
            case RefineType.RT_General:
                color = NGUIText.EncodeColor(CardUtil.GetGeneralCardTextColor(qua));
                break;
            case RefineType.RT_MagicWeapon:
                color = NGUIText.EncodeColor(CardUtil.GetMagicCardTextColor(qua));
                break;
            case RefineType.RT_Equip:
            case RefineType.RT_Treasure:
            default:
                color = NGUIText.EncodeColor(CardUtil.GetEquipTreasureCardTextColor(qua));
                break;
        }
        return color;
    }
    
    /// <summary>
    /// Stops the card smelt effect before sending; the result comes back through the mOnRefineUICB
    /// callback set in OnOpenView.
    /// </summary>
    private void DoRequest(List<int> ids)
    {
        SmeltingFurnaceWindow win = GameView<SmeltingFurnaceWindow>();
        win.SetCardSmeltEffect(false);
        GetGameModule<IRefineFurnace>().SendRefineRequest(SelectMaterialType, ids);
    }

    /// <summary>
    /// Bags that must have room before a rebirth; magic weapons and other types get an empty list,
    /// so CheckPackageCapacity passes for them.
    /// </summary>
    private List<PackageType> GetCheckPackageType()
    {
        List<PackageType> typelist = new List<PackageType>();
        switch (SelectMaterialType)
        {
            case RefineType.RT_General:
                typelist.Add(PackageType.PKG_Item);
                typelist.Add(PackageType.PKG_TREASURE);
                typelist.Add(PackageType.PKG_GENERAL);
                break;
            case RefineType.RT_Equip:
                typelist.Add(PackageType.PKG_Item);
                break;
            case RefineType.RT_Treasure:
                typelist.Add(PackageType.PKG_Item);
                typelist.Add(PackageType.PKG_TREASURE);
                break;
        }
        return typelist;
    }

    /// <summary>
    /// Diamond cost chosen by SelectMaterialType; types without a case cost 0.
    /// </summary>
    private int GetRebirthPrice(ICard card)
    {
        int rebirth_price = 0;
        IRefineFurnace rebirthUtility = GetGameModule<IRefineFurnace>();
        switch (SelectMaterialType)
        {
            case RefineType.RT_General:
                rebirth_price = rebirthUtility.GetGeneralRebirthCostDiamond(card as GeneralsCard);
                break;
            case RefineType.RT_Equip:
                rebirth_price = rebirthUtility.GetEquipRebirthCostDiamond(card as Equip);
                break;
            case RefineType.RT_Treasure:
                rebirth_price = rebirthUtility.GetTreasureRebirthCostDiamond(card as Treasure);
                break;
        }
        return rebirth_price;
    }

    /// <summary>
    /// Display name of a material type, used in the refine warning text; unknown types give an
    /// empty string.
    /// </summary>
    public static string GetMeterialName(RefineType type)
    {
        switch (type)
        {
            case RefineType.RT_General:
                return LanguageMgr.languageData.geneInfo_generalStr;
                
            case RefineType.RT_Equip:
                return LanguageMgr.languageData.equip_equipStr;
                
            case RefineType.RT_Treasure:
                return LanguageMgr.languageData.treasure_treasureStr;
            case RefineType.RT_MagicWeapon:
                return LanguageMgr.languageData.formation_magicWeaponNum;
            default:
                return string.Empty;
        }
    }


    /// <summary>
    /// Checks diamonds first, then bag room; when a bag is full this method itself shows nothing
    /// and sends nothing. The request with the card's id goes out only after the player confirms.
    /// </summary>
    private void DoRequest(ICard card)
    {
        int rebirth_price = GetRebirthPrice(card);
        if (GetGameModule<IUser>().mUserInfo.mDiamond >= rebirth_price)
        {
            if (CheckPackageCapacity())
            {
                MessageBox(LanguageMgr.languageData.smeltFce_rebirthSure, string.Format(LanguageMgr.languageData.smeltFce_rebitthSureGold, rebirth_price, NGUIText.EncodeColor32(CardUtil.GetICardTextColor(card.mQua, card.mCardType)), card.mName), () =>
                    {
                        CloseMessageBox();
                        IRefineFurnace rebirthUtility = GetGameModule<IRefineFurnace>();
                        rebirthUtility.SendRebirthRequest(SelectMaterialType, card.mId);
                    }, true);
            }
           
        }
        else
        {
            ShowMessageTip(LanguageMgr.languageData.activityPve_NoMoney);
        }
    }

    /// <summary>
    /// Returns false at the first bag type that fails; an empty type list returns true.
    /// </summary>
    private bool CheckPackageCapacity()
    {
        List<PackageType> typelist = GetCheckPackageType();
        IUser _mgr = GetGameModule<IUser>();
        BagLogicController logiccontroller = GetController<BagLogicController>(GameViewTag.bagLogic);
        for (int i = 0; i < typelist.Count; i++)
        {
            if (!logiccontroller.CheckHandleBagCapactity(typelist[i]))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Closing the screen goes back to the lobby main view.
    /// </summary>
    private void OnCloseHandler()
    {
        SetViewActive(false);
        LobbyMainController mainController = GetController<LobbyMainController>(GameViewTag.lobbyMain);
        mainController.SetViewActive(true);
    }

    /// <summary>
    /// SetSelectMaterialType(-1) clears the highlight and tempMaterialindex but keeps the old
    /// SelectMaterialType; the menu returns to refine, and the quick-add cursor is derived afresh
    /// on the next quick add.
    /// </summary>
    private void ClearData() 
    {
        SetSelectMaterialType(-1); 
        mSelectMenuIndex = 0; 
        quickAddIndex = -1;
        SelectPageEnter = false;
        SelectCards = null;
    }
}
