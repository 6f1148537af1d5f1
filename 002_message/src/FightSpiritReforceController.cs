/*
 * Drives a screen where one fight spirit, the main card, is fed other fight spirits, the vice
 * cards, for experience. Opening the view binds the window's buttons and callbacks to this
 * controller and fills the window with two lists: vice cards that the module accepts for the
 * current main card, and main cards that are either every spirit of the same owner or the main
 * card alone. Picked vice cards are kept in selectFightSpiritList. Each way of selecting re-sorts
 * that list and sends it to the window with its summed experience from GetTotalExp. Confirming
 * sends an upgrade request, and the module's upgrade callback clears the selection, rebuilds the
 * lists and plays the attribute animation.
 */
using System;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// 主副吃卡界面
/// </summary>
public class FightSpiritReforceController : GameUIController
{
    /// <summary>
    /// Upper bound on the size of selectFightSpiritList. Star selection stops adding when it is
    /// reached, and a click on a disabled item at this size shows the max-count tip with this
    /// number.
    /// </summary>
    public const int Max_ChooseNum = 50;
    /// <summary>
    /// Called once by OnCloseHandler and then set to null, so a later close does nothing unless the
    /// setter is used again.
    /// </summary>
    private ControllerVoidDelegate mOnCloseHandler = null;       
    private FightSpirit mFightSpirit;
    private GeneralsEquipPosType mGeneralEquipPosType;
    /// <summary>
    /// When true, the left list holds every spirit with the same owner; the flag is also passed to
    /// the window in SetData.
    /// </summary>
    private bool mCanHandlePos = false;
    /// <summary>
    /// Rebuilt whenever the main card changes, because which spirits are eligible depends on the
    /// main card.
    /// </summary>
    private ArrayList mRightFSArrayList;  // 用来显示的副卡列表
    private ArrayList mLeftFSArrayList;   // 用来显示的主卡列表
    private List<FightSpirit> selectFightSpiritList = new List<FightSpirit>(); // 已选中用来吃的战魂
    /// <summary>
    /// Receives the picked replacement when changing, or the clicked spirit itself when unloading,
    /// with that spirit's position and the change flag.
    /// </summary>
    public OnUnLoadOrReplaceHandler onUnLoadOrReplaceHandler;
    #region  外部接口
    public ControllerVoidDelegate onCloseHandler { set { mOnCloseHandler = value; } }
    /// <summary>
    /// Needs to be set before the view opens, since SetData reads its owner, level and limits with
    /// no null check.
    /// </summary>
    public FightSpirit fightSpirit { set { mFightSpirit = value; } }
    public GeneralsEquipPosType generalEquipPosType { set { mGeneralEquipPosType = value; } }
    public bool canHandlePos { set { mCanHandlePos = value; } }

    #endregion
    /// <summary>
    /// Undoes the bindings made in OnOpenView so a closed window stops calling into this
    /// controller, then marks the shown vice cards as not new.
    /// </summary>
    protected override void OnCloseView()
    {
        CoverMask(false);
        IFightSpirit mIFightSpirit = GetGameModule<IFightSpirit>();
        FightSpiritReforceWindow fightSpiritReforceWindow = GameView<FightSpiritReforceWindow>();

        EventDelegate.Remove(fightSpiritReforceWindow.comfirmReforceBt.onClick, OnComfirmReforceHandler);
        EventDelegate.Remove(fightSpiritReforceWindow.selectByStarBt.onClick, OnSelectByStarHandler);
        EventDelegate.Remove(fightSpiritReforceWindow.goHuntBt.onClick, onGoHuntHandler);

        // OnOpenView assigns this callback with plain assignment. Removing it here means upgrade
        // results that arrive after closing no longer rebuild this screen.
        mIFightSpirit.mOnFightSpiritUpgradeUICb -= OnFightSpiritReforceHandler;
        fightSpiritReforceWindow.onClickFightSpiritItemHandler -= OnClickFightSpiritItemHandler;
        fightSpiritReforceWindow.onGetPreViewInfoHandler -= OnGetPreViewInfoHandler;
        fightSpiritReforceWindow.onChangePageDataHandler -= OnChangePageDataHandler;
        fightSpiritReforceWindow.onHandlerFightSpiritePosHandler -= OnHandlerFightSpiritePosHandler;

        // 改变卡牌状态 修改为非New
        if (null != mRightFSArrayList)
        {
            CardUtil.ChangeAllCardToNotNew<FightSpirit>(mRightFSArrayList);
        }
    }
    /// <summary>
    /// EventDelegate.Set and plain assignment replace earlier handlers instead of adding to them,
    /// so reopening the view does not stack handlers. SetData runs only after all the bindings are
    /// in place.
    /// </summary>
    protected override void OnOpenView()
    {
        CoverMask(true);
        ShowMenu(true, OnCloseHandler);
        IFightSpirit mIFightSpirit = GetGameModule<IFightSpirit>();
        FightSpiritReforceWindow fightSpiritReforceWindow = GameView<FightSpiritReforceWindow>();

        EventDelegate.Set(fightSpiritReforceWindow.comfirmReforceBt.onClick, OnComfirmReforceHandler);
        EventDelegate.Set(fightSpiritReforceWindow.selectByStarBt.onClick, OnSelectByStarHandler);
        EventDelegate.Set(fightSpiritReforceWindow.goHuntBt.onClick, onGoHuntHandler);
        mIFightSpirit.mOnFightSpiritUpgradeUICb = this.OnFightSpiritReforceHandler;
        fightSpiritReforceWindow.onClickFightSpiritItemHandler = this.OnClickFightSpiritItemHandler;
        fightSpiritReforceWindow.onGetPreViewInfoHandler = this.OnGetPreViewInfoHandler;
        fightSpiritReforceWindow.onChangePageDataHandler = this.OnChangePageDataHandler;
        fightSpiritReforceWindow.onHandlerFightSpiritePosHandler = this.OnHandlerFightSpiritePosHandler;
        fightSpiritReforceWindow.onGetOneLevelPreviewInfoHandler = OnGetOneLevelPreviewInfoHandler;
        SetData();
    }
    // 设置显示数据
    private void SetData()
    {
        IFightSpirit fsModule = GetGameModule<IFightSpirit>();
        List<FightSpirit> fightSpiritList = fsModule.mFightSpiritList;
        FightSpiritReforceWindow fightSpiritReforceWindow = GameView<FightSpiritReforceWindow>();
        List<FightSpirit> rightFightSpiritList = new List<FightSpirit>();
        // Keeps only spirits for which FightSpiritCanAddExpViceCard(main, p) is true, then orders
        // them with FightSpiritComparer.
        rightFightSpiritList = fightSpiritList.FindAll(delegate(FightSpirit p)
        {
           return fsModule.FightSpiritCanAddExpViceCard(mFightSpirit,p);
        });
        rightFightSpiritList.Sort(new FightSpiritComparer());

        mRightFSArrayList = new ArrayList(rightFightSpiritList);
        // 设置主卡列表
        if (mCanHandlePos)
        {            
            // Matches on mOwner by reference. If the main card has no owner, this picks every
            // spirit that has no owner.
            mLeftFSArrayList = new ArrayList(fightSpiritList.FindAll(delegate(FightSpirit p) { return p.mOwner == mFightSpirit.mOwner; }));
        }
        else
        {
            // Without position handling, the left list shows only the main card itself.
            mLeftFSArrayList = new ArrayList();
            mLeftFSArrayList.Add(mFightSpirit);
        }
        // 显示主副战魂列表                
        fightSpiritReforceWindow.SetData(mRightFSArrayList,mLeftFSArrayList, mFightSpirit, mCanHandlePos);

        // 页面刷新
        int maxLevel = mFightSpirit.GetLimitLevel();
        int cardMaxLevel = mFightSpirit.GetMaxLevel();
        bool isDisable = false;
        // Selection is disabled once the main card reaches either cap. For example, level 30 with
        // limit 30 and max 40 disables it, and so does level 40 with limit 50 and max 40.
        if (mFightSpirit.mLevel >= maxLevel || mFightSpirit.mLevel >= cardMaxLevel)
        {
            isDisable = true;
        }
        // Sorted before every SetSelected call so the window always gets the selection in comparer
        // order.
        selectFightSpiritList.Sort(new FightSpiritComparer());
        fightSpiritReforceWindow.SetSelected(selectFightSpiritList, GetTotalExp(), isDisable);
    }

	private List<FightSpirit> SortLeftFightSpiritList(List<FightSpirit> list, FightSpirit mainFightSpirit)
	{
		return list;
	}

    /// <summary>
    /// Opens the star picker in fight-spirit eat mode. Its callback replaces the current selection
    /// with vice cards whose star is among the picked stars, in vice-list order, until enough
    /// experience is reached or the cap is hit.
    /// </summary>
    private void OnSelectByStarHandler()
	{
		SelectCardByStarController controller = GetController<SelectCardByStarController>(GameViewTag.selectByStar);
		controller.selectTypeState = SelectCardByStarController.SelectTypeState.fightSpirit;
		controller.operationTypeState = SelectCardByStarController.OperationTypeState.eat;
		controller.onSelectCardByStarCallHander = delegate(List<int> selectStarList)
		{
            selectFightSpiritList.Clear();            
            // Calling with the same main card rebuilds the vice list and refreshes the window
            // before the new picks are added.
            OnChangePageDataHandler(mFightSpirit);
            IFightSpirit fsModule = GetGameModule<IFightSpirit>();
		    int maxNeedExp = fsModule.GetMaxNeedExp(mFightSpirit);
            int allCount = mRightFSArrayList.Count;
            // Zero needed experience means the main card cannot gain more; which tip is shown
            // depends on whether the level limit has been reached.
            if (maxNeedExp == 0)
            {
                if (mFightSpirit.mLevel >= mFightSpirit.GetLimitLevel())
                {
                    ShowMessageTip(LanguageMgr.languageData.fightSpBag_TheBestLv);
                }
                else
                {
                    ShowMessageTip(string.Format(LanguageMgr.languageData.fightSpBag_TheBestLv_PlayerLv, 10, 5));
                }
            }
            else
            {
                FightSpirit tempfs;
                FightSpiritReforceWindow window = GameView<FightSpiritReforceWindow>();
                bool tmp = false;
                for (int i = 0; i < allCount; i++)
                {
                    tempfs = mRightFSArrayList[i] as FightSpirit;
                    // Cards already in the selection are skipped, so no duplicates enter the list.
                    if (selectStarList.Contains(tempfs.mStar) && !selectFightSpiritList.Contains(mRightFSArrayList[i] as FightSpirit))
                    {
                        // The total is computed before the add but includes this card. For
                        // example, with 500 needed, 300 selected and a card worth 250: 550 ≥ 500,
                        // so the card is added, the effect is shown and the loop stops.
                        int totalExp = GetTotalExp() + tempfs.GetEatCanGiveExp();
                        selectFightSpiritList.Add(mRightFSArrayList[i] as FightSpirit);
                        if (totalExp >= maxNeedExp || selectFightSpiritList.Count == Max_ChooseNum)
                        {
                            window.ShowBtnEffect(true);
                            tmp = true;
                            break;
                        }
                    }   
                }
                // The preview is refreshed even when no card matched, so the window shows the
                // rebuilt empty state.
                window.FreshCurrentPrewInfo();
                selectFightSpiritList.Sort(new FightSpiritComparer());
                window.SetSelected(selectFightSpiritList, GetTotalExp(), tmp);
            }
		};
		controller.SetViewActive(true);
	}

	/// <summary>
	/// Compares the player level with the cultivation open level. Below it, a lock tip is shown;
	/// otherwise this screen closes through OnCloseHandler, every view except the lobby menu
	/// closes, and the spirituality view opens.
	/// </summary>
	private void onGoHuntHandler()
	{
		int level = GetGameModule<ICultivation>().GetOpenLevel();
		if (GetGameModule<IUser>().mUserInfo.mLevel < level)
		{
			ShowNewLevelLimitTips(LanguageMgr.languageData.spirituality_spir, level, LanguageMgr.languageData.cultivation_no_open_desc);
		}
		else
		{
			OnCloseHandler();
			CloseAllView(new GameViewTag[] { GameViewTag.lobbyMenu });
			GetController<SpiritualityController>(GameViewTag.spirituality).SetViewActive(true);
		}
	}

	void ShowLevelLimitTips(string moduleName, int openLevel)
	{
		// Placeholders {0} to {3} take the module name, open level, description text and level
		// suffix, in that order, inside rich-text font tags.
		MessageBox(LanguageMgr.languageData.lmtAct_level_unenough,
			string.Format("<font name='UI/Font/FZDHTJW' size='22' color='#ea8d1a'>{0}</font> {2}<font size='24'>{1}{3}</font>",
				moduleName, openLevel, LanguageMgr.languageData.lmtAct_open_level_desc, LanguageMgr.languageData.lmtAct_level),
				CloseMessageBox, false, null, LanguageMgr.languageData.pveRewardBox_known, string.Empty);
	}

	void ShowNewLevelLimitTips(string buildName, int openLevel, string info)
	{
		// The title wraps the player label, "Lv." with the open level, the open label and the
		// building name in font tags; the body wraps info in its own tag.
		string desc = string.Format(
			"<font name='UI/Font/FZDHTJW' size='25' color='#fffdbe'>{2}</font><font name='Arial' size='20'>Lv.{0}</font> <font name='UI/Font/FZDHTJW' size='25'>{3}{1}</font>",
			openLevel, buildName, LanguageMgr.languageData.lmtAct_player, LanguageMgr.languageData.lmtAct_open);
		MessageBox(desc,
			string.Format("<font name='UI/Font/FZY3JW' color='#c3a591' size='25'>{0}</font>", info),
			CloseMessageBox, false, null, LanguageMgr.languageData.pveRewardBox_known, string.Empty);
	}

    /// <summary>
    /// Clears the selection so a reopen starts empty, hides the view, then runs the close callback.
    /// </summary>
    private void OnCloseHandler()
    {
        selectFightSpiritList.Clear();
        SetViewActive(false);
        if (null != mOnCloseHandler)
        {
            mOnCloseHandler();
            mOnCloseHandler = null;
        }
    }

    /// <summary>
    /// With change true, this view is hidden and the spirit picker opens; the spirit chosen there
    /// is forwarded with the clicked spirit's position. With change false, the clicked spirit
    /// itself is forwarded. If onUnLoadOrReplaceHandler is null, nothing is forwarded.
    /// </summary>
    private void OnHandlerFightSpiritePosHandler(FightSpirit fightSpirit, bool change = true)
    {
        if (change)
        {
            SetViewActive(false);
            SelectFightSpiritController selectFightSpiritController = GetController<SelectFightSpiritController>(GameViewTag.selectFightSpirit);
            selectFightSpiritController.OnSelectCallBack = (rBaseEquip) =>
            {
                if (null != onUnLoadOrReplaceHandler)
                {
                    onUnLoadOrReplaceHandler(rBaseEquip, fightSpirit.mPos, change);
                }
            };
            // Spirits that the owner cannot equip at mGeneralEquipPosType are hidden in the
            // picker.
            selectFightSpiritController.filterIdList = GetFilterCardList(fightSpirit.mOwner, mGeneralEquipPosType);
            selectFightSpiritController.SetViewActive(true);
        }
        else
        {
            if (null != onUnLoadOrReplaceHandler)
            {
                onUnLoadOrReplaceHandler(fightSpirit, fightSpirit.mPos, change);
            }
        }
    }

    // 计算用来过滤战魂的卡牌ID列表    
	private List<int> GetFilterCardList(GeneralsCard card, GeneralsEquipPosType posType)
    {
        
        List<int> idList = new List<int>();
        IGenerals generalsModule = GetGameModule<IGenerals>();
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
                  IFightSpirit fsModule = GetGameModule<IFightSpirit>();
                  List<FightSpirit> fightSpiritList = fsModule.mFightSpiritList.FindAll(delegate(FightSpirit p) { return !generalsModule.GeneralsCanPutOnEquip(posType, card, p); });
                  int fightSpiritCount = fightSpiritList.Count;
                  for (int count = 0; count < fightSpiritCount; count++)
                  {
                      idList.Add(fightSpiritList[count].mId);
                  }                  
                break;
              }                   
        }        
        return idList;
    }

    /// <summary>
    /// Builds the owner's layout for all eight fight-spirit slots and sends it in one request. Each
    /// slot keeps its current equip id, except the slot equal to mGeneralEquipPosType, which gets
    /// the chosen equip; empty slots keep the default id.
    /// </summary>
    private void OnSelectEquipCallHandler(BaseEquip baseEquip)
    {
        IGenerals generalsModule = GetGameModule<IGenerals>();
        GeneralsCard generalCard = generalsModule.GetGeneralById(mFightSpirit.mOwner.mId);
        List<GeneralsEquipPosInfo> posInfoList = new List<GeneralsEquipPosInfo>();
        GeneralsEquipPosInfo equipInfo;
        BaseEquip oldEquip;
        for (int i = 0, maxCount = 8; i < maxCount; i++)
        {
            equipInfo = new GeneralsEquipPosInfo();
            // Slot types and equip-list indices use the same offset 9: i from 0 to 7 maps to enum
            // values and indices 9 to 16.
            equipInfo.mType = (GeneralsEquipPosType)(i + 9);
            oldEquip = generalCard.GetEquipList()[i + 9];
            if(null != oldEquip)
            {
                equipInfo.mEquipId = generalCard.GetEquipList()[i + 9].mId;
            }
            if (equipInfo.mType == mGeneralEquipPosType)
            {
                equipInfo.mEquipId = baseEquip.mId;
            }
            posInfoList.Add(equipInfo);
        }

        generalsModule.SendChangeFightSpiritPosInfo(mFightSpirit.mOwner.mId, posInfoList);
    }

    /// <summary>
    /// Only the main card's preview counts the selected vice cards. Every other card in the list is
    /// previewed with an empty selection, so it shows its current state.
    /// </summary>
    private List<AttrShowAddValue> OnGetPreViewInfoHandler(FightSpirit fightSpirit, out int addExp, out int canUpgradeLevel)
    {
        if (fightSpirit.mId == mFightSpirit.mId)
        {
            return GetGameModule<IFightSpirit>().GetFightSpiritAddExpShowInfo(fightSpirit, selectFightSpiritList, out addExp, out canUpgradeLevel);
        }
        else
        {
            return GetGameModule<IFightSpirit>().GetFightSpiritAddExpShowInfo(fightSpirit, new List<FightSpirit>(), out addExp, out canUpgradeLevel);
        }
    }

    private List<AttrShowAddValue> OnGetOneLevelPreviewInfoHandler(FightSpirit fightSpirit)
    {
        return GetGameModule<IFightSpirit>().GetFightSpiritOneLevelInfo(fightSpirit);
    }

    /// <summary>
    /// Runs when the window switches main card, and from star selection as a reset. It replaces
    /// mFightSpirit, drops the selection made for the old card and rebuilds the vice list for the
    /// new one. Unlike SetData, it does not sort the vice list and leaves the left list as it was.
    /// </summary>
    private void OnChangePageDataHandler(FightSpirit fightSpirit)
    {
        mFightSpirit = fightSpirit;
        selectFightSpiritList.Clear();
        FightSpiritReforceWindow fightSpiritReforceWindow = GameView<FightSpiritReforceWindow>();
        List<FightSpirit> fightSpiritList = GetGameModule<IFightSpirit>().mFightSpiritList;
        IFightSpirit fsModule = GetGameModule<IFightSpirit>();
        mRightFSArrayList = new ArrayList(fightSpiritList.FindAll(delegate(FightSpirit p) 
        { 
            return fsModule.FightSpiritCanAddExpViceCard(mFightSpirit,p);
        }));
        fightSpiritReforceWindow.FreshSelectItems(mRightFSArrayList, mFightSpirit);//选中战魂改变，替换主副卡战魂列表
        selectFightSpiritList.Sort(new FightSpiritComparer());
        fightSpiritReforceWindow.SetSelected(selectFightSpiritList, GetTotalExp(), false);
        fightSpiritReforceWindow.FreshCurrentPrewInfo();
    }

    /// <summary>
    /// Upgrade result from the module: 0 means success, and any other code goes to
    /// ProcessErrorCode.
    /// </summary>
    private void OnFightSpiritReforceHandler(int reCode, EquipStrengthResult info)
    {
        LogWrapper.LogInfo("reCode" + reCode);
        if (reCode == 0)
        {
            FightSpiritReforceWindow fightSpiritReforceWindow = GameView<FightSpiritReforceWindow>();
            int addLevel;
            // Attribute data is read from the window before the selection is cleared and SetData
            // rebuilds the view, and is then used for the animation.
            List<AttrShowAddValue> attrs = fightSpiritReforceWindow.GetShowAttrData(mFightSpirit, out addLevel);           
            selectFightSpiritList.Clear();            
            SetData();            
            fightSpiritReforceWindow.ShowAnimationAtt(mFightSpirit,attrs, addLevel);
        }
        else
        {
            base.ProcessErrorCode(reCode);
        }
    }

    /// <summary>
    /// Asks for confirmation before sending when HaveNoExpSpirit finds a matching card in the
    /// selection; otherwise the request is sent at once. The selection list itself is passed to the
    /// request.
    /// </summary>
    private void OnComfirmReforceHandler()
    {
        if (HaveNoExpSpirit(selectFightSpiritList))
        {
            MessageBox(string.Empty, LanguageMgr.languageData.fightSpirit_upgradeConfirm, () =>
            {
                CloseMessageBox();
                GetGameModule<IFightSpirit>().SendFightSpiritUpgradeRequest(mFightSpirit, selectFightSpiritList);
            });

        }
        else
        {
            GetGameModule<IFightSpirit>().SendFightSpiritUpgradeRequest(mFightSpirit, selectFightSpiritList);
        }
        
    }
    /// <summary>
    /// Returns true when any selected card has a non-zero mFightSpiritType and an mQua of at least
    /// 4; an empty list gives false.
    /// </summary>
    private bool HaveNoExpSpirit(List<FightSpirit> list)
    {
         for (int i = 0; i < list.Count; i++)
        {
            if (list[i].mFightSpiritType != 0 && list[i].mQua >= 4)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Acts on the clicked item's current state: a disabled item explains why, a selected item is
    /// removed, and any other item is tried for adding.
    /// </summary>
    private void OnClickFightSpiritItemHandler(FightSpirit selectFightSpirit, UISelectItem.State state)
    {
        //这里要区分item的不同的状态
        FightSpiritReforceWindow fightSpiritReforceWindow = GameView<FightSpiritReforceWindow>();
        int count = selectFightSpiritList.Count;
        if (state == UISelectItem.State.disable)
        {
            // At the cap, the tip shows the count; otherwise the tip explains the level limit.
            if (count >= Max_ChooseNum)
            {
                ShowMessageTip(string.Format(LanguageMgr.languageData.fightSpirit_eat_theMaxNum, Max_ChooseNum));
            }
            else
            {
                int maxLevel = mFightSpirit.GetLimitLevel();
                if (mFightSpirit.mLevel >= maxLevel)
                {
                    ShowMessageTip(LanguageMgr.languageData.fightSpBag_TheBestLv);
                }
                else
                {
                    ShowMessageTip(string.Format(LanguageMgr.languageData.fightSpBag_TheBestLv_PlayerLv, 10, 5));
                }
            }
        }
        else if (state == UISelectItem.State.selected)
        {
            //如果是 选中 
            selectFightSpiritList.Remove(selectFightSpirit);
            fightSpiritReforceWindow.FreshCurrentPrewInfo();
            selectFightSpiritList.Sort(new FightSpiritComparer());
            fightSpiritReforceWindow.SetSelected(selectFightSpiritList, GetTotalExp(), false, selectFightSpirit);
        }
        else
        {
            IFightSpirit mIFightSpirit = GetGameModule<IFightSpirit>();
            int maxNeedExp = mIFightSpirit.GetMaxNeedExp(mFightSpirit);
            // Prospective total including the clicked card. For example, with 1000 needed, 800
            // selected and a card worth 300: 1100 ≥ 1000, so the card is added and further picks
            // are disabled.
            int totalExp = GetTotalExp() + selectFightSpirit.GetEatCanGiveExp();
            bool isDisable = false;
            // count is the size before this add, so 49 here means the list will hold 50 after it.
            if (totalExp >= maxNeedExp || count == 49)
            {
                fightSpiritReforceWindow.ShowBtnEffect(true);
                isDisable = true;
            }
            // When nothing is left to gain, the card is not added, the tip is shown and the list
            // is disabled.
            if (maxNeedExp <= 0)
            {
                if (mFightSpirit.mLevel >= mFightSpirit.GetLimitLevel())
                {
                    ShowMessageTip(LanguageMgr.languageData.fightSpBag_TheBestLv);
                }
                else
                {
                    ShowMessageTip(string.Format(LanguageMgr.languageData.fightSpBag_TheBestLv_PlayerLv, 10, 5));
                }
                isDisable = true;
            }
            else
            {
                selectFightSpiritList.Add(selectFightSpirit);
            }
            fightSpiritReforceWindow.FreshCurrentPrewInfo();
            selectFightSpiritList.Sort(new FightSpiritComparer());
            fightSpiritReforceWindow.SetSelected(selectFightSpiritList, GetTotalExp(), isDisable, selectFightSpirit);
        }        
    }

    /// <summary>
    /// Sums GetEatCanGiveExp over the current selection; returns 0 when the selection is empty.
    /// </summary>
    private int GetTotalExp()
    {
        int totalNum = 0;
        for (int count = 0, len = selectFightSpiritList.Count; count < len; count++)
        {           
            totalNum = totalNum + selectFightSpiritList[count].GetEatCanGiveExp();
        }
        return totalNum;
    }

    /// <summary>
    /// isPutOn defaults to false, but both calls in this controller pass the change flag
    /// explicitly.
    /// </summary>
    public delegate void OnUnLoadOrReplaceHandler(BaseEquip baseEquip, GeneralsEquipPosType rPos, bool isPutOn = false);
} 
