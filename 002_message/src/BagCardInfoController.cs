/*
 * Drives the bag's card detail screen for one selected card from a list. It fills the window with
 * data and a set of callbacks, and the window calls back here when the player taps an equipment
 * slot or asks to awaken, level up, advance or manage pets. Tapping a slot hides this screen and
 * opens a selector or upgrade screen, whose callback hands the chosen item to
 * OnSelectEquipCallHandler; that method rebuilds the full slot list and sends it through the
 * generals module. The one-click buttons instead pick the best free item for each slot and send
 * only the slots that change. Before each send, a snapshot of the card's six stats goes into
 * mCurCardShowAttr. When the module reports success, the result handler reopens this screen and
 * shows the new stats minus that snapshot.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 背包物品卡片信息界面 
/// </summary>
public class BagCardInfoController : GameUIController 
{
    /// <summary>
    /// Card list set by SetShowCardList. It is passed unchanged to the window and to the awake,
    /// level-up and advance screens, so they can page through the same cards.
    /// </summary>
    private ArrayList mCardArrList;
    /// <summary>
    /// 当前选择的Card
    /// </summary>
    private GeneralsCard mCurSelectCard;
    /// <summary>
    /// 装备变化前的武将属性
    /// </summary>
    private CardChangeAttr mCurCardShowAttr;
    /// <summary>
    /// One-shot close callback. When set, CloseThis calls it and clears it instead of reopening the
    /// bag. A caller that wants a different return screen must set it again before each opening.
    /// </summary>
    public ControllerVoidDelegate onCloseHandler;
    /// <summary>
    /// Menu tab passed to the window on open and refresh. It starts at 1 and is updated by the
    /// window through ChangeMenuSelectHandler, so the window comes back on the last tab used.
    /// </summary>
    private int mMenuSelectIndex = 1;
    /// <summary>
    /// Write-only: the value is read only through the backing field when SetData is called.
    /// </summary>
    public int menuSelectIndex
    {
        set { mMenuSelectIndex = value; }
    }
    /// <summary>
    /// Shows the shared menu with CloseThis as its close action, then gives the window the current
    /// list, the selected card, every callback and the saved tab. Call SetShowCardList first, or
    /// the window gets whatever list and card the fields held before.
    /// </summary>
    protected override void OnOpenView()
    {
        ShowMenu(true, CloseThis);
        BagCardInfoWindow view = GameView<BagCardInfoWindow>();
        view.SetData(mCardArrList, mCurSelectCard, OnGetPetEquipSwitch, OnPrepareForPutOnEquipHandler,OnCardAwakeHandler,OnPetEquipHandler,OnPetChangeEquipHandler,OnReforceCardHandler, OnAdvenceCardHandler, OnGetAllEquipHandler, OnGetAllFightSpiritHandler, OnChangePageHandler, ChangeMenuSelectHandler,OnGetBlockStateDataHandler,OnGetBlockStateDataHandler,OnGetBuffInfoHandler, OnGetMoreBestEquip,mMenuSelectIndex);

        IGenerals generalModule = GetGameModule<IGenerals>();
    }
    /// <summary>
    /// Pushes the same data and callbacks as OnOpenView again without touching the menu. Used after
    /// a pet swap, so the window redraws with the card's current state.
    /// </summary>
    void RefreshData()
    {
        BagCardInfoWindow view = GameView<BagCardInfoWindow>();
        view.SetData(mCardArrList, mCurSelectCard, OnGetPetEquipSwitch, OnPrepareForPutOnEquipHandler, OnCardAwakeHandler, OnPetEquipHandler, OnPetChangeEquipHandler, OnReforceCardHandler, OnAdvenceCardHandler, OnGetAllEquipHandler, OnGetAllFightSpiritHandler, OnChangePageHandler, ChangeMenuSelectHandler, OnGetBlockStateDataHandler, OnGetBlockStateDataHandler,OnGetBuffInfoHandler, OnGetMoreBestEquip, mMenuSelectIndex);
    }

    /// <summary>
    /// Tells the window whether the pet equipment feature is open, by asking the pet module each
    /// time.
    /// </summary>
    private bool OnGetPetEquipSwitch()
    {
        return GetGameModule<IPet>().IsPetEquipOpen();
    }

    /// <summary>
    /// Hides this screen first, then returns either to the caller's screen through onCloseHandler
    /// or, by default, to the bag screen.
    /// </summary>
    private void CloseThis()
    {
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
            // Cleared after use, so a later close from a different entry point falls back to the
            // bag.
            onCloseHandler = null;
        }
        else
        {
            BagController bagController = GetController<BagController>(GameViewTag.bag);
            bagController.SetViewActive(true);
        }
    }

    /// <summary>
    /// Passes the callbacks given to SetData to the window's Dispose when the view closes.
    /// </summary>
    protected override void OnCloseView()
    {
        BagCardInfoWindow view = GameView<BagCardInfoWindow>();
        view.Dispose(OnPrepareForPutOnEquipHandler, OnGetPetEquipSwitch, OnCardAwakeHandler, OnPetEquipHandler, OnPetChangeEquipHandler, OnReforceCardHandler, OnAdvenceCardHandler, OnGetAllEquipHandler, OnGetAllFightSpiritHandler, OnChangePageHandler, ChangeMenuSelectHandler, OnGetBlockStateDataHandler, OnGetBlockStateDataHandler, OnGetBuffInfoHandler, OnGetMoreBestEquip);

        IGenerals generalModule = GetGameModule<IGenerals>();
    }

    /// <summary>
    /// Keeps mCurSelectCard in step with the card the window pages to. The slot, one-click and
    /// stat-difference code all act on this field.
    /// </summary>
    private void OnChangePageHandler(GeneralsCard card)
    {
        mCurSelectCard = card;
    }

    private Match.BuffInfo OnGetBuffInfoHandler(int buffId)
    {
        IGenerals generalModule = GetGameModule<IGenerals>();
        return generalModule.GetBuffInfo(buffId);
    }

    /// <summary>
    /// Answers the window's question about a fight spirit slot through ref parameters. openLev is
    /// written only when the slot is closed; when the slot is open, the caller's own value is left
    /// as it was.
    /// </summary>
    private void OnGetBlockStateDataHandler(GeneralsEquipPosType posType, ref bool isOpen, ref int openLev)
    {
        IGenerals generalsModule = GetGameModule<IGenerals>();
        isOpen = generalsModule.IsFightSpiritPosOpen(posType);
        if (isOpen == false)
        {
            openLev = generalsModule.GetFightSpiritPosOpenLevel(posType);
        }
    }

    /// <summary>
    /// Stores the list and the selected card that OnOpenView hands to the window.
    /// </summary>
    public void SetShowCardList(GeneralsCard selectGeneralCard, ArrayList generalsCardList)
    {
        mCardArrList = generalsCardList;
        mCurSelectCard = selectGeneralCard;
    }

    /// <summary>
    /// Handles a tap on one equipment slot of a card. An empty slot (equip null) opens a selector
    /// for that slot type. A filled slot opens the upgrade or operate screen for the item in it. In
    /// both branches this screen hides, and the child screen's callback ends in
    /// OnSelectEquipCallHandler.
    /// </summary>
    private void OnPrepareForPutOnEquipHandler(GeneralsCard card,BaseEquip equip, GeneralsEquipPosType posType)
    {
        if (equip == null)
        {
            // The tapped card becomes the current card before anything else, because the snapshot,
            // filters and later sends all read mCurSelectCard.
            mCurSelectCard = card;
            // For a card whose mMainCard is false, an empty magic weapon slot is ignored: no
            // selector opens and the screen stays visible.
            if (card.mMainCard == false)
            {
                if (posType == GeneralsEquipPosType.GEPT_MagicWeapon_Buddha || posType == GeneralsEquipPosType.GEPT_MagicWeapon_God || posType == GeneralsEquipPosType.GEPT_MagicWeapon_Monster)
                {
                    //副将的神识炼制武器没有
                    return;
                }
            }
            // Snapshot taken here so the stat difference shown after the change is measured from
            // the state before the selector opened.
            mCurCardShowAttr = GetCardShowAttr();
            // Every position ordered at or after GEPT_FightSpirit1 is treated as a fight spirit
            // slot. Closed ones only show a tip with the level at which they open.
            if (posType >= GeneralsEquipPosType.GEPT_FightSpirit1)
            {
                IGenerals generalsModule = GetGameModule<IGenerals>();
                if (generalsModule.IsFightSpiritPosOpen(posType))
                {
                    SetViewActive(false);
                    SelectFightSpiritController selectFightSpiritController = GetController<SelectFightSpiritController>(GameViewTag.selectFightSpirit);
                    // The module's result callback is attached only when an item was chosen. A
                    // null choice goes straight to OnSelectEquipCallHandler, which just reopens
                    // this screen.
                    selectFightSpiritController.OnSelectCallBack = (rBaseEquip) =>
                    {
                        if (rBaseEquip != null)
                        {
                            // Assigning with = replaces any delegate already held by the module
                            // field rather than adding to it.
                            generalsModule.mOnChangeChangeFightSpiritPosUICb = ChangeFightSpiritPosCallHandler;
                        }
                        OnSelectEquipCallHandler(rBaseEquip, posType);
                    };
                    // The selector receives the ids of items this card cannot wear in this slot.
                    selectFightSpiritController.filterIdList = GetFilterCardList(card, posType);
                    selectFightSpiritController.SetViewActive(true);
                }
                else
                {
                    ShowMessageTip(string.Format(LanguageMgr.languageData.pveLevelLimit, generalsModule.GetFightSpiritPosOpenLevel(posType)));
                }
            }
            else
            {
                SetViewActive(false);
                switch (posType)
                {
                    // Book and horse slots share the equipment selector with the other equip
                    // slots. They open it on index 1, while helmet, necklace, weapon and armor
                    // open it on index 0.
                    case GeneralsEquipPosType.GEPT_Book:
                    case GeneralsEquipPosType.GEPT_Horse:
                        {
                            SelectEquipController selectTreaController = GetController<SelectEquipController>(GameViewTag.selectEquip);
                            selectTreaController.OnSelectCallBack = (baseEquip) =>
                            {
                                if (baseEquip != null)
                                {
                                    GetGameModule<IGenerals>().mChangeChangeEquipPosUICb = ChangeEquipPosCallHandler;
                                }
                                OnSelectEquipCallHandler(baseEquip, posType);
                            };
                            selectTreaController.filterIdList = GetFilterCardList(card, posType);
                            selectTreaController.SetSelectIndex(1, true);
                            selectTreaController.SetViewActive(true);
                            break;
                        }
                    case GeneralsEquipPosType.GEPT_Helmet:
                    case GeneralsEquipPosType.GEPT_Necklace:
                    case GeneralsEquipPosType.GEPT_Weapon:
                    case GeneralsEquipPosType.GEPT_Armor:
                        {                           
                            SelectEquipController selectEquipController = GetController<SelectEquipController>(GameViewTag.selectEquip);
                            selectEquipController.OnSelectCallBack = (baseEquip) =>
                            {
                                if (baseEquip != null)
                                {
                                    GetGameModule<IGenerals>().mChangeChangeEquipPosUICb = ChangeEquipPosCallHandler;
                                }
                                OnSelectEquipCallHandler(baseEquip, posType);
                            };
                            selectEquipController.filterIdList = GetFilterCardList(card, posType);
                            selectEquipController.SetSelectIndex(0, true);
                            selectEquipController.SetViewActive(true);
                            break;
                        }
                    // The magic weapon selector gets the card and the converted weapon type
                    // instead of a filter list. It also gets a close handler that reopens this
                    // screen.
                    case GeneralsEquipPosType.GEPT_MagicWeapon_God:
                    case GeneralsEquipPosType.GEPT_MagicWeapon_Buddha:
                    case GeneralsEquipPosType.GEPT_MagicWeapon_Monster:
                         {
                          
                             SelectMagicWeaponController selectMagicWeaponController = GetController<SelectMagicWeaponController>(GameViewTag.selectMagicWeapon);
                             selectMagicWeaponController.mGeneralsCard = card;
                        	selectMagicWeaponController.mMagicWeaponType = CardUtil.ConventPosType(posType);
                        	selectMagicWeaponController.OnSelectCallBack = (baseEquip) =>
                        	{
                        	    if (baseEquip != null)
                        	    {
                        	        GetGameModule<IGenerals>().mChangeChangeEquipPosUICb = ChangeEquipPosCallHandler;
                        	    }
                        	    OnSelectEquipCallHandler(baseEquip, posType);
                        	};
                        	selectMagicWeaponController.onCloseHandler = () =>
                        	{
                        	    SetViewActive(true);
                        	};
                        	selectMagicWeaponController.SetViewActive(true);
                        	break;
                         }
                }
            }
        }
        else //穿戴位置上的装备
        {
            // A filled slot: a fresh snapshot is taken here, before the upgrade screen can unload
            // or replace the item.
            mCurCardShowAttr = GetCardShowAttr();
            SetViewActive(false);
            switch (posType)
            {
                case GeneralsEquipPosType.GEPT_Book:
                case GeneralsEquipPosType.GEPT_Horse:
                    {
                        // Book and horse items open the treasure screen. Its unload/replace
                        // callback passes the position and whether the item is put on, so an
                        // unload reaches OnSelectEquipCallHandler with isPutOn false.
                        TreasureOperateController treaOprController = GetController<TreasureOperateController>(GameViewTag.treasureOperate);
                        treaOprController.SetShowCard(equip, null, posType);
                        treaOprController.onUnLoadOrReplaceHandler = (rBaseEquip, rPos, isPutOn) =>
                        {
                            if (rBaseEquip != null)
                            {
                                GetGameModule<IGenerals>().mChangeChangeEquipPosUICb = ChangeEquipPosCallHandler; 
                            }
                            OnSelectEquipCallHandler(rBaseEquip, rPos, isPutOn);
                        };
                        treaOprController.onCloseHandler = () =>
                        {
                            SetViewActive(true);
                        };
                        treaOprController.SetViewActive(true);
                        break;
                    }
                case GeneralsEquipPosType.GEPT_Helmet:
                case GeneralsEquipPosType.GEPT_Necklace:
                case GeneralsEquipPosType.GEPT_Weapon:
                case GeneralsEquipPosType.GEPT_Armor:
                    {
                        EquipReforceController equipController = GetController<EquipReforceController>(GameViewTag.equipReforce);
                        // The equip upgrade screen gets the tapped item's id plus the ids of all
                        // BET_Equip items the current card is wearing.
                        equipController.SetShowCardIdList(equip.mId, false, true, GetEquipedCardIdList(mCurSelectCard.mId),0);
                        equipController.onCloseHandler = () =>
                        {
                            SetViewActive(true);
                        };
                        equipController.onUnLoadOrReplaceHandler = (rBaseEquip, rPos, isPutOn) =>
                        {
                            if (rBaseEquip != null)
                            {
                                GetGameModule<IGenerals>().mChangeChangeEquipPosUICb = ChangeEquipPosCallHandler;
                            }
                            OnSelectEquipCallHandler(rBaseEquip, rPos, isPutOn);
                        };
                        equipController.EquipPosType = posType;
                        equipController.SetViewActive(true);
                        break;
                    }
                case GeneralsEquipPosType.GEPT_MagicWeapon_God:
                case GeneralsEquipPosType.GEPT_MagicWeapon_Buddha:
                case GeneralsEquipPosType.GEPT_MagicWeapon_Monster:
                {
                    
                        MagicWeaponReforceController magicWeaponReforceController = GetController<MagicWeaponReforceController>(GameViewTag.magicWeaponReforce);
                        // The magic weapon screen gets the tapped item plus the ids of items in
                        // the card's three magic weapon slots.
                        magicWeaponReforceController.SetShowCardIdList(equip.mId, GetMagicWeaponCardList(mCurSelectCard.mId), true);
                        magicWeaponReforceController.onUnLoadOrReplaceHandler = (rBaseEquip, rPos, isPutOn) =>
                        {
                            if (rBaseEquip != null)
                            {
                                GetGameModule<IGenerals>().mChangeChangeEquipPosUICb = ChangeEquipPosCallHandler;
                            }
                            OnSelectEquipCallHandler(rBaseEquip, rPos, isPutOn);
                        };
                        magicWeaponReforceController.onCloseHandler = () =>
                        {
                            SetViewActive(true);
                        };
                        magicWeaponReforceController.SetViewActive(true);
                        break;
                    }
                case GeneralsEquipPosType.GEPT_FightSpirit1:
                case GeneralsEquipPosType.GEPT_FightSpirit2:
                case GeneralsEquipPosType.GEPT_FightSpirit3:
                case GeneralsEquipPosType.GEPT_FightSpirit4:
                case GeneralsEquipPosType.GEPT_FightSpirit5:
                case GeneralsEquipPosType.GEPT_FightSpirit6:
                case GeneralsEquipPosType.GEPT_FightSpirit7:
                case GeneralsEquipPosType.GEPT_FightSpirit8:
                    {
                        // The fight spirit screen gets the item cast to FightSpirit, the slot
                        // position, and canHandlePos set to true.
                        FightSpiritReforceController fightSpiritContro = GetController<FightSpiritReforceController>(GameViewTag.fightSpiritReforce);
                        fightSpiritContro.onUnLoadOrReplaceHandler = (rBaseEquip, rPos, isPutOn) =>
                        {
                            if (rBaseEquip != null)
                            {
                                GetGameModule<IGenerals>().mOnChangeChangeFightSpiritPosUICb = ChangeFightSpiritPosCallHandler;
                            }
                            OnSelectEquipCallHandler(rBaseEquip, rPos, isPutOn);
                        };
                        fightSpiritContro.fightSpirit = equip as FightSpirit;
                        fightSpiritContro.onCloseHandler = () =>
                        {
                            SetViewActive(true);
                        };
                        fightSpiritContro.canHandlePos = true;
                        fightSpiritContro.generalEquipPosType = posType;
                        fightSpiritContro.SetViewActive(true);
                        break;
                    }
            }
        }        
    }

    /// <summary>
    /// Returns the ids of items the card cannot put on at posType, checked through
    /// GeneralsCanPutOnEquip against the matching module's full list. A position outside the four
    /// handled groups gives an empty list.
    /// </summary>
    private List<int> GetFilterCardList(GeneralsCard card, GeneralsEquipPosType posType)
    {
        List<int> filterIdList = new List<int>();
        IGenerals generalsModule = GetGameModule<IGenerals>();
        switch (posType)
        {
            case GeneralsEquipPosType.GEPT_MagicWeapon_God:
            case GeneralsEquipPosType.GEPT_MagicWeapon_Buddha:
            case GeneralsEquipPosType.GEPT_MagicWeapon_Monster:
            {
                IMagicWeapon magicWeaponModule = GetGameModule<IMagicWeapon>();
                List<MagicWeapon> fitlerList = magicWeaponModule.mMagicWeaponList.FindAll(p => 
                {
                    return !generalsModule.GeneralsCanPutOnEquip(posType,card,p);
                });
                int filterCount = fitlerList.Count;
                for (int i = 0; i < filterCount; ++i)
                {
                    filterIdList.Add(fitlerList[i].mId);
                }
                break;
            } 
            case GeneralsEquipPosType.GEPT_Helmet:
            case GeneralsEquipPosType.GEPT_Necklace:
            case GeneralsEquipPosType.GEPT_Weapon:
            case GeneralsEquipPosType.GEPT_Armor:
            {
                IEquip equipModule = GetGameModule<IEquip>();
                List<Equip> fitlerList = equipModule.mEquipList.FindAll(p => 
                {
                    return !generalsModule.GeneralsCanPutOnEquip(posType,card,p);
                });
                int filterCount = fitlerList.Count;
                for (int i = 0; i < filterCount; ++i)
                {
                    filterIdList.Add(fitlerList[i].mId);
                }
                break;
            } 
            case GeneralsEquipPosType.GEPT_Book:
            case GeneralsEquipPosType.GEPT_Horse:
            {
                ITreasure treaModule = GetGameModule<ITreasure>();
                List<Treasure> fitlerList = treaModule.mTreasureList.FindAll(p => 
                {
                    return !generalsModule.GeneralsCanPutOnEquip(posType, card, p);
                });
                int filterCount = fitlerList.Count;
                for (int i = 0; i < filterCount; ++i)
                {
                    filterIdList.Add(fitlerList[i].mId);
                }
                break;
            } 
            case GeneralsEquipPosType.GEPT_FightSpirit1:
            case GeneralsEquipPosType.GEPT_FightSpirit2:
            case GeneralsEquipPosType.GEPT_FightSpirit3:
            case GeneralsEquipPosType.GEPT_FightSpirit4:
            case GeneralsEquipPosType.GEPT_FightSpirit5:
            case GeneralsEquipPosType.GEPT_FightSpirit6:
            case GeneralsEquipPosType.GEPT_FightSpirit7:
            case GeneralsEquipPosType.GEPT_FightSpirit8:
            {
                IFightSpirit fightModule = GetGameModule<IFightSpirit>();
                List<FightSpirit> fitlerList = fightModule.mFightSpiritList.FindAll(p => 
                {
                    return !generalsModule.GeneralsCanPutOnEquip(posType, card, p);
                });
                int filterCount = fitlerList.Count;
                for (int i = 0; i < filterCount; ++i)
                {
                    filterIdList.Add(fitlerList[i].mId);
                }
                break;
            } 
        }
        return filterIdList;
    }

    /// <summary>
    /// Opens awakening only when the card's own level has reached the awake module's open level.
    /// For example, with an open level of 50, a level 45 card gets the limit tip and this screen
    /// stays open.
    /// </summary>
    private void OnCardAwakeHandler(GeneralsCard card)
    {
        int level = card.mLevel;
        int openLevel = GetGameModule<IGeneralsAwake>().GetOpenLevel();

        if (level < openLevel)
        {
            ShowMessageTip(string.Format(LanguageMgr.languageData.cardAwake_levelLimit, openLevel));
            return;
        }
        SetViewActive(false);
        CardAwakeController cardAwakeController = GetController<CardAwakeController>(GameViewTag.cardAwake);
        cardAwakeController.SetShowCardList(card, mCardArrList);
        cardAwakeController.SetViewActive(true);

        
    }

    /// <summary>
    /// The pet feature is gated by the player's level, not the card's level. When the pet bag
    /// equips a pet, its stat values are shown on this window through ShowAttrChangeEffect.
    /// </summary>
    private void OnPetEquipHandler(GeneralsCard card)
    {
        int level = (int) GetGameModule<IUser>().mUserInfo.mLevel;
        int openLevel = GetGameModule<IPet>().GetOpenLevel();
        if (level < openLevel)
        {
            string message = string.Format(LanguageMgr.languageData.lobby_main_avatarleveltips, openLevel,LanguageMgr.languageData.lobby_petnest);
            ShowMessageTip(message);
            return;
        }
        SetViewActive(false);
        PetBagController petBagController = GetController<PetBagController>(GameViewTag.petBag);
        petBagController.SelectProtectGCard = card;
        petBagController.SetViewActive(true);
        petBagController.onCloseHandler = () =>
        {
            SetViewActive(true);
        };
        petBagController.onEquipPetHandler = (values) =>
        {
            ShowAttrChangeEffect(values);
        };
    }

    /// <summary>
    /// Opens the pet swap screen on top of this one without hiding it. On unload, the window data
    /// is pushed again before the stat changes are shown.
    /// </summary>
    private void OnPetChangeEquipHandler(GeneralsCard card)
    {
        int level = (int)GetGameModule<IUser>().mUserInfo.mLevel;
        int openLevel = GetGameModule<IPet>().GetOpenLevel();
        if (level < openLevel)
        {
            string message = string.Format(LanguageMgr.languageData.lobby_main_avatarleveltips, openLevel, LanguageMgr.languageData.lobby_petnest);
            ShowMessageTip(message);
            return;
        }
        PetChangeHeroController petChangeHeroController = GetController<PetChangeHeroController>(GameViewTag.petChangeHero);
        petChangeHeroController.mGeneralsCard = card;
        petChangeHeroController.onUnloadEquipHandler = (values) =>
        {
            RefreshData();
            ShowAttrChangeEffect(values);
        };
        petChangeHeroController.SetViewActive(true);
    }

    /// <summary>
    /// Level-up is allowed only while the card's level is below the player's level. At equal
    /// levels, for example both at 60, the max level tip shows instead.
    /// </summary>
    private void OnReforceCardHandler(GeneralsCard card)
    {
        if (card.mLevel >= (int)GetGameModule<IUser>().mUserInfo.mLevel)
        {
            ShowMessageTip(LanguageMgr.languageData.general_maxLevelTips);
            return;
        }
        SetViewActive(false);
        GeneralReforceController reforceController = GetController<GeneralReforceController>(GameViewTag.generalReforce);
        reforceController.SetShowCardList(card, mCardArrList);
        reforceController.SetViewActive(true);
    }
    /// <summary>
    /// Opens the advance screen only for cards whose mCanAdvanced flag is set; other cards get a
    /// tip.
    /// </summary>
    private void OnAdvenceCardHandler(GeneralsCard card)
    {
        if (card.mCanAdvanced == false)
        {
            ShowMessageTip(LanguageMgr.languageData.geneInfo_noAdvence);
            return;
        }
        SetViewActive(false);
        GeneralAdvenceController advenceController = GetController<GeneralAdvenceController>(GameViewTag.generalAdvence);
        advenceController.SetShowCardList(card, mCardArrList);
        advenceController.SetViewActive(true);
    }

    /// <summary>
    /// One-click equip for the current card. It walks the positions from GEPT_Helmet up to, but not
    /// including, GEPT_MagicWeapon_God, and only the four equip slots and the book and horse slots
    /// act. A slot is sent only when the best candidate differs from what is worn. The module
    /// callback is attached before OnSendChangeEquipPosInofs, which shows a tip if nothing changed.
    /// </summary>
    private void OnGetAllEquipHandler()
    {
        IGenerals generalModule = GetGameModule<IGenerals>();
        List<GeneralsEquipPosInfo> posInfos = new List<GeneralsEquipPosInfo>();
        for (int i = (int)GeneralsEquipPosType.GEPT_Helmet; i < (int)GeneralsEquipPosType.GEPT_MagicWeapon_God; i++)
        {
            GeneralsEquipPosType posType = (GeneralsEquipPosType)i;
            BaseEquip baseEquip = mCurSelectCard.GetEquip(posType);
            switch (posType)
            {
 				case GeneralsEquipPosType.GEPT_Helmet:
 				case GeneralsEquipPosType.GEPT_Necklace:
 				case GeneralsEquipPosType.GEPT_Weapon:
 				case GeneralsEquipPosType.GEPT_Armor:
                    Equip equip = GetBestBaseEquip<Equip>(mCurSelectCard, baseEquip, posType);
                    // An equip slot is listed only when a different, non-null best item was found,
                    // so a slot with nothing free and nothing worn is skipped.
                    if (baseEquip != equip && equip != null)
                    {
                        GeneralsEquipPosInfo posInfo = new GeneralsEquipPosInfo();
                        posInfo.mType = posType;
                        posInfo.mEquipId = equip.mId;
                        posInfos.Add(posInfo);
                    }
                    break;
                case GeneralsEquipPosType.GEPT_Book:
 				case GeneralsEquipPosType.GEPT_Horse:
                    Treasure treasure = GetBestBaseEquip<Treasure>(mCurSelectCard, baseEquip, posType);
                    if (baseEquip != treasure)
                    {
                        GeneralsEquipPosInfo posInfo = new GeneralsEquipPosInfo();
                        posInfo.mType = posType;
                        posInfo.mEquipId = treasure.mId;
                        posInfos.Add(posInfo);
                    }
                    break;
            }
        }
        generalModule.mChangeChangeEquipPosUICb = ChangeEquipPosCallHandler;
        OnSendChangeEquipPosInofs(mCurSelectCard.mId, posInfos ,true);
    }

    /// <summary>
    /// Lets the window ask for the best item for one slot of the current card. With T as BaseEquip,
    /// the cast of the worn item always keeps it, so a slot with no free candidates returns the
    /// worn item.
    /// </summary>
    private BaseEquip OnGetMoreBestEquip(BaseEquip equip, GeneralsEquipPosType posType)
    {
        return GetBestBaseEquip<BaseEquip>(mCurSelectCard, equip, posType);
    }

    /// <summary>
    /// Picks the best item for a slot from items that have no owner and that the card can wear. If
    /// there are no candidates, the worn item is returned (null if the slot is empty or the item is
    /// not a T). If there are candidates, the worn item joins the list before sorting. The sorted
    /// top is then taken when the slot is empty, or when the worn item has lower quality, level or
    /// power (refine level for treasures) than the top, or a different template.
    /// </summary>
    T GetBestBaseEquip<T>(GeneralsCard card ,BaseEquip equip, GeneralsEquipPosType posType) where T : BaseEquip
    {
        T bestEquip = equip as T;
        IGenerals generalsModule = GetGameModule<IGenerals>();
        switch (posType)
        {
            case GeneralsEquipPosType.GEPT_Helmet:
            case GeneralsEquipPosType.GEPT_Necklace:
            case GeneralsEquipPosType.GEPT_Weapon:
            case GeneralsEquipPosType.GEPT_Armor:
		    {
                IEquip equipModule = GetGameModule<IEquip>();
                List<Equip> equipList = equipModule.mEquipList.FindAll(p =>
                {
                    return generalsModule.GeneralsCanPutOnEquip(posType, card, p) && p.mOwner == null;
                });
                if (equipList.Count > 0)
                {
                    if (bestEquip != null)
                    {
                        // The worn item is added to the candidates, so it can win the sort and be
                        // kept.
                        equipList.Add(bestEquip as Equip);
                    }
                    equipList.Sort(new PutOnEquipItemComparer());
                    if (bestEquip == null)
                    {
                        bestEquip = equipList[0] as T;
                    }
                    else
                    {
                        Equip targetEquip = equip as Equip;
                        if (targetEquip.mQua < equipList[0].mQua ||
                            targetEquip.mLevel < equipList[0].mLevel ||
                            targetEquip.GetPower() < equipList[0].GetPower() ||
                            targetEquip.mTemplateId != equipList[0].mTemplateId)
                        {
                            bestEquip = equipList[0] as T;
                        }
                    }
                }
                break;
            }

            case GeneralsEquipPosType.GEPT_Book:
            case GeneralsEquipPosType.GEPT_Horse:
            {
                ITreasure treasureModule = GetGameModule<ITreasure>();
                List<Treasure> treasureList = treasureModule.mTreasureList.FindAll(p =>
                {
                    // Treasure candidates must also have a strength attribute, so only the worn
                    // item, when added, can land in the no-strength list.
                    return generalsModule.GeneralsCanPutOnEquip(posType, card, p) && p.mOwner == null && p.HasStrenthAttr();
                });
                if (treasureList.Count > 0)
                {
                    if (bestEquip != null)
                    {
                        treasureList.Add(bestEquip as Treasure);
                    }
                    List<Treasure> list1 = new List<Treasure>();
                    list1 = treasureList.FindAll(x => x.HasStrenthAttr() == false );
                    List<Treasure> list2 = new List<Treasure>();
                    list2 = treasureList.FindAll(x => x.HasStrenthAttr() == true );
                    list1.Sort(new PutOnTreasureComparer());
                    list2.Sort(new PutOnTreasureComparer());
                    // Items with a strength attribute go first, each group sorted by
                    // PutOnTreasureComparer, so list2[0] is the top item with strength when any
                    // exists.
                    list2.AddRange(list1);
                    if (bestEquip == null)
                    {
                        bestEquip = list2[0] as T;
                    }
                    else
                    {
                        Treasure targetEquip = equip as Treasure;
                        if (targetEquip.mQua < list2[0].mQua ||
                            targetEquip.mLevel < list2[0].mLevel ||
                            targetEquip.mRefineLevel < list2[0].mRefineLevel ||
                            targetEquip.mTemplateId != list2[0].mTemplateId)
                        {
                            bestEquip = list2[0] as T;
                        }
                    }
                }
                break;
            }
        }
        return bestEquip;
    }

    /// <summary>
    /// One-click fill of fight spirit slots. Slots are visited from GEPT_FightSpirit1 on and the
    /// walk stops at the first closed one. haveFoundList starts as the worn spirits of the open
    /// slots, and each slot's choice is written back into it. Because GetBestFightSpirit excludes
    /// anything already in that list, one spirit cannot be picked for two slots in the same pass.
    /// </summary>
    private void OnGetAllFightSpiritHandler()
    {
        IGenerals generalModule = GetGameModule<IGenerals>();
        List<GeneralsEquipPosInfo> posInfos = new List<GeneralsEquipPosInfo>();
        List<FightSpirit> haveFoundList = GetGeneralsCardFightSpirits();

        for (int i = (int)GeneralsEquipPosType.GEPT_FightSpirit1; i < (int)GeneralsEquipPosType.GEPT_Count; i++)
        {
            GeneralsEquipPosType posType = (GeneralsEquipPosType)i;
            // Stops at the first closed position, so open positions after a closed one are not
            // filled.
            if (generalModule.IsFightSpiritPosOpen(posType) == false) break;
            BaseEquip baseEquip = mCurSelectCard.GetEquip(posType);
            //查询武将所有的神识
            switch (posType)
            {
                case GeneralsEquipPosType.GEPT_FightSpirit1:
                case GeneralsEquipPosType.GEPT_FightSpirit2:
                case GeneralsEquipPosType.GEPT_FightSpirit3:
                case GeneralsEquipPosType.GEPT_FightSpirit4:
                case GeneralsEquipPosType.GEPT_FightSpirit5:
                case GeneralsEquipPosType.GEPT_FightSpirit6:
                case GeneralsEquipPosType.GEPT_FightSpirit7:
                case GeneralsEquipPosType.GEPT_FightSpirit8:
                    {
                        FightSpirit fightSpirit = GetBestFightSpirit(mCurSelectCard, baseEquip, posType, haveFoundList);
                        // The chosen spirit replaces this slot's entry in haveFoundList, so later
                        // slots see it as taken and the spirit it replaces becomes free to pick
                        // again.
                        haveFoundList[i - 9] = fightSpirit;
                        if (fightSpirit != null && fightSpirit != baseEquip)
                        {
                            GeneralsEquipPosInfo posInfo = new GeneralsEquipPosInfo();
                            posInfo.mType = posType;
                            posInfo.mEquipId = fightSpirit.mId;
                            posInfos.Add(posInfo);
                        }
                        break;
                    }
            }
        }
        generalModule.mOnChangeChangeFightSpiritPosUICb = ChangeFightSpiritPosCallHandler;
        OnSendChangeFightSpiritInfos (mCurSelectCard.mId, posInfos,true);
    }


    /// <summary>
    /// Collects the worn fight spirit of each open position, with null for an empty one. Only open
    /// positions get an entry, so the list is shorter than the full range when some positions are
    /// closed.
    /// </summary>
    List<FightSpirit> GetGeneralsCardFightSpirits()
    {
        List<FightSpirit> haveFoundList = new List<FightSpirit>();
        IGenerals generalsModule = GetGameModule<IGenerals>();
        for (int i = (int)GeneralsEquipPosType.GEPT_FightSpirit1; i < (int)GeneralsEquipPosType.GEPT_Count; i++)
        {
            GeneralsEquipPosType posType = (GeneralsEquipPosType)i;
            if (generalsModule.IsFightSpiritPosOpen(posType))
            {
                BaseEquip equip = mCurSelectCard.GetEquip(posType);
                haveFoundList.Add(equip as FightSpirit);
            }
        }
        return haveFoundList;
    }

    /// <summary>
    /// Unlike the equip version, the top of the sorted list always wins. The worn spirit stays only
    /// when PutOnFightSpiritComparer ranks it first or when there are no free candidates, and then
    /// it is returned unchanged (possibly null).
    /// </summary>
    FightSpirit GetBestFightSpirit(GeneralsCard card, BaseEquip equip, GeneralsEquipPosType posType, List<FightSpirit> havefoundlist)
    {
        FightSpirit bestEquip = equip as FightSpirit;
        IGenerals generalsModule = GetGameModule<IGenerals>();
        IFightSpirit equipModule = GetGameModule<IFightSpirit>();
        List<FightSpirit> equipList = equipModule.mFightSpiritList.FindAll(p =>
        {
            // A candidate must be allowed by GeneralsCanPutOnFightSpirit given the spirits already
            // chosen, must have no owner, and must not already be in havefoundlist.
            return generalsModule.GeneralsCanPutOnFightSpirit(havefoundlist, posType, card, p) && p.mOwner == null && !havefoundlist.Contains(p);
        });
        if (equipList.Count > 0)
        {
            if (bestEquip != null)
            {
                equipList.Add(bestEquip);
            }
            equipList.Sort(new PutOnFightSpiritComparer());
            bestEquip = equipList[0];
        }
        return bestEquip;
    }

    /// <summary>
    /// 选择装备或者法宝回调
    /// </summary>
    private void OnSelectEquipCallHandler(BaseEquip baseEquip, GeneralsEquipPosType posType,bool isPutOnEquip = true)
    {
        // With an item, this rebuilds every slot of the changed group and sends the whole group.
        // With a null item (selector cancelled), it closes all views except the lobby menu and
        // guide and shows this screen again.
        LogWrapper.LogInfo("select posType" + posType);
        IGenerals generalsModule = GetGameModule<IGenerals>();
        if (baseEquip != null)
        {                  
            // The card is read again from the module by id, so the slot ids sent reflect the
            // module's data and not the possibly stale mCurSelectCard.
            GeneralsCard card = generalsModule.GetGeneralById(mCurSelectCard.mId);
            List<GeneralsEquipPosInfo> posInfos = new List<GeneralsEquipPosInfo>();
            switch (posType)
            {
                case GeneralsEquipPosType.GEPT_Helmet:
                case GeneralsEquipPosType.GEPT_Necklace:
                case GeneralsEquipPosType.GEPT_Weapon:
                case GeneralsEquipPosType.GEPT_Armor:
                case GeneralsEquipPosType.GEPT_Book:
                case GeneralsEquipPosType.GEPT_Horse:
                case GeneralsEquipPosType.GEPT_MagicWeapon_God:
                case GeneralsEquipPosType.GEPT_MagicWeapon_Buddha:
                case GeneralsEquipPosType.GEPT_MagicWeapon_Monster:
                    {
                        // Covers every position from GEPT_Helmet up to, but not including,
                        // GEPT_FightSpirit1, which includes the magic weapon slots, reading each
                        // worn item from GetEquipList by the position's int value. Untouched slots
                        // keep their current id. The changed slot gets the new id, or 0 when
                        // isPutOnEquip is false (an unload).
                        for (int i = (int)GeneralsEquipPosType.GEPT_Helmet; i < (int)GeneralsEquipPosType.GEPT_FightSpirit1; i++)
                        {
                            GeneralsEquipPosInfo posInfo = new GeneralsEquipPosInfo();
                            posInfo.mType = (GeneralsEquipPosType)i;
                            BaseEquip equip = card.GetEquipList()[i];
                            if (equip != null)
                            {
                                posInfo.mEquipId = equip.mId;
                            }
                            if (posInfo.mType == posType)
                            {
                                if (isPutOnEquip)
                                {
                                    posInfo.mEquipId = baseEquip.mId;
                                }
                                else
                                {
                                    posInfo.mEquipId = 0;
                                }
                            }
                            posInfos.Add(posInfo);
                        }
                        OnSendChangeEquipPosInofs(mCurSelectCard.mId, posInfos);
                        break;
                    }
                case GeneralsEquipPosType.GEPT_FightSpirit1:
                case GeneralsEquipPosType.GEPT_FightSpirit2:
                case GeneralsEquipPosType.GEPT_FightSpirit3:
                case GeneralsEquipPosType.GEPT_FightSpirit4:
                case GeneralsEquipPosType.GEPT_FightSpirit5:
                case GeneralsEquipPosType.GEPT_FightSpirit6:
                case GeneralsEquipPosType.GEPT_FightSpirit7:
                case GeneralsEquipPosType.GEPT_FightSpirit8:
                    {
                        // Same rebuild for the fight spirit group, from GEPT_FightSpirit1 up to
                        // GEPT_Count, sent through the fight spirit request instead.
                        for (int i = (int)GeneralsEquipPosType.GEPT_FightSpirit1; i < (int)GeneralsEquipPosType.GEPT_Count; i++)
                        {
                            GeneralsEquipPosInfo posInfo = new GeneralsEquipPosInfo();
                            posInfo.mType = (GeneralsEquipPosType)i;
                            BaseEquip equip = card.GetEquipList()[i];
                            if (equip != null)
                            {
                                posInfo.mEquipId = equip.mId;
                            }
                            if (posInfo.mType == posType)
                            {
                                if (isPutOnEquip)
                                {
                                    posInfo.mEquipId = baseEquip.mId;
                                }
                                else
                                {
                                    posInfo.mEquipId = 0;
                                }
                            }
                            posInfos.Add(posInfo);
                        }
                        OnSendChangeFightSpiritInfos(mCurSelectCard.mId, posInfos);
                        break;
                    }
            }
        }
        else
        {
            CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
            SetViewActive(true);
        }
    }

    /// <summary>
    /// Sends only when at least one slot is listed, after refreshing the stat snapshot. An empty
    /// list sends nothing and shows a tip only for the one-click path, which passes showTip true.
    /// </summary>
    void OnSendChangeEquipPosInofs(int generalsId, List<GeneralsEquipPosInfo> infos, bool showTip = false)
    {
        if (infos.Count > 0)
        {
            mCurCardShowAttr = GetCardShowAttr();
            GetGameModule<IGenerals>().SendChangeEquipPosInfo(generalsId, infos);
        }
        else if (showTip)
        {
            ShowMessageTip(LanguageMgr.languageData.geneInfo_noEquip);
        }
    }

    /// <summary>
    /// Fight spirit counterpart of OnSendChangeEquipPosInofs, with its own no-change tip.
    /// </summary>
    void OnSendChangeFightSpiritInfos(int generalsId, List<GeneralsEquipPosInfo> infos,bool showTip = false)
    {
        if (infos.Count > 0)
        {
            mCurCardShowAttr = GetCardShowAttr();
            GetGameModule<IGenerals>().SendChangeFightSpiritPosInfo(generalsId, infos);
        }
        else if (showTip)
        {
            ShowMessageTip(LanguageMgr.languageData.geneInfo_noFightSpirit);
        }
    }



    /// <summary>
    /// Module result for an equip change. On 0 it closes all views except the lobby menu and guide,
    /// detaches itself, reopens this screen and highlights the stat differences against the
    /// snapshot. Any other code goes to ProcessErrorCode as a message tip, and this handler is left
    /// attached.
    /// </summary>
    void ChangeEquipPosCallHandler(int retCode)
    {
        if (retCode == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
            IGenerals generalsModule = GetGameModule<IGenerals>();  
            generalsModule.mChangeChangeEquipPosUICb -= ChangeEquipPosCallHandler;
            SetViewActive(true);
            BagCardInfoWindow window = GameView<BagCardInfoWindow>();
            window.OnFreshEquipChange(GetAttrChangeHandler());
        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// 卡片信息页装备页数都调取这个
    /// </summary>
    public void ShowAttrChangeEffect(List<AttrShowAddValue> attrValues)
    {
        BagCardInfoWindow window = GameView<BagCardInfoWindow>();
        window.OnFreshEquipChange(attrValues);
    }

    /// <summary>
    /// Called by the window when the tab changes, so the next SetData reopens on that tab.
    /// </summary>
    private void ChangeMenuSelectHandler(int index)
    {
        menuSelectIndex = index;
    }

    /// <summary>
    /// Fight spirit counterpart of ChangeEquipPosCallHandler. It detaches from the fight spirit
    /// callback field and uses the window's fight spirit refresh.
    /// </summary>
    void ChangeFightSpiritPosCallHandler(int retCode)
    {
        if (retCode == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
            IGenerals generalsModule = GetGameModule<IGenerals>();
            generalsModule.mOnChangeChangeFightSpiritPosUICb -= ChangeFightSpiritPosCallHandler;
            SetViewActive(true);
            BagCardInfoWindow window = GameView<BagCardInfoWindow>();
            window.OnFreshFightSpiritChange(GetAttrChangeHandler());
            
        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    //获得武将已经穿戴装备的装备卡片列表
    List<int> GetEquipedCardIdList(int generalId)
    {
        List<int> haveEquipedCare = new List<int>();
        IGenerals generalsModule = GetGameModule<IGenerals>();
        GeneralsCard card = generalsModule.GetGeneralById(generalId);
        foreach (BaseEquip be in card.GetEquipList())
        {
            if (be != null && be.GetEquipType() == BaseEquipType.BET_Equip)
            {
                haveEquipedCare.Add(be.mId);
            }
        }
        return haveEquipedCare;
    }

    //获得武将已经穿戴古物的卡片列表
    List<int> GetTreasureCardList(int generalId)
    {
        List<int> haveEquipedCare = new List<int>();
        IGenerals generalsModule = GetGameModule<IGenerals>();
        GeneralsCard card = generalsModule.GetGeneralById(generalId);
        foreach (BaseEquip be in card.GetEquipList())
        {
            if (be != null && be.GetEquipType() == BaseEquipType.BET_Treasure)
            {
                haveEquipedCare.Add(be.mId);
            }
        }
        return haveEquipedCare;
    }

    //获得武将已经穿戴炼器的卡片列表
    List<int> GetMagicWeaponCardList(int generalId)
    {
        List<int> haveEquipedCare = new List<int>();
        IGenerals generalsModule = GetGameModule<IGenerals>();
        GeneralsCard card = generalsModule.GetGeneralById(generalId);
        for (int i = (int)GeneralsEquipPosType.GEPT_MagicWeapon_God; i <= (int)GeneralsEquipPosType.GEPT_MagicWeapon_Monster; i++)
        {
            BaseEquip be = card.GetEquip((GeneralsEquipPosType)i);
            if (be != null)
            {
                haveEquipedCare.Add(be.mId);
            }
        }
        return haveEquipedCare;
    }

    /// <summary>
    /// 高亮变化提示显示
    /// </summary>
    List<AttrShowAddValue> GetAttrChangeHandler()
    {
        List<AttrShowAddValue> attrValues = new List<AttrShowAddValue>();
        AttrShowAddValue attrHp = new AttrShowAddValue();
        attrHp.mAttrType = GeneralsEffectType.GET_AddHp;
        attrHp.mAddValue = mCurSelectCard.GetHpValue() - mCurCardShowAttr.hp;
        attrValues.Add(attrHp);

        AttrShowAddValue attrAtk = new AttrShowAddValue();
        attrAtk.mAttrType = GeneralsEffectType.GET_AddAttack;
        attrAtk.mAddValue = mCurSelectCard.GetAttackValue() - mCurCardShowAttr.attack;
        attrValues.Add(attrAtk);

        AttrShowAddValue attrPyhDef = new AttrShowAddValue();
        attrPyhDef.mAttrType = GeneralsEffectType.GET_AddPhyDef;
        attrPyhDef.mAddValue = mCurSelectCard.GetPhyDefValue() - mCurCardShowAttr.phyDef;
        attrValues.Add(attrPyhDef);

        AttrShowAddValue attrMagicDef = new AttrShowAddValue();
        attrMagicDef.mAttrType = GeneralsEffectType.GET_AddMagicDef;
        attrMagicDef.mAddValue = mCurSelectCard.GetMagicDefValue() - mCurCardShowAttr.magicDef;
        attrValues.Add(attrMagicDef);

        AttrShowAddValue attrFinalDamage = new AttrShowAddValue();
        attrFinalDamage.mAttrType = GeneralsEffectType.GET_AddFinalDamage;
        attrFinalDamage.mAddValue = mCurSelectCard.GetFinalDamage() - mCurCardShowAttr.finalDamage;
        attrValues.Add(attrFinalDamage);

        AttrShowAddValue attrFinalAvoidDamage = new AttrShowAddValue();
        attrFinalAvoidDamage.mAttrType = GeneralsEffectType.GET_AddAvoidFinalDamage;
        attrFinalAvoidDamage.mAddValue = mCurSelectCard.GetFinalAvoidDamage() - mCurCardShowAttr.finalAvoidDamage;
        attrValues.Add(attrFinalAvoidDamage);

        return attrValues;
    }

    /// <summary>
    /// 获得武将整体属性
    /// </summary>
    CardChangeAttr GetCardShowAttr()
    {
        CardChangeAttr attr = new CardChangeAttr();
        attr.hp = mCurSelectCard.GetHpValue();
        attr.attack = mCurSelectCard.GetAttackValue();
        attr.phyDef = mCurSelectCard.GetPhyDefValue();
        attr.magicDef = mCurSelectCard.GetMagicDefValue();
        attr.finalDamage = mCurSelectCard.GetFinalDamage();
        attr.finalAvoidDamage = mCurSelectCard.GetFinalAvoidDamage();
        return attr;
    }
}
