/*
 * Runs a picker view for choosing one fight spirit from the player's bag. On open it subscribes to
 * capacity-purchase results and to the window's buttons, removes spirits whose ids are in
 * filterIdList, sorts the rest and either fills the window or shows its empty state. Clicking an
 * item moves the selection and refreshes both panes. Confirming passes the selection to the
 * one-shot OnSelectCallBack, while closing through the menu passes null. OnCloseView undoes the
 * subscriptions and marks the shown cards as not new. filterIdList must be set before opening
 * because FilterCard reads it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SelectFightSpiritController : GameUIController {
    public delegate void OnSelectHandler(BaseEquip baseEquip);
    /// <summary>
    /// Current choice; the first spirit after a list fill, and null after CloseThis.
    /// </summary>
    BaseEquip selectBaseEquip = null;

    /// <summary>
    /// One-shot: OnUseFightSpirit clears it after calling it.
    /// </summary>
    OnSelectHandler mOnSelectHandler = null;
    ControllerVoidDelegate mOnCloseHandler;
    public ControllerVoidDelegate onCloseHandler {
        set {
            mOnCloseHandler = value;
        }
    }

    List<FightSpirit> fightSpiritList;
    ArrayList dataSource;
    List<int> mFileterIdList;
    public List<int> filterIdList {
        set {
            mFileterIdList = value;
        }
    }

    protected override void OnOpenView() {
        CoverMask(true);
        ShowMenu(true, CloseThis);
		IUser iUser = GetGameModule<IUser>();
		// Adds this controller to the user module's multicast callback; the matching
		// Delegate.Remove in OnCloseView stops results arriving after close.
		iUser.mOnBuyPackageCapacityUICb=(OnBuyPackageCapacityCb)System.Delegate.Combine(iUser.mOnBuyPackageCapacityUICb,new OnBuyPackageCapacityCb(OnBuyPackageCapacityUICb));

        SelectFightSpiritWindow selectFightSpiritWindow = this.GameView<SelectFightSpiritWindow>();
        EventDelegate.Set(selectFightSpiritWindow.leftDetail.upgradeBt.onClick, OnUseFightSpirit);
        EventDelegate.Set(selectFightSpiritWindow.addButton.onClick, OnAddCapacity);
        EventDelegate.Set(selectFightSpiritWindow.goHuntButton.onClick, onGoHuntHandler);

        selectFightSpiritWindow.leftDetail.onGetPreViewInfoHandler += OnGetPreViewInfoHandler;
        selectFightSpiritWindow.leftDetail.onGetOneLevelPreviewInfoHandler += OnGetOneLevelPreviewInfoHandler;
        // FilterCard reads fightSpiritList, so the module list is assigned first and then replaced
        // by the filtered copy. Sorting that new list leaves the module's own list order as it
        // was.
        fightSpiritList = GetGameModule<IFightSpirit>().mFightSpiritList;
        fightSpiritList = FilterCard();
        fightSpiritList.Sort(new FightSpiritComparer(true));
        if (fightSpiritList.Count > 0) {
            ChangeItemCategory();
        } else {
            ItemEmpty();
        }
    }

    void CloseThis() {
        SetViewActive(false);
        selectBaseEquip = null;
        // selectBaseEquip was just cleared, so the select callback receives null, meaning nothing
        // was chosen.
        OnUseFightSpirit();
    }
    protected override void OnCloseView() {
        CoverMask(false);
        SelectFightSpiritWindow selectFightSpiritWindow = this.GameView<SelectFightSpiritWindow>();
        EventDelegate.Remove(selectFightSpiritWindow.leftDetail.upgradeBt.onClick, OnUseFightSpirit);
        EventDelegate.Remove(selectFightSpiritWindow.addButton.onClick, OnAddCapacity);
        EventDelegate.Remove(selectFightSpiritWindow.goHuntButton.onClick, onGoHuntHandler);
		IUser iUser = GetGameModule<IUser>();
		iUser.mOnBuyPackageCapacityUICb=(OnBuyPackageCapacityCb)System.Delegate.Remove(iUser.mOnBuyPackageCapacityUICb,new OnBuyPackageCapacityCb(OnBuyPackageCapacityUICb));
        selectFightSpiritWindow.leftDetail.onGetPreViewInfoHandler -= OnGetPreViewInfoHandler;
        selectFightSpiritWindow.leftDetail.onGetOneLevelPreviewInfoHandler -= OnGetOneLevelPreviewInfoHandler;

        selectFightSpiritWindow.Dispose(OnClickFightSpiritItem);
        // dataSource stays null when the list was empty, because only ChangeItemCategory builds
        // it.
        if (dataSource != null)
            CardUtil.ChangeAllCardToNotNew<FightSpirit>(dataSource);
    }

    /// <summary>
    /// Builds a new list of spirits whose mId is not in mFileterIdList, which must not be null.
    /// </summary>
    private List<FightSpirit> FilterCard() {
        List<FightSpirit> tmpList = new List<FightSpirit>();
        int len = fightSpiritList.Count;
        FightSpirit card;
        for (int i = 0; i < len; i++) {
            card = fightSpiritList[i];
            if (!mFileterIdList.Contains(card.mId))
                tmpList.Add(card);
        }
        return tmpList;
    }

    private void ItemEmpty() {
        SelectFightSpiritWindow selectFightSpiritWindow = this.GameView<SelectFightSpiritWindow>();
        selectFightSpiritWindow.SetEmptyData(GetGameModule<IUser>().mUserInfo.mBattleSoulPackageCapacity);
    }

    void ChangeItemCategory() {
        // Counts spirits with no owner. Nulls are then inserted after the first inBattleCount
        // entries to round that group up to a multiple of three. For example, 4 gives 4 % 3 = 1,
        // so nulls go at 4 and 5; 5 gets one null at 5; 6 gets none.
        int inBattleCount = fightSpiritList.FindAll(p => p.mOwner == null).Count;
        dataSource = new ArrayList(fightSpiritList);
        if (inBattleCount % 3 != 0) {
            dataSource.Insert(inBattleCount, null);
            if (inBattleCount % 3 == 1) {
                dataSource.Insert(inBattleCount + 1, null);
            }
        }

        SelectFightSpiritWindow selectFightSpiritWindow = this.GameView<SelectFightSpiritWindow>();
        selectFightSpiritWindow.SetData(dataSource, inBattleCount, OnClickFightSpiritItem, fightSpiritList.Count, false,GetGameModule<IUser>().mUserInfo.mBattleSoulPackageCapacity);
        if (fightSpiritList.Count > 0) {
            // Starts with the first sorted spirit selected so both panes show something.
            selectBaseEquip = fightSpiritList[0];
            selectFightSpiritWindow.SetLeftDetail(selectBaseEquip as FightSpirit);
            selectFightSpiritWindow.SetRightItemSelect(selectBaseEquip as FightSpirit);
        }
    }

    void OnAddCapacity() {
        GetController<BagLogicController>(GameViewTag.bagLogic).ExpandPackageCapacity(PackageType.PKG_BATTLE_SOUL);
    }

    /// <summary>
    /// A retCode of 0 refreshes the capacity label; any other code leaves the window unchanged.
    /// </summary>
    void OnBuyPackageCapacityUICb(int retCode, PackageType packageType) {
        if (retCode == 0) {
            SelectFightSpiritWindow selectFightSpiritWindow = this.GameView<SelectFightSpiritWindow>();
            UserInfo userInfo = GetGameModule<IUser>().mUserInfo;
            selectFightSpiritWindow.SetBagCapacity(userInfo.mBattleSoulPackageCapacity);
        }
    }

    void OnUseFightSpirit() {
        if (mOnSelectHandler != null) {
            mOnSelectHandler(selectBaseEquip);
            mOnSelectHandler = null;
        }
    }

    /// <summary>
    /// Null padding cells and clicks on the current selection are ignored.
    /// </summary>
    void OnClickFightSpiritItem(object o) {
        BaseEquip fs = o as BaseEquip;
        if (fs != null && selectBaseEquip != fs) {
            selectBaseEquip = fs;
            SelectFightSpiritWindow selectFightSpiritWindow = this.GameView<SelectFightSpiritWindow>();
            selectFightSpiritWindow.SetLeftDetail(selectBaseEquip as FightSpirit);
            selectFightSpiritWindow.SetRightItemSelect(selectBaseEquip as FightSpirit);
        }
    }

    /// <summary>
    /// In the else path OnCloseHandler runs a second time, but mOnCloseHandler was already cleared,
    /// so the close callback fires once.
    /// </summary>
    private void onGoHuntHandler() {
        OnCloseHandler();
        CloseAllView();
        int needLevel = GetGameModule<ICultivation>().GetOpenLevel();
        if (GetGameModule<IUser>().mUserInfo.mLevel < needLevel) {
            ShowNewLevelLimitTips(LanguageMgr.languageData.lobby_cultivation, needLevel, LanguageMgr.languageData.cultivation_no_open_desc);
        } else {
            OnCloseHandler();
            CloseAllView(GameViewTag.lobbyMenu);
            GetController<SpiritualityController>(GameViewTag.spirituality).SetViewActive(true);
        }
    }

    private void ShowLevelLimitTips(string moduleName, int openLevel) {
        // Slot {0} is the module name, {2} the description, and {1}{3} the level followed by its
        // suffix text.
        MessageBox(LanguageMgr.languageData.lmtAct_level_unenough,
                    string.Format("<font name='UI/Font/FZDHTJW' size='22' color='#ea8d1a'>{0}</font> {2}<font size='24'>{1}{3}</font>",
                    moduleName, openLevel, LanguageMgr.languageData.lmtAct_open_level_desc, LanguageMgr.languageData.lmtAct_level), CloseMessageBox, false, null, LanguageMgr.languageData.pveRewardBox_known);
    }

    private void ShowNewLevelLimitTips(string buildName, int openLevel, string info) {
        // Slot {2} is the player text, {0} the level after "Lv.", and {3}{1} the open text
        // followed by the building name.
        string buildContent = string.Format("<font name='UI/Font/FZDHTJW' size='25' color='#fffdbe'>{2}</font><font name='Arial' size='20'>Lv.{0}</font> <font name='UI/Font/FZDHTJW' size='25'>{3}{1}</font>",
            openLevel, buildName, LanguageMgr.languageData.lmtAct_player, LanguageMgr.languageData.lmtAct_open);
        MessageBox(buildContent, string.Format("<font name='UI/Font/FZY3JW' color='#c3a591' size='25'>{0}</font>", info), CloseMessageBox, false, null, LanguageMgr.languageData.pveRewardBox_known);
    }

    void OnCloseHandler() {
        SetViewActive(false);
        if (mOnCloseHandler != null) {
            mOnCloseHandler();
            mOnCloseHandler = null;
        }
    }
    public OnSelectHandler OnSelectCallBack {
        set {
            mOnSelectHandler = value;
        }
    }

    List<AttrShowAddValue> OnGetPreViewInfoHandler(FightSpirit fightSpirit, out int addExp, out int canUpgradeLevel) {
        // Uses an empty material list, so the preview shows the spirit's state with no experience
        // added.
        return GetGameModule<IFightSpirit>().GetFightSpiritAddExpShowInfo(fightSpirit, new List<FightSpirit>(), out addExp, out canUpgradeLevel);
    }

    List<AttrShowAddValue> OnGetOneLevelPreviewInfoHandler(FightSpirit fightSpirit) {
        return GetGameModule<IFightSpirit>().GetFightSpiritOneLevelInfo(fightSpirit);
    }
}
