/*
 * Shows where an equipment card can be obtained and sends the player to the chosen source. A
 * caller first fills the shared fields through one of the two SetShowList overloads. OnOpenView
 * then turns PVE stage entries and system entries into FallTranVO rows, sorts them and hands them
 * to EquipFallInfoWindow with OnClickTransItemHandler as the row click. A PVE click opens the PVE
 * station at once. A system click sends a query to the matching module, and the view opens from
 * the reply handler, which unregisters itself first.
 */
using System.Collections.Generic;
using Spark;

public class EquipFallInfoController : GameUIController
{
    /// <summary>
    /// Card shown at the top of the window; it is built from the selected prop item or passed in
    /// directly, depending on which overload ran.
    /// </summary>
    private EquipCardVO cardVo;
    private List<PveJumpInfo> jumpInfoList = new List<PveJumpInfo>();
    private List<int> sysJumInfoList = new List<int>();
    private EquipItem mEquipItem;
    /// <summary>
    /// Passed to the window as its chip flag: the EquipItem overload sets it true and the
    /// EquipCardVO overload sets it false.
    /// </summary>
    private bool mIsChip = true;

    public EquipFallInfoController()
    {
    }

    public void SetShowList(EquipItem item, PropItemVO selectPropItemVO)
    {
        // The item's lists are assigned by reference, so OnOpenView reads whatever they hold at
        // open time.
        jumpInfoList = item.mJumpList;
        sysJumInfoList = item.mSystemJumpInfo;
        cardVo = EquipCardUtil.CreateEquipCard(selectPropItemVO);

        mIsChip = true;
    }

    public void SetShowList(EquipCardVO vo, List<PveJumpInfo> jList, List<int> sysList)
    {
        cardVo = vo;
        jumpInfoList = jList;
        sysJumInfoList = sysList;

        mIsChip = false;
    }

    protected override void OnOpenView()
    {
        // Paired with CoverMask(false) in OnCloseView.
        CoverMask(true);

        EquipFallInfoWindow win = GameView<EquipFallInfoWindow>();
        IPve pveModule = GetGameModule<IPve>();

        List<FallTranVO> allVoList = new List<FallTranVO>();
        // A PVE row is enabled when its NPC is not locked and gets an open level of -1; the click
        // handler reads only its section and NPC ids.
        for (int i = 0, length = jumpInfoList.Count; i < length; i++)
        {
            PveJumpInfo pveInfo = jumpInfoList[i];

            PveNpc npcInfo = pveModule.GetPveNpcById(pveInfo.mSectionId, pveInfo.mNpcId);
            PveSection sectionInfo = pveModule.GetSectionById(pveInfo.mSectionId);
            allVoList.Add(FallTranVOUtil.CreatFallTranVO(!(npcInfo.mLocked), npcInfo.mHead, "UI/HeadIcon/", npcInfo.mName, sectionInfo.mName, -1, pveInfo.mSectionId, pveInfo.mNpcId, true, PveNpcType.PNT_Normal, SystemJumpType.SJT_ArenaShop));
        }
        int sysLength = sysJumInfoList.Count;
        int lv = this.GetGameModule<IUser>().mUserInfo.mLevel;
        // A system row is enabled when the player's level reaches its open level. For example, at
        // level 20 against an open level of 25 the row is disabled, while SJT_RefreshGeneral
        // returns -1 and so passes at any level of 0 or above.
        for (int i = 0; i < sysLength; i++)
        {
            // The list holds raw ints cast to SystemJumpType; a value outside the handled cases
            // gets empty text and an open level of 0.
            SystemJumpType type = (SystemJumpType)sysJumInfoList[i];
            int openLevel = HasTranTargetOpenLevel(type);
            allVoList.Add(FallTranVOUtil.CreatFallTranVO(lv >= openLevel, CardUtil.GetTransInfoIcon(type), "UI/ItemIcon/", GetSystemTransDesc(type), GetTargetStringName(type), openLevel, -1, -1, false, PveNpcType.PNT_Normal, type));
        }

        // EventDelegate.Set replaces the button's existing delegates, so reopening does not stack
        // OnCloseThis; OnCloseView removes it again.
        EventDelegate.Set(win.closeBt.onClick, OnCloseThis);

        // Sorting runs after both loops, so PVE and system rows are ordered together by the
        // comparer from GeneralFallInfoController rather than by insertion order.
        allVoList.Sort(new GeneralFallInfoController.FallTranVOComparer());

        win.SetData(cardVo, allVoList, mIsChip, OnClickTransItemHandler);
    }

    /// <summary>
    /// Only the arena and mystic shops have a description; every other type gets no description
    /// text.
    /// </summary>
    private string GetSystemTransDesc(SystemJumpType jtype)
    {
        switch (jtype)
        {
            case SystemJumpType.SJT_ArenaShop:
                return LanguageMgr.languageData.cardMap_fall_arenaShop_equip_desc;
            case SystemJumpType.SJT_MysticShop:
                return LanguageMgr.languageData.cardMap_fall_mysticShop_equip_desc;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Destination name shown on a system row; unlisted types yield an empty string.
    /// </summary>
    private string GetTargetStringName(SystemJumpType jtype)
    {
        switch (jtype)
        {
            case SystemJumpType.SJT_ArenaShop:
                return LanguageMgr.languageData.arena_honorShop;
            case SystemJumpType.SJT_MagicWeaponDuplicate:
                return LanguageMgr.languageData.lobby_magicWeapon;
            case SystemJumpType.SJT_MysticShop:
                return LanguageMgr.languageData.lobby_mysticShop;
            case SystemJumpType.SJT_RefreshGeneral:
                return LanguageMgr.languageData.com_refreshGeneral;
            case SystemJumpType.SJT_Snatch:
                return LanguageMgr.languageData.BattleTypeName_SnatchTreasure;
            default: return string.Empty;
        }
    }

    /// <summary>
    /// Most open levels come from the owning module. SJT_RefreshGeneral returns -1, so the level
    /// check in OnOpenView passes for any level of 0 or above. Unlisted types return 0.
    /// </summary>
    private int HasTranTargetOpenLevel(SystemJumpType jtype)
    {
        int currentLevel = this.GetGameModule<IUser>().mUserInfo.mLevel;
        switch (jtype)
        {
            case SystemJumpType.SJT_ArenaShop:
                return this.GetGameModule<IArena>().GetArenaOpenLevel();
            case SystemJumpType.SJT_MagicWeaponDuplicate:
                return this.GetGameModule<IMagicWeaponDuplicate>().GetOpenLevel();
            case SystemJumpType.SJT_MysticShop:
                return this.GetGameModule<IShop>().GetMysticOpenLevel();
            case SystemJumpType.SJT_RefreshGeneral:
                return -1;
            case SystemJumpType.SJT_Snatch:
                return this.GetGameModule<ISnatchTreasure>().GetOpenLevel();
            default: return 0;
        }
    }

    /// <summary>
    /// PVE rows open their target immediately. System rows open theirs only after the server reply
    /// reaches one of the handlers below.
    /// </summary>
    private void OnClickTransItemHandler(FallTranVO vo)
    {
        if (vo.isPve)
        {
            // Every navigation path in this class calls CloseAllView with the lobby menu tag
            // before showing its target.
            CloseAllView(GameViewTag.lobbyMenu);

            IPve pveModule = this.GetGameModule<IPve>();
            PVEStationController pveController = this.GetController<PVEStationController>(GameViewTag.pveStation);

            // The section and NPC are looked up again by the ids stored on the row, and both
            // station flags are cleared before the station is made active.
            pveController.pveSection = pveModule.GetSectionById(vo.sectionId);
            pveController.selectNpc = pveModule.GetPveNpcById(vo.sectionId, vo.npcId);
            pveController.selectLastNpc = false;
            pveController.willShowPashView = false;
            pveController.SetViewActive(true);
        }
        else
        {
            IShop shopMgr = this.GetGameModule<IShop>();
            switch (vo.jumpType)
            {
                case SystemJumpType.SJT_ArenaShop:
                    // Callbacks are stored by plain assignment, which replaces any delegate
                    // already on the module; each handler removes itself with -= when it runs.
                    shopMgr.SendQueryShopBuyInfoRequest(ShopType.ST_Arena);
                    shopMgr.mOnQueryShopInfoCB = OnSccessQueryShopInfoHanlder;
                    break;
                case SystemJumpType.SJT_MagicWeaponDuplicate:
                    this.GetGameModule<IMagicWeaponDuplicate>().mOnQueryMagicWeaponDuipicateInfoCb = OnQueryMagicWeaponDuipicateInfoHandler;
                    this.GetGameModule<IMagicWeaponDuplicate>().SendQueryMagicWeaponDuipicateInfoRequest();
                    break;
                case SystemJumpType.SJT_MysticShop:
                    shopMgr.SendQueryShopBuyInfoRequest(ShopType.ST_Mystic);
                    shopMgr.mOnQueryShopInfoCB = OnSccessQueryShopInfoHanlder;
                    break;
                case SystemJumpType.SJT_RefreshGeneral:
                    PreEnterRefreshGeneralRequest();
                    break;
                case SystemJumpType.SJT_Snatch:
                    ISnatchTreasure snachTreModel = this.GetGameModule<ISnatchTreasure>();
                    snachTreModel.mOnQueryTreasureFormulaInfoCB = OnQueryTreasureFormulaInfoHandler;
                    snachTreModel.SendQueryTreasureFormulaInfoRequest();
                    break;

            }
        }
    }
    private void PreEnterRefreshGeneralRequest()
    {
        IRefreshGeneral model = this.GetGameModule<IRefreshGeneral>();
        model.mOnQueryRefreshGeneralCB = OnSccessQueryRefreshGeneralHanlder;
        model.SendQueryRefreshGeneralRequest();
    }

    /// <summary>
    /// This is the pattern every reply handler here follows. It first unregisters itself so it
    /// reacts to one reply only. Then it opens the target view on code 0, or shows the error as a
    /// message tip.
    /// </summary>
    private void OnSccessQueryRefreshGeneralHanlder(int errCode)
    {
        IRefreshGeneral regModule = this.GetGameModule<IRefreshGeneral>();
        regModule.mOnQueryRefreshGeneralCB -= OnSccessQueryRefreshGeneralHanlder;
        if (errCode == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            RefreshGeneralController refreshController = GetController<RefreshGeneralController>(GameViewTag.refreshGeneral);
            refreshController.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(errCode, ShowMessageType.messageTip);
        }
    }

    private void OnQueryTreasureFormulaInfoHandler(int retCode)
    {
        ISnatchTreasure model = this.GetGameModule<ISnatchTreasure>();
        model.mOnQueryTreasureFormulaInfoCB -= OnQueryTreasureFormulaInfoHandler;
        if (retCode == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            TreasureCarbonController tControl = GetController<TreasureCarbonController>(GameViewTag.treasureCarbon);
            tControl.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }


    private void OnQueryMagicWeaponDuipicateInfoHandler(int retCode)
    {
        IMagicWeaponDuplicate dupModule = this.GetGameModule<IMagicWeaponDuplicate>();
        dupModule.mOnQueryMagicWeaponDuipicateInfoCb -= OnQueryMagicWeaponDuipicateInfoHandler;

        if (retCode == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            WeaponCarbonController wControl = GetController<WeaponCarbonController>(GameViewTag.weaponCarbon);
            wControl.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// The reply carries the shop type, so one handler serves both shop requests; on success, shop
    /// types other than mystic and arena open nothing.
    /// </summary>
    private void OnSccessQueryShopInfoHanlder(int errCode, ShopType type)
    {
        IShop shopModule = this.GetGameModule<IShop>();
        shopModule.mOnQueryShopInfoCB -= OnSccessQueryShopInfoHanlder;
        if (errCode == 0)
        {
            switch (type)
            {
                case ShopType.ST_Mystic:
                    CloseAllView(GameViewTag.lobbyMenu);
                    MysteryShopController mysteryControl = GetController<MysteryShopController>(GameViewTag.mysteryShop);
                    mysteryControl.SetViewActive(true);
                    break;
                case ShopType.ST_Arena:
                    CloseAllView(GameViewTag.lobbyMenu);
                    HonorShopController honorControl = GetController<HonorShopController>(GameViewTag.honorShop);
                    honorControl.SetViewActive(true);
                    break;
            }
        }
        else
        {
            ProcessErrorCode(errCode, ShowMessageType.messageTip);
        }
    }

    private void OnCloseThis()
    {
        SetViewActive(false);
    }

    /// <summary>
    /// Undoes OnOpenView by releasing the cover mask and detaching the close button handler.
    /// </summary>
    protected override void OnCloseView()
    {
        CoverMask(false);

        EquipFallInfoWindow win = GameView<EquipFallInfoWindow>();
        EventDelegate.Remove(win.closeBt.onClick, OnCloseThis);
    }
}
