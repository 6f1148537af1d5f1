/*
 * Client side of the refine furnace. It checks whether generals, equipment, treasures and magic
 * weapons may be refined or reborn, prices rebirth in diamonds, previews what refining returns,
 * and runs the refine and rebirth network exchanges. The constructor builds RefineFurnaceConfig,
 * and Start fetches the sibling modules and registers both message handlers, so Start has to run
 * before any method that uses those modules. Each response handler updates the owning module's
 * local objects, converts the server rewards through the user module, and then reports the result
 * to the matching UI callback.
 */
using UnityEngine;
using System.Collections.Generic;
using message;

public class RefineFurnaceModule : GameModule, IRefineFurnace
{
    private RefineFurnaceConfig mConfig = null;
    
    private IUser mUserModule = null;
    private IGenerals mGeneralsModule = null;
    private IEquip mEquipModule = null;
    private ITreasure mTreasureModule = null;
    private IItem mItemModule = null;   
    private IMagicWeapon mMagicWeaponModule = null;
    /// <summary>
    /// Receives the result code, the type and the converted rewards after each refine response; the
    /// rewards are null when the code is nonzero.
    /// </summary>
    public OnRefineCB mOnRefineUICB { get; set; }
    public OnRebirthCB mOnRebirthUICB { get; set; }
    
    public RefineFurnaceModule(GameModuleManager modmgr, GameConfigData config)
        : base(modmgr)
    {
        ReadConfig();
    }

    private void ReadConfig()
    {
        mConfig = new RefineFurnaceConfig();
        mConfig.Init();
    }

    public override void UpdateModule()
    {
    }
    
    public override void Start()
    {
        mUserModule = GetModule<IUser>();
        mGeneralsModule = GetModule<IGenerals>();
        mEquipModule = GetModule<IEquip>();
        mTreasureModule = GetModule<ITreasure>();
        mItemModule = GetModule<IItem>();
        mMagicWeaponModule = GetModule<IMagicWeapon>();

        // Pairs each request type with its response type and route name, and the handler runs when
        // that response arrives.
        RegisterMessage(typeof(Refine_RefineRequest), typeof(Refine_RefineResponse), "Refine.Refine", ProcessRefineResponse);
        RegisterMessage(typeof(Refine_RebirthRequest), typeof(Refine_RebirthResponse), "Refine.Rebirth", ProcessRebirthResponse);
    }

    //精炼开放等级
    public int GetOpenLevel()
    {
        // Uses the constant table value when it exists; 16 is used only when that constant is
        // missing.
        ConstConfig config = mUserModule.GetConstConfig(ConstType.CT_RefineLevel);
        if (config != null)
            return config.mValue;
        return 16;
    }

    #region 神将精炼
    
    //神将是否可以精炼
    public bool GeneralCanRefine(GeneralsCard cd)
    {
        // Refining needs a non-main general of at least four stars with no advancement or
        // awakening progress, and with both mGridIndex and mPartnerIndex negative.
        if (cd.mType == GeneralsType.GT_Main ||
            cd.mStar < 4 ||
            cd.mAdvancedLevel > 0 ||
            cd.mGridIndex >=0 ||
            cd.mPartnerIndex >=0 ||
            cd.mAwakeInfo.mAwakeAdvancedLevel > 0 ||
            cd.mAwakeInfo.mAwakeLevel > 0)
            return false;
        return true;
    }

    //神将是否可以分解
    public bool GeneralCanRebirth(GeneralsCard cd)
    {
        if (cd.mType == GeneralsType.GT_Main ||
            cd.mStar < 4 ||           
            cd.mGridIndex >= 0 ||
            cd.mPartnerIndex >= 0)
            return false;
        // Rebirth needs some progress to undo. A card at level 1 with advanced level 0 is
        // rejected, while level 1 with advanced level 1 passes.
        if (cd.mLevel <= 1 && cd.mAdvancedLevel < 1)
            return false;

        return true;
    }

    public int GetGeneralRebirthCostDiamond(GeneralsCard cd)
    {
        // The rebirth price comes from the card's advancement config entry; a missing entry logs
        // an error and costs 0.
        GeneralsAdvancedCond advanceCond = mGeneralsModule.GetAdvancedCond(cd);
        if (advanceCond == null)
        {
            LogWrapper.LogError("神将 : "+ cd.mQua + " 进阶配置不存在！");
            return 0;
        }         
        return advanceCond.mRebirthMoney;
    }

    #endregion

    #region 装备精炼

    //装备是否可以精炼
    public bool EquipCanRefine(Equip e)
    {
        // Any equipment of three stars or more with no owner qualifies.
        if (e.mStar < 3 || e.mOwner != null)
            return false;
        return true;
    }

    //装备是否可以分解
    public bool EquipCanRebirth(Equip e)
    {
        // Rebirth also needs a level above 1, which matches the rebirth handler resetting
        // equipment to level 1.
        if (e.mStar < 5 || e.mOwner != null || e.mLevel <= 1)
            return false;
        return true;
    }

    public int GetEquipRebirthCostDiamond(Equip e)
    {        
        // A fixed price, the same for every piece of equipment.
        return 20;
    }
    #endregion

    #region 宝物精炼

    //宝物是否可以精炼
    public bool TreasureCanRefine(Treasure e)
    {
        // Treasure refining needs exactly five stars, no owner and the mCanDecompose flag set.
        if (e.mStar != 5 || e.mOwner != null || !e.mCanDecompose)
            return false;
        return true;
    }

    //宝物是否可以分解
    public bool TreasureCanRebirth(Treasure e)
    {
        if (e.mStar < 4 || e.mOwner != null)
            return false;
        // Rejected only when both level and refine level are below 1; either one being at least 1
        // is enough.
        if (e.mLevel < 1 && e.mRefineLevel < 1)
            return false;
        return true;
    }

    public int GetTreasureRebirthCostDiamond(Treasure e)
    {
        // The price comes from the treasure's refine config entry; a missing entry logs an error
        // and costs 0.
        TreasureRefineInfo info = mTreasureModule.GetTreasureRefineCond(e);
        if (info == null)
        {
            LogWrapper.LogError("宝物 : " + e.mQua + " 精炼配置不存在！");
            return 0;
        }  
        return info.mRebirthMoney;
    }
    #endregion

    #region 神兵精炼

    //神兵是否可以精炼
    public bool MagicWeaponCanRefine(MagicWeapon e)
    {
        // Only unowned magic weapons whose type is not MWT_Normal qualify.
        if ( e.mOwner != null )
            return false;
        if( e.mMagicWeaponType == MagicWeaponType.MWT_Normal )
            return false;

        return true;
    }

    #endregion

    #region 精炼预返回信息
    /// <summary>
    /// Sums soul jade by each card's quality and the experience each card gives when eaten, and the
    /// silver returned equals the experience total. The list always holds three entries in the
    /// order silver, decomposed soul, general soul, so an empty input gives three zero counts. For
    /// example, cards of quality 12 and 13 return 650 + 3750 = 4400 jade.
    /// </summary>
    public List<ResourceRewardInfo> GetGeneralRefineShowInfo(List<GeneralsCard> cd)
    {
        List<ResourceRewardInfo> ret = new List<ResourceRewardInfo>();
       
        int returnJade = 0;
        int backCopperMoney = 0;
        int expTotal = 0;

        foreach (GeneralsCard tmpCD in cd)
        {
            returnJade += mConfig.GetGeneralBaseBackJadeCount(tmpCD.mQua);
            expTotal += tmpCD.GetEatCanGiveExp();
        }
        backCopperMoney = expTotal;

        ResourceRewardInfo silver = new ResourceRewardInfo();
        silver.mResourceType = ResourceType.RT_Silver;
        silver.mCount = backCopperMoney;
        ret.Add(silver);

        ResourceRewardInfo jade = new ResourceRewardInfo();
        jade.mResourceType = ResourceType.RT_DECOMPOSED_SOUL;
        jade.mCount = returnJade;
        ret.Add(jade);


        ResourceRewardInfo exp = new ResourceRewardInfo();
        exp.mResourceType = ResourceType.RT_GENERAL_SOUL;
        exp.mCount = expTotal;
        ret.Add(exp);

        return ret;
    }
    
    //装备产出
    public List<ResourceRewardInfo> GetEquipRefineShowInfo(List<Equip> e)
    {
        List<ResourceRewardInfo> ret = new List<ResourceRewardInfo>();

        List<ItemTemplate> tempList = mItemModule.GetItemTemplateListByType(ItemType.IT_Wash);
        int copperMoney = 0;
        int returnWashStone = 0;

        // For each piece, its selling price goes to silver, base wash stones come from its
        // quality, and the bonus stones are the largest of the per-attribute quotients below.
        foreach (Equip tmpE in e)
        {
            copperMoney += tmpE.mSellingPrice;
            returnWashStone += mConfig.GetEquipBaseBackWashStoneCount(tmpE.mQua);

            EquipWashInfo washInfo = mEquipModule.GetWashAttrInfo(tmpE.mQua, tmpE.mEquipType);
            int effectWash = 0;
            foreach (EquipWashAttrInfo attrInfo in washInfo.mAttrs)
            {
                if (tmpE.mWashAttrs.ContainsKey(attrInfo.mEffectType))
                {
                    // Integer division truncates, so a wash value of 250 against mExcept 100 gives
                    // 2. If another attribute gives 90 / 50 = 1, the piece still adds only 2
                    // stones.
                    int tmpEffectWash = tmpE.mWashAttrs[attrInfo.mEffectType] / attrInfo.mExcept;
                    if (tmpEffectWash > effectWash)
                        effectWash = tmpEffectWash;
                }
            }
            returnWashStone += effectWash;
        }

        ResourceRewardInfo silver = new ResourceRewardInfo();
        silver.mResourceType = ResourceType.RT_Silver;
        silver.mCount = copperMoney;
        ret.Add(silver);

        // The wash stone entry is added only when at least one wash item template exists, and all
        // stones are reported under the first template's id.
        if( tempList.Count > 0 )
        {
            ResourceRewardInfo washitem = new ResourceRewardInfo();
            washitem.mResourceType = ResourceType.RT_Item;
            //找到第一个洗练石 这里配置写死这些 洗练石还会分品质
            washitem.mTemplateId = tempList[0].mTemplateId;
            washitem.mCount = returnWashStone;
            ret.Add(washitem);
        }

        return ret;
    }

    //宝物产出
    public List<ResourceRewardInfo> GetTreasureRefineShowInfo(List<Treasure> t)
    {
        List<ResourceRewardInfo> ret = new List<ResourceRewardInfo>();

        int copperMoney = 0;
        int returnRefineStone = 0;
        foreach (Treasure tmpT in t)
        {
            // Adds each treasure's selling price and the fixed base refine-stone count from
            // config.
            copperMoney += tmpT.mSellingPrice;
            returnRefineStone += mConfig.GetTreasureBaseBackRefineStoneCount();

            for (int i = 0; i < tmpT.mRefineLevel; ++i)
            {
                TreasureRefineInfo info = mTreasureModule.GetTreasureSpecialLevelRefineCond(tmpT, i + 0);
            }
        }

        return ret;
    }
    #endregion
    #region 精炼网络相关

    public void SendRefineRequest(RefineType type, List<int> mIds)
    {
        Refine_RefineRequest req = new Refine_RefineRequest();
        // The enum goes over the wire as its int value, and every id is appended to the request's
        // id list.
        req.type = (int)type;

        foreach(int id in mIds)
        {
            req.ids.Add(id);
        }
        SendRequest(req);
    }

    private void ProcessRefineResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Refine_RefineResponse ret = retMsg as Refine_RefineResponse;
        List<ResourceRewardInfo> rewardInfo = null;

        // Only a zero result removes the refined objects, using the ids the server echoes back,
        // and processes rewards. A type without a case below removes nothing but still processes
        // rewards.
        if (ret.ret == 0)
        {
            switch ((RefineType)ret.type)
            {
                case RefineType.RT_General:
                    {
                        foreach (int id in ret.ids)
                        {
                            mGeneralsModule.RemoveGeneralsCard(id);                            
                        }
                    }
                    break;
                case RefineType.RT_Equip:
                    {
                        foreach (int id in ret.ids)
                        {
                            mEquipModule.RemoveEquip(id);                            
                        }
                    }
                    break;
                case RefineType.RT_Treasure:
                    {
                        foreach (int id in ret.ids)
                        {
                            mTreasureModule.RemoveTreasure(id);                            
                        }
                    }
                    break;
                case RefineType.RT_MagicWeapon:
                    {
                        foreach (int id in ret.ids)
                        {
                            mMagicWeaponModule.RemoveMagicWeaponById(id);
                        }                        
                    }
                    break;
            }
            rewardInfo = new List<ResourceRewardInfo>();
            mUserModule.ProceeRewardInfo(ret.reward, rewardInfo);
        }

        // Fires on failure too, with the server code and a null reward list.
        if (mOnRefineUICB != null)
            mOnRefineUICB((int)ret.ret, (RefineType)ret.type, rewardInfo);
    }

    //精炼分解（重生）
    public void SendRebirthRequest(RefineType type, int id)
    {
        Refine_RebirthRequest req = new Refine_RebirthRequest();
        req.type = (int)type;
        req.id = id;
        SendRequest(req);
    }

    private void ProcessRebirthResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        Refine_RebirthResponse ret = retMsg as Refine_RebirthResponse;
        List<ResourceRewardInfo> rewardInfo = null;

        if (ret.ret == 0)
        {
            rewardInfo = new List<ResourceRewardInfo>();

            // Replaces the diamond balance with the server's value instead of subtracting a cost.
            mUserModule.SetCurrency(CurrencyType.CT_Diamond, ret.gold);
            // A type without a case, such as RT_MagicWeapon, changes no object but still updates
            // diamonds and rewards.
            switch ((RefineType)ret.type)
            {
                case RefineType.RT_General:
                    {
                        mGeneralsModule.OnGeneralsRebirth(ret.id);
                    }
                    break;
                case RefineType.RT_Equip:
                    {
                        // Rebirth resets equipment to level 1 and clears its wash attributes;
                        // RemoveWashAttrEffect is called before the attribute data is cleared.
                        Equip item = mEquipModule.GetEquipById(ret.id);
                        item.SetLevel(1);
                        item.RemoveWashAttrEffect();
                        item.CleanWashAttr();
                        item.CleanWashNoSaveAttr();
                    }
                    break;
                case RefineType.RT_Treasure:
                    {
                        Treasure item = mTreasureModule.GetTreasureById(ret.id);
                        // Puts treasure level info and refine level back to 0.
                        item.SetLevelInfo(0, 0);
                        item.SetRefineLevel(0);
                    }
                    break;
            }

            mUserModule.ProceeRewardInfo(ret.reward, rewardInfo);
        }

        // As with refining, fires on failure too with null rewards.
        if (mOnRebirthUICB != null)
            mOnRebirthUICB((int)ret.ret, (RefineType)ret.type, rewardInfo);
    }
    #endregion
}
