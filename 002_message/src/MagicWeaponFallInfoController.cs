/*
 * Controls the popup that lists where magic-weapon fragments can be obtained. SetShowList must
 * supply the weapon template, the PVE drop points and the system jump ids before the view opens.
 * OnOpenView turns each of these into a FallTranVO, marks it unlocked or locked, sorts the list
 * and hands it to the window with the owned fragment count. A click either opens the PVE station
 * at once or sends a server query for the target system. Each query callback detaches itself, then
 * either opens the target controller or shows the error as a tip.
 */
using System.Collections.Generic;
using Spark;

public class MagicWeaponFallInfoController : GameUIController
{
    /// <summary>
    /// The three fields below are empty until SetShowList runs, and OnOpenView reads all of them,
    /// so the setter has to be called first.
    /// </summary>
    private MagicWeaponTemplate mMagicWeaponTemplate;

    private List<PveJumpInfo> jumpInfoList = new List<PveJumpInfo>();

    private List<int> sysJumInfoList = new List<int>();

    /// <summary>
    ///设置兑换界面显示内容 
    /// </summary>
    public void SetShowList(MagicWeaponTemplate temp, List<PveJumpInfo> jList, List<int> sysList)
    {
        mMagicWeaponTemplate = temp;
        jumpInfoList = jList;
        sysJumInfoList = sysList;
    }

    protected override void OnOpenView()
    {
        CoverMask(true);
        MagicWeaponFallInfoWindow window = GameView<MagicWeaponFallInfoWindow>();

        IPve module = GetGameModule<IPve>();
        List<FallTranVO> tranvoList = new List<FallTranVO>();
        // PVE entries use the NPC's lock state, an open level of -1 and the isPve flag, so a click
        // on one goes down the PVE-station branch no matter which jump type is passed.
        for (int i = 0, iMax = jumpInfoList.Count; i < iMax; ++i)
        {
            PveJumpInfo jumpInfo = jumpInfoList[i];
            PveNpc npc = module.GetPveNpcById(jumpInfo.mSectionId, jumpInfo.mNpcId);
            PveSection section = module.GetSectionById(jumpInfo.mSectionId);
            tranvoList.Add(FallTranVOUtil.CreatFallTranVO(!npc.mLocked, npc.mHead, "UI/HeadIcon/", npc.mName, section.mName, -1, jumpInfo.mSectionId, jumpInfo.mNpcId, true, PveNpcType.PNT_Normal, SystemJumpType.SJT_ArenaShop));
        }

        // -> 系统天生可跳转界面
        int systemJumpCount = sysJumInfoList.Count;
        // A system entry is unlocked when myLevel is at least the open level; for example, level
        // 20 against an arena open level of 25 shows as locked.
        int myLevel = (int)GetGameModule<IUser>().mUserInfo.mLevel;
        for (int i = 0; i < systemJumpCount; i++)
        {
            SystemJumpType systemJumpType = (SystemJumpType)(sysJumInfoList[i]);
            int openLevel = HasTranTargetOpenLevel(systemJumpType);
            tranvoList.Add(FallTranVOUtil.CreatFallTranVO(myLevel >= openLevel, CardUtil.GetTransInfoIcon(systemJumpType), "UI/ItemIcon/", GetSystemTransDesc(systemJumpType), GetTargetStringName(systemJumpType), openLevel, -1, -1, false, PveNpcType.PNT_Normal, systemJumpType));
        }
        // 系统天生可跳转界面 <-

        EventDelegate.Set(window.closeBt.onClick, OnCloseThis);

        // The display order comes from GeneralFallInfoController's comparer, and it applies to PVE
        // and system entries mixed together.
        tranvoList.Sort(new GeneralFallInfoController.FallTranVOComparer());
        window.onClickHandler = OnClickTransItemHandler;
        window.onGetBuffInfoHandler = OnGetBuffInfoHandler;
        window.getInfoHandler = GetMagicWeaponSkillInfo;
        // The owned fragment count comes from the magic-weapon module using the template id and
        // feeds the have/need label in the window.
        window.SetData(mMagicWeaponTemplate, tranvoList, GetGameModule<IMagicWeapon>().GetMagicWeaponChipCount(mMagicWeaponTemplate.mTemplateId));
    }

    #region 兑换列表

    /// <summary>
    /// Passed to the window so that weapon info items can look up buff details through the generals
    /// module.
    /// </summary>
    public Match.BuffInfo OnGetBuffInfoHandler(int buffId)
    {
        return GetGameModule<IGenerals>().GetBuffInfo(buffId);
    }

    /// <summary>
    /// 获取技能
    /// </summary>
    private SkillInfo GetMagicWeaponSkillInfo(int skillId)
    {
        IGenerals module = GetGameModule<IGenerals>();
        return module.GetSkillInfo(skillId);
    }

    /// <summary>
    /// Only the magic-weapon dungeon jump has a description; every other jump type shows an empty
    /// string.
    /// </summary>
    private string GetSystemTransDesc(SystemJumpType jtype)
    {
        switch (jtype)
        {
            case SystemJumpType.SJT_MagicWeaponDuplicate:
                return LanguageMgr.languageData.cardMap_fall_magicWeapon_mw_desc;
        }

        return string.Empty;
    }

    /// <returns>The target string.</returns>
    /// <param name="jtype">Jtype.</param>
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
        }
        return string.Empty;
    }

    /// <summary>
    /// Refresh-general returns -1, so any player level unlocks it; an unknown type returns 0. The
    /// local myLevel is not used in this method.
    /// </summary>
    private int HasTranTargetOpenLevel(SystemJumpType jtype)
    {
        int myLevel = (int)GetGameModule<IUser>().mUserInfo.mLevel;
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
    /// PVE entries close all views down to the lobby menu and open the station on the chosen
    /// section and NPC. System entries do nothing until their server query returns to one of the
    /// handlers below.
    /// </summary>
    private void OnClickTransItemHandler(FallTranVO vo)
    {
        if (vo.isPve)
        {
            CloseAllView(GameViewTag.lobbyMenu);
            IPve module = GetGameModule<IPve>();
            PVEStationController stationController = GetController<PVEStationController>(GameViewTag.pveStation);
            stationController.pveSection = module.GetSectionById(vo.sectionId);
            stationController.selectNpc = module.GetPveNpcById(vo.sectionId, vo.npcId);
            stationController.selectLastNpc = false;
            stationController.willShowPashView = false;
            stationController.SetViewActive(true);
        }
        else
        {
            IShop module = GetGameModule<IShop>();
            switch (vo.jumpType)
            {
                // Both shop types share one callback, and it opens the matching shop view based on
                // the ShopType it receives.
                case SystemJumpType.SJT_ArenaShop:
                    module.SendQueryShopBuyInfoRequest(ShopType.ST_Arena);
                    module.mOnQueryShopInfoCB = OnSccessQueryShopInfoHanlder;
                    break;
                case SystemJumpType.SJT_MagicWeaponDuplicate:
                    // Here the callback is set before the request is sent.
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
                    ISnatchTreasure tModle = GetGameModule<ISnatchTreasure>();
                    tModle.mOnQueryTreasureFormulaInfoCB = OnQueryTreasureFormulaInfoHandler;
                    tModle.SendQueryTreasureFormulaInfoRequest();
                    break;
            }
        }
    }

    //请求进入副本模式
    private void PreEnterRefreshGeneralRequest()
    {
        IRefreshGeneral module = GetGameModule<IRefreshGeneral>();
        module.mOnQueryRefreshGeneralCB = OnSccessQueryRefreshGeneralHanlder;
        module.SendQueryRefreshGeneralRequest();
    }

    /// <summary>
    /// Removes its own callback first, so each query answers only the click that started it.
    /// </summary>
    private void OnSccessQueryRefreshGeneralHanlder(int errCode)
    {
        IRefreshGeneral module = GetGameModule<IRefreshGeneral>();
        module.mOnQueryRefreshGeneralCB -= OnSccessQueryRefreshGeneralHanlder;
        // A code of 0 means success; any other code goes to ProcessErrorCode and appears as a
        // message tip while the popup stays open.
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

    private void OnQueryTreasureFormulaInfoHandler(int retCode)
    {
        ISnatchTreasure module = GetGameModule<ISnatchTreasure>();
        // This removes from the snatch module's formula query callback, where the handler was
        // set.
        module.mOnQueryTreasureFormulaInfoCB -= OnQueryTreasureFormulaInfoHandler;
        // A successful query replaces the open views with the treasure dungeon view; a failure
        // only shows a tip.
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
    /// Follows the same pattern: it detaches itself, then on code 0 opens the weapon dungeon view,
    /// otherwise it shows the error tip.
    /// </summary>
    private void OnQueryMagicWeaponDuipicateInfoHandler(int retCode)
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

    private void OnSccessQueryShopInfoHanlder(int errCode, ShopType type)
    {
        IShop module = GetGameModule<IShop>();
        module.mOnQueryShopInfoCB -= OnSccessQueryShopInfoHanlder;
        if (errCode == 0)
        {
            // A successful response for any other shop type opens nothing.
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

    private void OnCloseThis()
    {
        SetViewActive(false);
    }

    /// <summary>
    /// Undoes OnOpenView by lifting the cover mask and removing the close-button delegate that
    /// EventDelegate.Set added there.
    /// </summary>
    protected override void OnCloseView()
    {
        CoverMask(false);
        MagicWeaponFallInfoWindow window = GameView<MagicWeaponFallInfoWindow>();
        EventDelegate.Remove(window.closeBt.onClick, OnCloseThis);
    }

    #endregion
}
