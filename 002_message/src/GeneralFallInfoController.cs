/*
 * Builds and shows the list of places where a general card can be obtained, then sends the player
 * to the chosen place. A caller first fills in the card and the two jump lists through one of the
 * SetShowList overloads. OnOpenView turns PVE jumps and system jumps into FallTranVO rows, sorts
 * them with FallTranVOComparer and hands them to GeneralFallInfoWindow together with
 * OnClickTransItemHandler. A PVE row opens the PVE station directly. A system row sends a server
 * query and registers a one-shot callback, which opens the target view on success or shows an
 * error tip otherwise. OnCloseView removes the mask and the button bindings made on open.
 */
using System.Collections.Generic;
using UnityEngine;

public class GeneralFallInfoController : GameUIController
{
    /// <summary>
    /// Card shown at the top of the window; OnShowInfoHandler also uses its mId to look up the
    /// general template.
    /// </summary>
    private GeneralsCardVO cardVO;
    /// <summary>
    /// Read by OnOpenView to build the PVE rows and passed on unchanged by OnShowInfoHandler.
    /// </summary>
    private List<PveJumpInfo> jumpInfoList = new List<PveJumpInfo>();
    /// <summary>
    /// Holds SystemJumpType values stored as ints; OnOpenView casts each one back.
    /// </summary>
    private List<int> sysJumInfoList = new List<int>();
    /// <summary>
    /// True after the GeneralsItem overload and false after the card-map overload; the window uses
    /// it to pick its style and to show the info button only in card-map mode.
    /// </summary>
    private bool isNormalPve = true;
    
    /// <summary>
    /// Sets up PVE-normal mode from an owned item. Both lists are taken from the item, and a new
    /// card VO is built from the general plus the selected prop's heap id and its compose, total
    /// and current counts. Call this before the view opens, because OnOpenView reads these fields.
    /// </summary>
    public void SetShowList(GeneralsItem item,PropItemVO selectPropItemVO)
    {
        jumpInfoList = item.mJumpList;
        sysJumInfoList = item.mSystemJumpInfo;
        isNormalPve = true;
        cardVO = new GeneralsCardVO(item.mGenerals, null, null, null, 0, selectPropItemVO.mHeapId, selectPropItemVO.mComposeCount, selectPropItemVO.mTotalCount, selectPropItemVO.mCount, 1,0);
    }

    /// <summary>
    /// Sets up card-map mode, using the card VO and both lists exactly as the caller passes them.
    /// </summary>
    public void SetShowList(GeneralsCardVO vo, List<PveJumpInfo> jList, List<int> sysList)
    {
        cardVO = vo;
        isNormalPve = false;
        jumpInfoList = jList;
        sysJumInfoList = sysList;
    }

    protected override void OnOpenView()
    {
        // Paired with CoverMask(false) in OnCloseView.
        CoverMask(true);

        var win = GameView<GeneralFallInfoWindow>();
        var mPve = GetGameModule<IPve>();
        List<FallTranVO> tranVOList = new List<FallTranVO>();
        var pveJumpInfoCount = jumpInfoList.Count;
        for (int i = 0; i < pveJumpInfoCount; i++)
        {
            var pveJumpInfo = jumpInfoList[i];
            // Each PVE jump is resolved to its NPC and section. The row is open when the NPC is
            // not locked, and its open level is -1.
            var npc = mPve.GetPveNpcById(pveJumpInfo.mSectionId, pveJumpInfo.mNpcId);
            var section = mPve.GetSectionById(pveJumpInfo.mSectionId);
            tranVOList.Add(FallTranVOUtil.CreatFallTranVO(!npc.mLocked, npc.mHead, "UI/HeadIcon/",npc.mName, 
                section.mName, -1, pveJumpInfo.mSectionId, pveJumpInfo.mNpcId, true, PveNpcType.PNT_Normal,SystemJumpType.SJT_ArenaShop));
        }

        var systemJumpInfoCount = sysJumInfoList.Count;
        SystemJumpType jtype;
        int userLevel = GetGameModule<IUser>().mUserInfo.mLevel;
        // A system row is open when the user's level reaches the target's open level. For example,
        // with an open level of 25, a level 24 user gets a closed row and a level 25 user gets an
        // open one.
        for (int i = 0; i < systemJumpInfoCount; i++)
        {
            jtype = (SystemJumpType)sysJumInfoList[i];
            int lvOpen = HasTranTargetOpenLevel(jtype);
            tranVOList.Add(FallTranVOUtil.CreatFallTranVO(userLevel >= lvOpen, CardUtil.GetTransInfoIcon(jtype), "UI/ItemIcon/",
                GetSystemTransDesc(jtype), GetTargetStringName(jtype), lvOpen, -1, -1, false, PveNpcType.PNT_Normal, jtype));
        }

        // EventDelegate.Set replaces any listeners already on the buttons, so reopening the view
        // does not stack handlers.
        EventDelegate.Set(win.closeBt.onClick, OnCloseThis);
        EventDelegate.Set(win.infoBt.onClick, OnShowInfoHandler);

        // Sorting happens after both loops, so PVE and system rows are ordered together and open
        // rows come first.
        tranVOList.Sort(new FallTranVOComparer());

        win.SetData(cardVO, tranVOList, isNormalPve, OnClickTransItemHandler);
    }

    /// <summary>
    /// Description text for a system row. Types without a case, such as the magic weapon and snatch
    /// ones, get an empty string.
    /// </summary>
    string GetSystemTransDesc(SystemJumpType jtype)
    {
        switch (jtype)
        {
            case SystemJumpType.SJT_ArenaShop:
                return LanguageMgr.languageData.cardMap_fall_arenaShop_gen_desc;
            case SystemJumpType.SJT_MysticShop:
                return LanguageMgr.languageData.cardMap_fall_mysticShop_gen_desc;
            case SystemJumpType.SJT_RefreshGeneral:
                return LanguageMgr.languageData.cardMap_fall_shop_gen_desc;
        }
        return string.Empty;
    }

    /// <summary>
    /// Target name shown on a system row; unlisted types give an empty string.
    /// </summary>
    string GetTargetStringName(SystemJumpType jtype)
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
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns the minimum user level for a system target, read from the module that owns it.
    /// RefreshGeneral returns -1, so its row is open at any non-negative level; unlisted types
    /// return 0.
    /// </summary>
    int HasTranTargetOpenLevel(SystemJumpType jtype)
    {
        int userLevel = GetGameModule<IUser>().mUserInfo.mLevel;
        switch (jtype)
        {
            case SystemJumpType.SJT_ArenaShop:
                return GetGameModule<IArena>().GetArenaOpenLevel();
            case SystemJumpType.SJT_MagicWeaponDuplicate:
                return GetGameModule<IMagicWeaponDuplicate>().GetOpenLevel();
            case SystemJumpType.SJT_MysticShop:
                return GetGameModule<IShop>().GetMysticOpenLevel();
            case SystemJumpType.SJT_RefreshGeneral:
                return -1;
            case SystemJumpType.SJT_Snatch:
                return GetGameModule<ISnatchTreasure>().GetOpenLevel();
        }
        return 0;
    }

    /// <summary>
    /// A PVE row switches straight to the station view. Any other row first queries the server and
    /// continues in the matching callback below.
    /// </summary>
    void OnClickTransItemHandler(FallTranVO vo)
    {
        if (vo.isPve)
        {
            // Closes open views back to the lobby menu before the station is configured and shown.
            CloseAllView(GameViewTag.lobbyMenu);

            var module = GetGameModule<IPve>();
            // The station controller receives the chosen section and NPC, with both flags cleared,
            // before it is activated.
            var controller = GetController<PVEStationController>(GameViewTag.pveStation);
            controller.pveSection = module.GetSectionById(vo.sectionId);
            controller.selectNpc = module.GetPveNpcById(vo.sectionId, vo.npcId);
			controller.selectLastNpc = false;
			controller.willShowPashView = false;
            controller.SetViewActive(true);
        }
        else
        {
            IShop module = GetGameModule<IShop>();
            switch (vo.jumpType)
            {
                case SystemJumpType.SJT_ArenaShop:
                    module.SendQueryShopBuyInfoRequest(ShopType.ST_Arena);
                    module.mOnQueryShopInfoCB = OnSccessQueryShopInfoHanlder;
                    break;
                case SystemJumpType.SJT_MagicWeaponDuplicate:
                    GetGameModule<IMagicWeaponDuplicate>().mOnQueryMagicWeaponDuipicateInfoCb = OnQueryMagicWeaponDuipicateInfoHandler;
                    GetGameModule<IMagicWeaponDuplicate>().SendQueryMagicWeaponDuipicateInfoRequest();
                    break;
                case SystemJumpType.SJT_MysticShop:
                    module.SendQueryShopBuyInfoRequest(ShopType.ST_Mystic);
                    module.mOnQueryShopInfoCB = OnSccessQueryShopInfoHanlder;
                    break;
                case SystemJumpType.SJT_RefreshGeneral:
                    PreEnterRefreshGeneralRequest();
                    break;
                case SystemJumpType.SJT_Snatch:
                    ISnatchTreasure snatch = GetGameModule<ISnatchTreasure>();
                    snatch.mOnQueryTreasureFormulaInfoCB = OnQueryTreasureFormulaInfoHandler;
                    snatch.SendQueryTreasureFormulaInfoRequest();
                    break;
            }
        }
    }

    void PreEnterRefreshGeneralRequest()
    {
        IRefreshGeneral mRefresh = GetGameModule<IRefreshGeneral>();
        mRefresh.mOnQueryRefreshGeneralCB = OnSccessQueryRefreshGeneralHanlder;
        mRefresh.SendQueryRefreshGeneralRequest();
    }

    /// <summary>
    /// Each query callback removes itself from the module before acting, so it runs once per
    /// request. Code 0 opens the target view over the lobby menu; any other code goes to
    /// ProcessErrorCode as a message tip.
    /// </summary>
    private void OnSccessQueryRefreshGeneralHanlder(int errCode)
    {
        IRefreshGeneral mRefresh = GetGameModule<IRefreshGeneral>();
        mRefresh.mOnQueryRefreshGeneralCB -= OnSccessQueryRefreshGeneralHanlder;

        if (errCode == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            RefreshGeneralController controller = GetController<RefreshGeneralController>(GameViewTag.refreshGeneral);
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(errCode, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// Same pattern as the refresh callback; on success it opens the treasure view.
    /// </summary>
    void OnQueryTreasureFormulaInfoHandler(int retCode)
    {
        ISnatchTreasure module = GetGameModule<ISnatchTreasure>();
        module.mOnQueryTreasureFormulaInfoCB -= OnQueryTreasureFormulaInfoHandler;
        if (retCode == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            GetController<TreasureCarbonController>(GameViewTag.treasureCarbon).SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// Same pattern again; on success it opens the weapon view.
    /// </summary>
    void OnQueryMagicWeaponDuipicateInfoHandler(int retCode)
    {
        IMagicWeaponDuplicate module = GetGameModule<IMagicWeaponDuplicate>();
        module.mOnQueryMagicWeaponDuipicateInfoCb -= OnQueryMagicWeaponDuipicateInfoHandler;
        if (retCode == 0)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            GetController<WeaponCarbonController>(GameViewTag.weaponCarbon).SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// Shared by the arena and mystic shop queries. The ShopType passed back decides which shop
    /// view opens, and any other type opens nothing.
    /// </summary>
    void OnSccessQueryShopInfoHanlder(int errCode, ShopType type)
    {
        IShop module = GetGameModule<IShop>();
        module.mOnQueryShopInfoCB -= OnSccessQueryShopInfoHanlder;
        if (errCode == 0)
        {
            switch (type)
            {
                case ShopType.ST_Mystic:
                    CloseAllView(GameViewTag.lobbyMenu);
                    GetController<MysteryShopController>(GameViewTag.mysteryShop).SetViewActive(true);
                    break;

                case ShopType.ST_Arena:
                    CloseAllView(GameViewTag.lobbyMenu);
                    GetController<HonorShopController>(GameViewTag.honorShop).SetViewActive(true);
                    break;
            }
        }
        else
        {
            ProcessErrorCode(errCode, ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// Hides this view and opens the general info view for the same card in the card-map info
    /// state, passing both jump lists along.
    /// </summary>
    void OnShowInfoHandler()
    {
        SetViewActive(false);

        var controller = GetController<GeneralNormalInfoController>(GameViewTag.generalNormalInfo);
        GeneralsTemplate generalTemplete = this.GetGameModule<IGenerals>().GetGeneralsTemplate(cardVO.mId);
        controller.SetShowList(generalTemplete, GeneralNormalInfoState.cardMapInfo, 0, jumpInfoList, sysJumInfoList);
        controller.SetViewActive(true);
    }

    void OnCloseThis()
    {
        SetViewActive(false);
    }

    /// <summary>
    /// Removes the handlers bound in OnOpenView and lifts the cover mask.
    /// </summary>
    protected override void OnCloseView()
    {
        CoverMask(false);

        var win = GameView<GeneralFallInfoWindow>();
        EventDelegate.Remove(win.closeBt.onClick, OnCloseThis);
        EventDelegate.Remove(win.infoBt.onClick, OnShowInfoHandler);
    }

    /// <summary>
    /// Orders rows with open ones before closed ones, then system rows before PVE rows. System rows
    /// are ordered by SystemJumpType value, and PVE rows by section id and then NPC id. For
    /// example, an open PVE row in section 3 comes before an open PVE row in section 5, and both
    /// come after every open system row.
    /// </summary>
    internal class FallTranVOComparer : IComparer<FallTranVO>
    {
        public int Compare(FallTranVO x, FallTranVO y)
        {
            if (x.isOpen != y.isOpen)
            {
                if (x.isOpen && !y.isOpen)
                    return -1;
                if (!x.isOpen && y.isOpen)
                    return 1;
                return 0;
            }
            if (x.isPve && !y.isPve)
                return 1;
            if (!x.isPve && y.isPve)
                return -1;
            if (!x.isPve && !y.isPve)
                return x.jumpType.CompareTo(y.jumpType);
            if (x.sectionId == y.sectionId)
                return x.npcId.CompareTo(y.npcId);
            else
                return x.sectionId.CompareTo(y.sectionId);
        }
    }

}
