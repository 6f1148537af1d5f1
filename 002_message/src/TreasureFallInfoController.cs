/*
 * Builds the view that lists where a treasure can be obtained. OnOpenView turns the stage entries
 * and system jump codes given to SetShowList into one sorted list of FallTranVO rows, then passes
 * that list and the template to TreasureFallInfoWindow. Clicking a stage row opens the stage map
 * at once. Clicking a system row sends a server query and registers a callback that unsubscribes
 * itself; on a zero code the callback closes the lobby menu and opens the target view, otherwise
 * it calls ProcessErrorCode. The info button hands the same template and lists back to
 * TreasureInfoController, so SetShowList must run before this view opens.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TreasureFallInfoController : GameUIController
{
    private TreasureTemplate mTreasureTemplate;
    /// <summary>
    /// Replaced by reference in SetShowList, so this view and its caller share one list object
    /// rather than a copy.
    /// </summary>
    private List<PveJumpInfo> jumpInfoList = new List<PveJumpInfo>();
    /// <summary>
    /// Integer codes cast to SystemJumpType in OnOpenView; a code that matches no switch case gets
    /// an empty description, an empty name and open level 0.
    /// </summary>
    private List<int> sysJumInfoList = new List<int>();
    /// <summary>
    /// 传入所需要显示的列表
    /// </summary>
    public void SetShowList(TreasureTemplate temp, List<PveJumpInfo> jList, List<int> sysList)
    {
        mTreasureTemplate = temp;
        this.jumpInfoList = jList;
        this.sysJumInfoList = sysList;
    }

    protected override void OnOpenView()
    {
        // The mask is lifted again in OnCloseView.
        CoverMask(true, null);

        TreasureFallInfoWindow win = GameView<TreasureFallInfoWindow>();
        IPve pveModule = GetGameModule<IPve>();

        // init fall tran data
        List<FallTranVO> fallTranVoList = new List<FallTranVO>();
        // 加入副本数据
        for (int jumpIndex = 0, jLen = jumpInfoList.Count; jumpIndex < jLen; jumpIndex++)
        {
            // get the section data by the pve tran info data 
            PveJumpInfo pveTranInfo = jumpInfoList[jumpIndex];
            // Both lookups are keyed by section id. The NPC's locked flag, inverted, becomes the
            // row's enabled flag. The row keeps the section and NPC ids that
            // OnClickTransItemHandler later uses to open the map.
            PveNpc pveNpc = pveModule.GetPveNpcById(pveTranInfo.mSectionId, pveTranInfo.mNpcId);
            PveSection pveSection = pveModule.GetSectionById(pveTranInfo.mSectionId);

            // Stage rows use the head icon folder and open level -1, and isPve true sends their
            // clicks to the map branch of OnClickTransItemHandler.
            fallTranVoList.Add(FallTranVOUtil.CreatFallTranVO(!pveNpc.mLocked, pveNpc.mHead, "UI/HeadIcon/", pveNpc.mName, pveSection.mName,
                -1, pveTranInfo.mSectionId, pveTranInfo.mNpcId, true, PveNpcType.PNT_Normal, SystemJumpType.SJT_ArenaShop));
        }
        // 加入系统数据
        int stCount = sysJumInfoList.Count;
        // Read once for all system rows. A row is enabled when this level reaches the open level:
        // level 20 against an open level of 25 gives a disabled row, and any non-negative level
        // meets RefreshGeneral's -1.
        int userLevel = GetGameModule<IUser>().mUserInfo.mLevel;
        for (int stIndex = 0; stIndex < stCount; stIndex++)
        {
            SystemJumpType type = (SystemJumpType)sysJumInfoList[stIndex];
            // System rows carry this open level and -1 for both the section id and the NPC id,
            // with isPve false.
            int needLv = HasTranTargetOpenLevel(type);
            fallTranVoList.Add(FallTranVOUtil.CreatFallTranVO((userLevel >= needLv), CardUtil.GetTransInfoIcon(type), "UI/ItemIcon/",
                GetSystemTransDesc(type), GetTargetStringName(type), needLv, -1, -1, false, PveNpcType.PNT_Normal, type));
        }

        // EventDelegate.Set replaces any earlier listener, so reopening the view does not stack
        // click handlers.
        EventDelegate.Set(win.closeBt.onClick, OnCloseThis);
        EventDelegate.Set(win.infoBt.onClick, OnShowFallInfoHandler);
        // Both handlers are assigned before SetData, because the window copies them into its
        // spawned items inside SetData.
        win.onGetRefineShowAttrHandler = OnGetRefineShowAttrTemplate;
        // Stage rows and system rows are sorted together with GeneralFallInfoController's comparer
        // before they are displayed.
        fallTranVoList.Sort(new GeneralFallInfoController.FallTranVOComparer());
        win.onClickHandler = OnClickTransItemHandler;
        win.SetData(mTreasureTemplate, fallTranVoList);
    }

    /// <summary>
    /// Only Snatch, ArenaShop and MysticShop have a description; MagicWeaponDuplicate,
    /// RefreshGeneral and any other type yield an empty string.
    /// </summary>
    string GetSystemTransDesc(SystemJumpType jtype)
    {
        switch (jtype)
        {
            case SystemJumpType.SJT_Snatch:
                return LanguageMgr.languageData.cardMap_fall_Snatch_tre_desc;
            case SystemJumpType.SJT_ArenaShop:
                return LanguageMgr.languageData.cardMap_fall_arenaShop_tre_desc;
            case SystemJumpType.SJT_MysticShop:
                return LanguageMgr.languageData.cardMap_fall_mysticShop_tre_desc;
        }
        return string.Empty;
    }

    /// 获取重炼区神器精炼发生变化
    public List<EquipShowAttrValue> OnGetRefineShowAttrTemplate(TreasureTemplate template)
    {
        ITreasure treasureModult = GetGameModule<ITreasure>();
        List<EquipShowAttrValue> refineList = treasureModult.GetRefineShowAttr(template);

        return refineList;
    }
    void OnShowFallInfoHandler()
    {
        // Hides this view and reopens the detail view in card-map mode with the same template and
        // lists, which that view passes back through SetShowList.
        SetViewActive(false);
        TreasureInfoController treasureInfoController = GetController<TreasureInfoController>(GameViewTag.treasureInfo);
        treasureInfoController.SetViewData(mTreasureTemplate, true, jumpInfoList, sysJumInfoList);
        treasureInfoController.SetViewActive(true);
    }

    /// <summary>
    /// 获取跳转页面的全称
    /// </summary>
    /// <param name="jtype">跳转类型</param>
    /// <returns></returns>
    string GetTargetStringName(SystemJumpType jtype)
    {
        // Gives a name for each of the five jump types that OnClickTransItemHandler handles, and
        // an empty string for any other type.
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
    /// 获取跳转系统所开的等级
    /// </summary>
    /// <param name="jtype">跳转类型</param>
    /// <returns></returns>
    int HasTranTargetOpenLevel(SystemJumpType jtype)
    {
        int userLevel = GetGameModule<IUser>().mUserInfo.mLevel;
        // Each open level comes from the module that owns that system. RefreshGeneral returns -1,
        // so any non-negative user level unlocks it, and unknown types return 0.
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

    void OnClickTransItemHandler(FallTranVO vo)
    {
        // Stage rows open the map immediately. System rows first query the server and open their
        // view only from the matching callback.
        if (vo.isPve)
        {
            // close the lobby menu 
            CloseAllView(new GameViewTag[] { GameViewTag.lobbyMenu });
            IPve pveModule = GetGameModule<IPve>();
            // go to the map view 
            PVEStationController pveStationCtrl = GetController<PVEStationController>(GameViewTag.pveStation);
            // The map opens on the clicked section and NPC, with selectLastNpc and
            // willShowPashView both cleared.
            pveStationCtrl.pveSection = pveModule.GetSectionById(vo.sectionId);
            pveStationCtrl.selectNpc = pveModule.GetPveNpcById(vo.sectionId, vo.npcId);
            pveStationCtrl.selectLastNpc = false;
            pveStationCtrl.willShowPashView = false;
            pveStationCtrl.SetViewActive(true);
        }
        else
        {
            IShop shopModule = GetGameModule<IShop>();
            switch (vo.jumpType)
            {
                case SystemJumpType.SJT_ArenaShop:
                    // Both shop types share OnSccessQueryShopInfoHanlder, which tells them apart
                    // by the ShopType passed back with the reply.
                    shopModule.SendQueryShopBuyInfoRequest(ShopType.ST_Arena);
                    shopModule.mOnQueryShopInfoCB = OnSccessQueryShopInfoHanlder;
                    break;
                case SystemJumpType.SJT_MagicWeaponDuplicate:
                    IMagicWeaponDuplicate magicModule = GetGameModule<IMagicWeaponDuplicate>();
                    // The callback is registered by assignment, replacing any earlier one, and the
                    // handler removes it when the reply arrives.
                    magicModule.mOnQueryMagicWeaponDuipicateInfoCb = OnQueryMagicWeaponDuipicateInfoHandler;
                    magicModule.SendQueryMagicWeaponDuipicateInfoRequest();
                    break;
                case SystemJumpType.SJT_MysticShop:
                    shopModule.SendQueryShopBuyInfoRequest(ShopType.ST_Mystic);
                    shopModule.mOnQueryShopInfoCB = OnSccessQueryShopInfoHanlder;
                    break;
                case SystemJumpType.SJT_RefreshGeneral:
                    PreEnterRefreshGeneralRequest();
                    break;
                case SystemJumpType.SJT_Snatch:
                    ISnatchTreasure snatchTreasureModule = GetGameModule<ISnatchTreasure>();
                    snatchTreasureModule.mOnQueryTreasureFormulaInfoCB = OnQueryTreasureFormulaInfoHandler;
                    snatchTreasureModule.SendQueryTreasureFormulaInfoRequest();
                    break;
            }

        }
    }
    void PreEnterRefreshGeneralRequest()
    {
        IRefreshGeneral module = GetGameModule<IRefreshGeneral>();
        // Assignment replaces any earlier callback, and OnSccessQueryRefreshGeneralHanlder removes
        // it with -=, so each query is answered once.
        module.mOnQueryRefreshGeneralCB = OnSccessQueryRefreshGeneralHanlder;
        module.SendQueryRefreshGeneralRequest();
    }

    void OnSccessQueryRefreshGeneralHanlder(int errCode)
    {
        IRefreshGeneral module = GetGameModule<IRefreshGeneral>();
        // The handler unsubscribes before acting, so a later query needs a fresh registration.
        // Code 0 opens the target view; any other code goes to ProcessErrorCode.
        module.mOnQueryRefreshGeneralCB -= OnSccessQueryRefreshGeneralHanlder;
        if (errCode == 0)
        {
            // close the lobby menu 
            CloseAllView(new GameViewTag[] { GameViewTag.lobbyMenu });
            RefreshGeneralController refreshGeneralCtrl = GetController<RefreshGeneralController>(GameViewTag.refreshGeneral);
            refreshGeneralCtrl.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(errCode);
        }
    }

    void OnQueryTreasureFormulaInfoHandler(int retCode)
    {
        ISnatchTreasure module = GetGameModule<ISnatchTreasure>();
        // Same one-shot pattern as the refresh query: unsubscribe, then branch on a zero return
        // code.
        module.mOnQueryTreasureFormulaInfoCB -= OnQueryTreasureFormulaInfoHandler;
        if (retCode == 0)
        {
            // close the lobby menu 
            CloseAllView(new GameViewTag[] { GameViewTag.lobbyMenu });
            TreasureCarbonController treasureCarbonCtrl = GetController<TreasureCarbonController>(GameViewTag.treasureCarbon);
            treasureCarbonCtrl.SetViewActive(true);

        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    void OnQueryMagicWeaponDuipicateInfoHandler(int retCode)
    {
        IMagicWeaponDuplicate module = GetGameModule<IMagicWeaponDuplicate>();
        // Same one-shot pattern: unsubscribe, then open the weapon view on code 0 or report the
        // error.
        module.mOnQueryMagicWeaponDuipicateInfoCb -= OnQueryMagicWeaponDuipicateInfoHandler;
        if (retCode == 0)
        {
            CloseAllView(new GameViewTag[] { GameViewTag.lobbyMenu });
            WeaponCarbonController weaponCarbonCtrl = GetController<WeaponCarbonController>(GameViewTag.weaponCarbon);
            weaponCarbonCtrl.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    void OnSccessQueryShopInfoHanlder(int errCode, ShopType type)
    {
        IShop shopModule = GetGameModule<IShop>();
        shopModule.mOnQueryShopInfoCB -= OnSccessQueryShopInfoHanlder;
        if (errCode == 0)
        {
            // After a successful reply, shop types other than Mystic and Arena open no view.
            switch (type)
            {
                case ShopType.ST_Mystic:
                    // close the lobby menu 
                    CloseAllView(new GameViewTag[] { GameViewTag.lobbyMenu });
                    MysteryShopController mysteryShopCtrl = GetController<MysteryShopController>(GameViewTag.mysteryShop);
                    mysteryShopCtrl.SetViewActive(true);
                    break;
                case ShopType.ST_Arena:
                    // close the lobby menu 
                    CloseAllView(new GameViewTag[] { GameViewTag.lobbyMenu });
                    HonorShopController honorShopCtrl = GetController<HonorShopController>(GameViewTag.honorShop);
                    honorShopCtrl.SetViewActive(true);
                    break;
            }
        }
        else
        {
            ProcessErrorCode(errCode);
        }
    }

    void OnCloseThis()
    {
        SetViewActive(false);
    }

    protected override void OnCloseView()
    {
        // Undoes the mask set in OnOpenView and detaches the close listener.
        CoverMask(false, null);
        TreasureFallInfoWindow win = GameView<TreasureFallInfoWindow>();
        EventDelegate.Remove(win.closeBt.onClick, OnCloseThis);
    }
}
