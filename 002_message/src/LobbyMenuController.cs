/*
 * Runs the lobby's top menu bar. When its view opens it binds the bar buttons, subscribes to user,
 * refresh, shop, charge and reward module callbacks, and fills the resource readouts; OnCloseView
 * unhooks those module callbacks and clears the registered close handlers. Most entry buttons pass
 * their real entry method through OpenMenuBtHandler, so a one-shot dependency handler can step in
 * first. Each entry then resets the cover mask and folds the bar, opens a target controller, and
 * sets its close handler to reactivate footStoneController. The refresh-general and charge entries
 * first send a request and open their view only when the callback reports error code 0.
 * UpdateNewPoint gathers the red-dot flags from several modules and pushes them to the bar.
 */
using Spark;
using System.Collections.Generic;
using UnityEngine;

public class LobbyMenuController : GameUIController 
{
	/// <summary>
	/// When not GameViewTag.none, menu fold changes and SetCoverMask also drive CoverMask.
	/// </summary>
	private GameViewTag mDependOnView;
	/// <summary>
	/// Tracks whether the bar is unfolded; OnMenuChangeStateHandler writes the field directly, so
	/// the UI is not redrawn when the bar itself reports a change.
	/// </summary>
	private bool mIsUnfold;
	private bool mMenuVisible;
	private bool mShowBackButton;
	/// <summary>
	/// Controller reactivated when a sub-view opened from this menu is closed; resolved lazily to
	/// the lobby main controller.
	/// </summary>
	private GameBaseController mFootStoneController;
	/// <summary>
	/// Close handlers keyed by view tag; the back button runs the one stored for mLastRegisteView.
	/// OnCloseView clears it.
	/// </summary>
	private Dictionary<GameViewTag,UIVoidDelegate> mCloseViewHandlerDic = new Dictionary<GameViewTag, UIVoidDelegate>();
	/// <summary>
	/// One-shot gate read and then cleared by OpenMenuBtHandler.
	/// </summary>
	private LobbyMenuController.MenuClickDependHandler mMenuClickDependHandler;
	private GameViewTag mLastRegisteView;
	/// <summary>
	/// Chooses, in OnSccessQueryShopInfoHanlder, between opening a shop view (normal) and the shop
	/// logic buy view (any other value).
	/// </summary>
	private LobbyMenuController.QueryShopInfoState mQueryShopInfoState;
	public GameViewTag dependOnView
	{
		set{ mDependOnView = value; }
	}
	public bool isUnfold
	{ 
		get{ return mIsUnfold;}
		// Stores the value even while inactive; OnOpenView applies it later. While active the bar
		// is redrawn at once without a tween.
		set{ 
			mIsUnfold = value;
			if(IsActive())
			{
				LobbyMenuUI mUI = GameView<LobbyMenuUI>();
				mUI.SetMenuBarState(mMenuVisible, value, false);
			}
		}
	}
	public bool menuVisible
	{
		set
		{ 
			mMenuVisible = value;
			// As with isUnfold, the UI is touched only while the view is active.
			if(IsActive())
			{
				LobbyMenuUI mUI = GameView<LobbyMenuUI>();
				mUI.SetMenuBarState(value, isUnfold, false);
			}
		}
	}
	public bool showBackButton
	{
		set
		{ 
			mShowBackButton = value;
			if(IsActive())
			{
				LobbyMenuUI mUI = GameView<LobbyMenuUI>();
				mUI.SetMenuBackButtonState(value);
			}
		}
	}
	
	public GameBaseController footStoneController
	{
		get
		{ 
			// Looked up on the first read. If the lookup also fails, an error is logged and null
			// is returned.
			if(mFootStoneController == null)
			{
				mFootStoneController = GetController<LobbyMainController>(GameViewTag.lobbyMain);
			}
			if(mFootStoneController == null)
			{
				LogWrapper.LogError("footStoneController can't find");
			}
			return mFootStoneController;
		}
		set{mFootStoneController = value;}
	}
	public MenuClickDependHandler menuClickDependHandler
	{
		set{mMenuClickDependHandler = value;}
	}
	/// <summary>
	/// A tag that is already registered is ignored, so the first handler stays until OnCloseView
	/// clears the dictionary. A null handler can be stored and is skipped when the back button runs
	/// it.
	/// </summary>
	public void AddCloseHandler(GameViewTag viewTag, UIVoidDelegate closeHandler)
	{ 
		if(!mCloseViewHandlerDic.ContainsKey(viewTag))
		{
			mCloseViewHandlerDic.Add(viewTag, closeHandler);
		}
	}
	public GameViewTag lastRegisteView
	{
		get{ return mLastRegisteView;}
		set{ mLastRegisteView = value;}
	}
	public LobbyMenuController.QueryShopInfoState queryShopInfoState
	{
		set{mQueryShopInfoState = value;}
	}
	protected override void OnOpenView ()
	{
		LobbyMenuUI mUI = GameView<LobbyMenuUI>();
		// Assigned before SetData, which copies this handler onto the menu bar item.
		mUI.onMenuChangeStateHandler = OnMenuChangeStateHandler;
		// Tween equals isUnfold, but it is only used by CloseMenuBar, which runs when isUnfold is
		// false, so opening the view never tweens the bar.
		mUI.SetMenuBarState(mMenuVisible, isUnfold, isUnfold);
		IUser mUser = GetGameModule<IUser>();
		// Energy gets the constant 120 as its maximum, the same value OnEnergyChangeHandler passes
		// later.
		mUI.SetData ( mShowBackButton, isUnfold, mUser.mUserInfo, mUser.mUserInfo.mMaxEndurance, 120 );
		// Each += here has a matching -= in OnCloseView.
		mUser.mOnEnduranceChangeUICb += OnEnduranceChangeHandler;
		mUser.mOnEnergyChangeUICb += OnEnergyChangeHandler;
        mUser.mOnMoneyChangeUICb += OnMoneyChangeHandler;
        mUser.mOnDiamondChangeUICb += OnDiamondChangeHandler;
		// NGUI's EventDelegate.Set replaces the button's listener list, so reopening the view does
		// not stack handlers.
		EventDelegate.Set(mUI.backBt.onClick, OnCloseUI);
		EventDelegate.Set(mUI.bagBt.onClick, OnOpenBagHandler);
		EventDelegate.Set(mUI.formationBt.onClick, OnFormationHandler);
		EventDelegate.Set(mUI.magicWeaponBt.onClick,OnClickMagicWeaponBtn);
        EventDelegate.Set(mUI.equipBt.onClick,OnEquipHandler);
        EventDelegate.Set(mUI.propItemBagBt.onClick,OnPropItemBagHandler);
        EventDelegate.Set(mUI.propItemShopBt.onClick,OnPropItemShopHandler);
		IRefreshGeneral mRefreshGeneral = GetGameModule<IRefreshGeneral>();
		mRefreshGeneral.mOnQueryRefreshGeneralCB += OnSccessQueryRefreshGeneralHanlder;

        IShop mShop = GetGameModule<IShop>();
        mShop.mOnQueryShopInfoCB += OnSccessQueryShopInfoHanlder;
        ICharge mCharge = GetGameModule<ICharge>();
        mCharge.mOnGetChargeInfoCb += OnGetChargeInfoCbHandle;

        EventDelegate.Set(mUI.statminaMenuResItem.addbt.onClick, OnClickAddEnduranceHandler);
        EventDelegate.Set(mUI.energyMenuResItem.addbt.onClick, OnClickAddEnergyHandler);
        EventDelegate.Set(mUI.moneyMenuResItem.addbt.onClick, OnClickAddMoneyHandler);
        EventDelegate.Set(mUI.rashMenuResItem.addbt.onClick, OnClickAddRashHandler);

        // Assigned with = rather than +=, so it replaces any other handler on this callback.
        mUser.mOnGetNewGeneral = UpdateNewPoint;

		IRegisterReward mRegisterReward = GetGameModule<IRegisterReward>();
		mRegisterReward.mOnQueryGameFlagCB += OnQuaryGameNewPointCallHandler;
		// Run once here so the dots match current data before any callback arrives.
		UpdateNewPoint();
	}

	/// <summary>
	/// Opens the magic weapon list directly, skipping the dependency gate in OpenMenuBtHandler.
	/// </summary>
	private void OnClickMagicWeaponBtn()
	{
		SetCoverMask();
		CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
        
        MagicWeaponListController magicListController = GetController<MagicWeaponListController>(GameViewTag.magicWeapoList);
        magicListController.onCloseHandler = delegate {
            footStoneController.SetViewActive(true);
        };
        magicListController.SetViewActive(true);
	}

	private void OnCloseUI ()
	{
        LobbyMenuUI mUI = GameView<LobbyMenuUI>();
        // The back button does nothing unless the bar is in its normal (folded) state.
        if((int)mUI.menuBarItem.mState == (int)MenuBarItem.MenuState.normal)
		{
			UIVoidDelegate viewCloseHandler;
			if(mCloseViewHandlerDic.TryGetValue(mLastRegisteView, out viewCloseHandler))
			{
				LogWrapper.LogInfo(mLastRegisteView + " return to view " + viewCloseHandler);
				if(viewCloseHandler != null)
				{
					viewCloseHandler();
				}
			}
		}
	}

	public bool IsMenuBarInNormalState()
	{
		// Returns false while the view is inactive, so the public OnCloseUI then forwards to the
		// mask panel.
		LobbyMenuUI mUI;
		if(IsActive())
		{
			mUI = GameView<LobbyMenuUI>();
			return (int)mUI.menuBarItem.mState == (int)MenuBarItem.MenuState.normal;
		}
		return false;
	}
	
	/// <summary>
	/// Callable from outside. In normal state it runs the registered close handler; otherwise,
	/// including when this view is inactive, the tag goes to the mask panel's click handling.
	/// </summary>
	public void OnCloseUI(GameViewTag tag)
	{
		if(IsMenuBarInNormalState())
		{
			UIVoidDelegate viewCloseHandler;
			if(mCloseViewHandlerDic.TryGetValue(mLastRegisteView, out viewCloseHandler))
			{
				LogWrapper.LogInfo(mLastRegisteView + " return to view " + viewCloseHandler);
				if(viewCloseHandler != null)
				{
					viewCloseHandler();
				}
			}
		}else
		{
			GameApp.Inst.maskPanel.HandleMaskClick(tag);
		}
	}
	
	private void OnEnduranceChangeHandler(int value, int max)
	{
		LobbyMenuUI mUI = GameView<LobbyMenuUI>();
		// Max comes from the callback here; energy uses 120 and money and diamonds pass -1.
		mUI.statminaMenuResItem.SetData ( value, max, mShowBackButton);
	}
	private void OnEnergyChangeHandler(int value)
	{
		LobbyMenuUI mUI = GameView<LobbyMenuUI>();
        mUI.energyMenuResItem.SetData ( value, 120, mShowBackButton);
	}
	
	private void OnMoneyChangeHandler(int value)
	{
		LobbyMenuUI mUI = GameView<LobbyMenuUI>();
		mUI.moneyMenuResItem.SetData ( value, -1, mShowBackButton);
	}
	
	private void OnDiamondChangeHandler(int value)
	{
		LobbyMenuUI mUI = GameView<LobbyMenuUI>();
		mUI.rashMenuResItem.SetData ( value, -1, mShowBackButton);
	}
	/// <summary>
	/// 检测顶栏按钮依赖点击处理函数，进入具体面板进行处理
	/// </summary>
	/// <param name="realEnterHandler">Real enter handler.</param>
	private void OpenMenuBtHandler(ControllerVoidDelegate realEnterHandler)
	{
		// When a dependency handler is set it receives the real entry and decides whether to call
		// it; it is then cleared, so the next click goes straight to the entry.
		if(mMenuClickDependHandler != null)
		{
			mMenuClickDependHandler(realEnterHandler);
			mMenuClickDependHandler = null;
		}else
		{
			realEnterHandler();
		}
	}
	
	private void OnOpenBagHandler ()
	{
        OpenMenuBtHandler(EnterToBag);
	}

    private void EnterToBag()
    {
        SetCoverMask();
        CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
        
        BagController bagController = GetController<BagController>(GameViewTag.bag);
        bagController.selectIndex = 0;
        bagController.onCloseHandler = delegate
        {
            footStoneController.SetViewActive(true);
        };
        bagController.SetViewActive(true);
    }
	private void OnOpenLobbyHandler()
	{
        OpenMenuBtHandler(EnterToLobby);
	}
    private void EnterToLobby()
    {
        // Passing true makes SetCoverMask force the bar open instead of folding it.
        SetCoverMask(true);
        CloseAllView(GameViewTag.lobbyMain, GameViewTag.lobbyMenu);
        LobbyMainController lobbyMainController = GetController<LobbyMainController>(GameViewTag.lobbyMain);
        lobbyMainController.SetViewActive(true);
    }

    /// <summary>
    /// Formation bypasses the dependency gate and enters directly.
    /// </summary>
    private void OnFormationHandler()
	{
        EnterToFormation();
	}
    private void EnterToFormation()
    {
        SetCoverMask();
        CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
		
        FormationController formationController = GetController<FormationController>(GameViewTag.formation);
        // Formation opened from the menu always allows changing generals.
        formationController.canChangeGeneral = true;
        formationController.OnCloseHandler(delegate {
            footStoneController.SetViewActive(true);
        });
        formationController.SetViewActive(true);
    }

	private void OnEquipHandler()
	{
		OpenMenuBtHandler(EnterToEquip);
	}
	private void EnterToEquip()
	{
        SetCoverMask();
        CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
		
        EquipBagController equipController = GetController<EquipBagController>(GameViewTag.equipBag);
        equipController.selectIndex = 0;
        equipController.onCloseHandler = delegate {
            footStoneController.SetViewActive(true);
        };
        equipController.SetViewActive(true);
	}

    private void OnPropItemBagHandler()
    {
        OpenMenuBtHandler(EnterToPropItemBag);
    }
    private void EnterToPropItemBag()
    {
        SetCoverMask();
        CloseAllView(GameViewTag.lobbyMenu);

        PropItemBagController propItemBagController = GetController<PropItemBagController>(GameViewTag.propItemBag);
        propItemBagController.onCloseHandler = delegate {
            footStoneController.SetViewActive(true);
        };
        propItemBagController.SetViewActive(true);
    }
    ///
    /// 点击道具碎片商城去首先请求刷新武将
    public void OnPropItemShopHandler()
    {
        // Only sends the refresh-general request; the view opens in
        // OnSccessQueryRefreshGeneralHanlder.
        OpenMenuBtHandler(PreEnterRefreshGeneralRequest);
    }
    ///
    /// 请求刷新武将
    private void PreEnterRefreshGeneralRequest()
    {
        IRefreshGeneral mRefreshGeneral = GetGameModule<IRefreshGeneral>();
        mRefreshGeneral.SendQueryRefreshGeneralRequest();
    }
	/// <summary>
	/// Runs for every refresh query answered while this view is subscribed. Code 0 opens the
	/// refresh view over a folded bar; any other code is shown as a message tip.
	/// </summary>
	private void OnSccessQueryRefreshGeneralHanlder( int errCode)
	{
		if(errCode == 0)
		{
            SetCoverMask();
            CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
			
			RefreshGeneralController refreshController = GetController<RefreshGeneralController>(GameViewTag.refreshGeneral);
			refreshController.onCloseHandler = delegate {
                footStoneController.SetViewActive(true);
			};
			refreshController.SetViewActive(true);
		}else
		{
			ProcessErrorCode(errCode, ShowMessageType.messageTip);
		}
	}

    private void PreEnterShopRequest()
    {
        IShop mShop = GetGameModule<IShop>();
        mShop.SendQueryShopBuyInfoRequest(ShopType.ST_Item);
        // Set to normal so that the callback opens the item shop rather than the buy view.
        mQueryShopInfoState = QueryShopInfoState.normal;
    }
    private void OnSccessQueryShopInfoHanlder(int errCode, ShopType type)
    {
        if (errCode == 0)
        {

            if (mQueryShopInfoState == QueryShopInfoState.normal)
            {
                // Shop types other than these three are ignored.
                switch (type)
                {
                    case ShopType.ST_Item:
                        EnterToPropItemShop();
                        break;
                    case ShopType.ST_Mystic:
                        CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
                        MysteryShopController mysteryShopController = GetController<MysteryShopController>(GameViewTag.mysteryShop);
                        mysteryShopController.SetViewActive(true);
                        break;
                    case ShopType.ST_Arena:
                        CloseAllView(GameViewTag.lobbyMenu, GameViewTag.gameGuide);
                        HonorShopController honorController = GetController<HonorShopController>(GameViewTag.honorShop);
                        honorController.SetViewActive(true);
                        break;
                }
            }
            else
            {

                // Any non-normal state sends the answer to the shop logic controller's single-item
                // buy view.
                ShopLogicController mLogicController = GetController<ShopLogicController>(GameViewTag.shopLogic);
                mLogicController.OpenBuySingleItemView();
            }
        }
        else
        {
            ProcessErrorCode(errCode, ShowMessageType.messageTip);
        }
    }

    private void EnterToPropItemShop()
    {
        SetCoverMask();
        CloseAllView(GameViewTag.lobbyMenu);

        PropShopController propItemShopController = GetController<PropShopController>(GameViewTag.propItemShop);
		propItemShopController.onCloseHandler = delegate {
            footStoneController.SetViewActive(true);
        };
        propItemShopController.SetViewActive(true);
    }
	
	/// <summary>
	/// 菜单状态变化通知
	/// </summary>
	/// <param name="open">If set to <c>true</c> open.</param>
	private void OnMenuChangeStateHandler(bool open)
	{
		// Written to the field rather than through isUnfold so the bar is not redrawn while it is
		// itself changing.
		mIsUnfold = open;
		if(mDependOnView != GameViewTag.none)
		{
			LobbyMenuUI mUI = GameView<LobbyMenuUI>();
			// Covers when opening and uncovers when folding; the callback folds the bar with a
			// tween.
			CoverMask(open, delegate {
				LogWrapper.LogCritical("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");
				mUI.SetMenuBarState(mMenuVisible, false, true);
			});
		}
	}

	/// <summary>
	/// Clears the cover mask (only when a depend view is set), then redraws the bar with a tween:
	/// folded by default, forced open when barActive is true.
	/// </summary>
	private void SetCoverMask(bool barActive = false)
	{
		if(mDependOnView != GameViewTag.none)
		{
			CoverMask(false);
		}
		LobbyMenuUI mUI = GameView<LobbyMenuUI>();
		mUI.SetMenuBarState(mMenuVisible, barActive, true);
	}
	
	protected override void OnCloseView ()
	{
		LobbyMenuUI mUI = GameView<LobbyMenuUI>();
		// Only these four button handlers are removed here; the others were bound with Set, which
		// replaces them on the next open.
		mUI.onMenuChangeStateHandler -= OnMenuChangeStateHandler;
        EventDelegate.Remove(mUI.bagBt.onClick, OnOpenBagHandler);
        EventDelegate.Remove(mUI.formationBt.onClick, OnFormationHandler);
		EventDelegate.Remove(mUI.equipBt.onClick, OnEquipHandler);
		EventDelegate.Remove(mUI.magicWeaponBt.onClick,OnClickMagicWeaponBtn);

		IUser mUser = GetGameModule<IUser>();
		mUser.mOnEnduranceChangeUICb -= OnEnduranceChangeHandler;
        mUser.mOnEnergyChangeUICb -= OnEnergyChangeHandler;
        mUser.mOnMoneyChangeUICb -= OnMoneyChangeHandler;
        mUser.mOnDiamondChangeUICb -= OnDiamondChangeHandler;

		IRefreshGeneral mRefreshGeneral = GetGameModule<IRefreshGeneral>();
		mRefreshGeneral.mOnQueryRefreshGeneralCB -= OnSccessQueryRefreshGeneralHanlder;

		IShop mShop = GetGameModule<IShop>();
		mShop.mOnQueryShopInfoCB -= OnSccessQueryShopInfoHanlder;
		mUser.mOnGetNewGeneral -= UpdateNewPoint;

		IRegisterReward mRegisterReward = GetGameModule<IRegisterReward>();
		mRegisterReward.mOnQueryGameFlagCB -=OnQuaryGameNewPointCallHandler;

        ICharge mCharge = GetGameModule<ICharge>();
        mCharge.mOnGetChargeInfoCb -= OnGetChargeInfoCbHandle;
		// Handlers registered during this opening do not survive into the next one.
		mCloseViewHandlerDic.Clear();
	}

	/// <summary>
	/// isForcedOpen defaults to true for outside callers; the bar's add button passes false and 0.
	/// </summary>
	public void OpenEnergyConfirmWindow( bool isForcedOpen = true, int needCount = 0)
	{
		ShopLogicController mLogicController = GetController<ShopLogicController>(GameViewTag.shopLogic);
		mLogicController.OpenBuySingleItemConfirmWindow( QueryShopInfoState.buy_AddEnergy, isForcedOpen, needCount);
	}

	private void OnClickAddEnergyHandler()
	{
		OpenEnergyConfirmWindow(false, 0);
	}

    public void OpenEnduranceConfirmWindow(bool isForcedOpen = true, int needCount = 0)
    {
		ShopLogicController mLogicController = GetController<ShopLogicController>(GameViewTag.shopLogic);
		mLogicController.OpenBuySingleItemConfirmWindow( QueryShopInfoState.buy_AddEndurance, isForcedOpen, needCount);
    }

    private void OnClickAddEnduranceHandler()
    {
        OpenEnduranceConfirmWindow(false, 0);
    }
	
	public void OpenMoneyConfirmWindow( bool isForcedOpen = true, int needMoney = 0)
	{
		ShopLogicController mLogicController = GetController<ShopLogicController>(GameViewTag.shopLogic);
		mLogicController.OpenBuySingleItemConfirmWindow( QueryShopInfoState.buy_AddMoney, isForcedOpen, needMoney);
	}
	
	private void OnClickAddMoneyHandler()
	{
		OpenMoneyConfirmWindow(false, 0);
	}

	/// <summary>
	/// Sends the charge info request; the charge view opens in OnGetChargeInfoCbHandle when it
	/// returns 0.
	/// </summary>
	private void OnClickAddRashHandler()
	{
		ICharge mCharge = GetGameModule<ICharge>();
		mCharge.SendGetChargeInfoRequest();
	}
	private void OnGetChargeInfoCbHandle(int error_code)
	{
		if(error_code == 0){
			CloseAllView(GameViewTag.lobbyMenu);
			
			ChargeController mController = GetController<ChargeController>(GameViewTag.charge);
			mController.SetViewActive(true); 
		}
		else{
			ProcessErrorCode(error_code,ShowMessageType.messageTip);
		}
	}

	/// <summary>
	/// Computes six red-dot flags and sends them to the bar in a fixed order, which
	/// SetRedPointActive reads by index.
	/// </summary>
	public void UpdateNewPoint()
	{
		LobbyMenuUI mUI = GameView<LobbyMenuUI>();
		IGenerals mGeneral =  GetGameModule<IGenerals>();

		List<Item> itemList = GetGameModule<IItem>().GetItemListByType( ItemType.IT_GeneralsChip);

		bool haveNewGeneral = CardUtil.GetHasNewCard<GeneralsCard>(mGeneral.GetGenerals()) || CardUtil.GetHasGeneralComposeChips( itemList );
		BagController mBag = GetController<BagController>(GameViewTag.bag);
		// While the bag is open, its own dot flag replaces the computed value; the equip bag does
		// the same below.
		if(mBag.IsActive())
		{
			LogWrapper.LogInfo("bag open" + mBag.GetOpenDotFlag());
			haveNewGeneral = mBag.GetOpenDotFlag();
		}
		IEquip mEquip = GetGameModule<IEquip>();
		ITreasure mTreasure = GetGameModule<ITreasure>();

		List<Item> equipPieceList = GetGameModule<IItem>().GetItemListByType( ItemType.IT_EquipChip);
		bool haveNewEquip = CardUtil.GetHasNewCard<Equip>(mEquip.mEquipList ) || CardUtil.GetHasNewCard<Treasure>(mTreasure.mTreasureList) || CardUtil.GetHasEquipComposeChips( equipPieceList );
		EquipBagController mEquipController = GetController<EquipBagController>(GameViewTag.equipBag);
		if(mEquipController.IsActive())
		{
			LogWrapper.LogInfo("bag open" + mEquipController.GetOpenDotFlag());
			haveNewEquip = mEquipController.GetOpenDotFlag();
		}

        IItem mItem = GetGameModule<IItem>();

        List<Item> allItemList = mItem.mAllItem;
        List<Item> canShowItems = DeleAllUnSaleCard(allItemList);
        bool haveNewPropItem = GetHasNewPropItemVOCard( canShowItems);
        LogWrapper.LogInfo("haveNewPropItem " + haveNewPropItem);

       List< MagicWeapon> magicWeapon = GetGameModule<IMagicWeapon>().mMagicWeaponList;
		List<MagicWeapon> showMagicWeapon = new List<MagicWeapon>();
		showMagicWeapon.Clear();
		// Only main Buddha, God and Monster weapons can light the magic weapon dot.
		for (int i = 0; i < magicWeapon.Count; i++) {
			if(magicWeapon[i].mMagicWeaponType ==  MagicWeaponType.MWT_Main_Buddha||magicWeapon[i].mMagicWeaponType == MagicWeaponType.MWT_Main_God||magicWeapon[i].mMagicWeaponType == MagicWeaponType.MWT_Main_Monster)
			{
				showMagicWeapon.Add(magicWeapon[i]);
			}
		}
		bool haveNewMagicWeapon = CardUtil.GetHasNewCard<MagicWeapon>( showMagicWeapon );

        // Order: free refresh or buyable VIP box, new general, new equip, new magic weapon, new
        // prop item, empty formation.
        mUI.menuBarItem.SetRedPointActive (new bool[]{ GetGameModule<IRefreshGeneral>().mHasCanFreeRefresh || GetGameModule<IVip>().mHasCanBuyBox, haveNewGeneral, haveNewEquip, haveNewMagicWeapon, haveNewPropItem, HaveEmptyFormation() });
	}

    /// <summary>
    /// True when any slot could still be filled: fewer filled partner slots than unlocked ones,
    /// fewer actors than GetMaxInBattle, or the pet level reached with no fight pet. Example: 5
    /// unlocked partners with 4 filled gives true.
    /// </summary>
    private bool HaveEmptyFormation()
    {
        var user = GetGameModule<IUser>();
        var generals = GetGameModule<IGenerals>();
        var pets = GetGameModule<IPet>();

        var partterList = user.mUserInfo.mPartnerList;

        int partnerCount = 0;
        int inBattlePartnerCount = 0;
        int posCtr = 0;
        // Looks up positions 0 to 7 by mPos, so the partner list is expected to hold an entry for
        // each of those positions.
        while(posCtr < 8)
        {
            var p = partterList.Find((ParterInfo obj) => (int)obj.mPos == posCtr);
            if (!p.mLocked)
            {
            	partnerCount++;
            }
            // An mInGeneralId of -1 marks an empty partner slot.
            if (p.mInGeneralId != -1)
            {
                inBattlePartnerCount++;
            }
            posCtr++;

        }
        List<GeneralFormationInfo> arr = user.GeneralFormationList;
        int actorCount = 0;
        for(int i = 0;i < arr.Count;i++)
        {
            // An mId of -1 marks an empty formation slot.
            if (arr[i].mId != -1)
            {
                actorCount ++;
            }
        }
        LogWrapper.LogInfo((inBattlePartnerCount < partnerCount) + "partner" + (actorCount < user.GetMaxInBattle()) + "pet" + ((int)user.mUserInfo.mLevel >= pets.GetOpenLevel() && pets.mFightPet == null));
        return inBattlePartnerCount < partnerCount || actorCount < user.GetMaxInBattle() || ((int)user.mUserInfo.mLevel >= pets.GetOpenLevel() && pets.mFightPet == null);
    }

    private bool GetHasNewPropItemVOCard(List<Item> arr)
    {
        // Null entries are skipped; the scan stops at the first new item.
        int len = arr.Count;
        for (int idx = 0; idx < len; idx++)
        {
            if (arr[idx] != null && arr[idx].mIsNew)
            {
                return true;
            }
        }
        return false;
    }

    private List<Item> DeleAllUnSaleCard(List<Item> items)
    {
        // Builds a new list and leaves the input unchanged.
        List<Item> temp = new List<Item>();
        int count = items.Count;
        for (int idx = 0; idx < count; idx++)
        {
            Item item = items[idx];
            // Items of type IT_GeneralsChip, equipment chips and magic weapon chips are dropped, so they
            // never light the prop item dot.
            if (item.mType != ItemType.IT_GeneralsChip && item.mType != ItemType.IT_EquipChip && item.mType != ItemType.IT_MagicWeaponChip)
            {
                temp.Add(item);
            }
        }
        return temp;
    }
	
    /// <summary>
    /// This client has no learn-skill screen, so opening one only logs which menu was asked for.
    /// </summary>
    public void ShowLearnSkill(LearnSkillMenu menu)
    {
        LogWrapper.LogWarning("learn skill screen is not in this client: " + menu + " / " + LearnSkillCommon.learnMenu);
    }

	private void OnQuaryGameNewPointCallHandler( int errCode)
	{
		// Non-zero codes are ignored, leaving the dots unchanged.
		if(errCode != 0)return;
		UpdateNewPoint();
	}

	/// <summary>
	/// Receives the real entry action and may run it at once, later or not at all.
	/// </summary>
	public delegate void MenuClickDependHandler( ControllerVoidDelegate successHandler);

	/// <summary>
	/// Any value other than normal makes the shop info callback open the buy view.
	/// </summary>
	public enum QueryShopInfoState
	{
		normal,
		buy_AddEnergy,
		buy_AddEndurance,
		buy_AddMoney,
	}
}
