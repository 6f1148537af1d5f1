/*
 * Client side of cultivation: cultivation templates are read from the game config at construction,
 * and Start registers two request/response pairs and looks up the fight spirit, user and item
 * modules. Cost and requirement getters read constants from the user module, falling back to fixed
 * defaults when a constant is missing, or scale the config's total silver. Each response updates
 * the current level and currency, converts reward entries into fight spirits, and then reports to
 * its callback.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

/// <summary>
/// 修炼系统的实现
/// </summary>
public class CultivationModule : GameModule,
                                 ICultivation
{
    #region 回调
    public OnCultivationCb mOnCultivationCb { get; set; }
    public OnCallCultivationCb mOnCallCultivationCb { get; set; }
    #endregion

    /// <summary>
    /// 构造函数
    /// </summary>
    public CultivationModule(GameModuleManager modmgr, GameConfigData config)
        : base(modmgr)
    {
        // Config is read here, so mCultivationList and the silver getters work before Start; the
        // starting level is replaced by InitCultivationLevel or by any successful response.
        ReadConfig(config);
        mCurCultivationLevel = CultivationLevelType.CT_CultivationLevel1;
    }

    private void ReadConfig(GameConfigData config)
    {
		mConfig = new CultivationConfig();
        mConfig.Init(config);
    }

    public override void UpdateModule()
    {

    }

    public override void Start()
    {
        // Each registration ties a request type to its response type, a server route string and
        // the handler that receives the response.
        RegisterMessage(typeof(message.Cultivation_GetSpiritRequest), typeof(message.Cultivation_GetSpiritResponse), "FightSpirit.getFightSpirit",
            new ReplayCallback(ProcessCultivationResponse));
        RegisterMessage(typeof(message.Cultivation_GetHighQualitySpiritRequest), typeof(message.Cultivation_GetHighQualitySpiritResponse), "FightSpirit.getHighQualityFightSpirit",
            new ReplayCallback(ProcessCallCultivationResponse));

        // Every getter that reads constants dereferences mUserModule, which is only set here, so
        // those getters must not be called before Start.
        mFightSpiritModule = GetModule<IFightSpirit>();
        mUserModule = GetModule<IUser>();
        mItemModule = GetModule<IItem>();
    }

    #region 对ICultivation的实现

    public CultivationLevelType mCurCultivationLevel { get; private set; }

    public int GetOpenLevel()
    {
        ConstConfig config = mUserModule.GetConstConfig(ConstType.CT_CultivationOpenLevel);
        if (config != null)
        {
            return config.mValue;
        }
        return 35;
    }

    public List<CultivationTemplate> mCultivationList
    {
        get 
        {
            return mConfig.mCultivationConds;
        }
    }

	/// <summary>
	/// Casts the raw level with no range check, so the value must match a CultivationLevelType
	/// member for GetCurCultivation to find a template.
	/// </summary>
	public void InitCultivationLevel(int lev)
	{
		mCurCultivationLevel = (CultivationLevelType)lev;
	}

    public int GetCurLevelCultivationNeedSilver()
    {
        CultivationTemplate cur = GetCurCultivation();
        if (cur != null)
        {
            return cur.mNeedSilver;
        }
        return 0;
    }

    /// <summary>
    /// Returns the first template whose level equals the current level, or null, which
    /// GetCurLevelCultivationNeedSilver turns into 0.
    /// </summary>
    public CultivationTemplate GetCurCultivation()
    {
        foreach (CultivationTemplate temp in mCultivationList)
        {
            if (temp.mCultivationLevel == mCurCultivationLevel)
            {
                return temp;
            }
        }
        return null;
    }

    /// <summary>
    /// Only a count of exactly 10 reads the 10 constant; any other count reads the 50 constant.
    /// Returns its mValue, or 1 when the constant is absent.
    /// </summary>
    public int GetQuickCultivateNeedVipLevel(int count)
    {
        ConstConfig vip = null;
        if (count == 10)
        {
            vip = mUserModule.GetConstConfig(ConstType.CT_CultivationCond10);
        }
        else
        {
            vip = mUserModule.GetConstConfig(ConstType.CT_CultivationCond50);
        }

        if (vip == null)
        {
            return 1;
        }
        return vip.mValue;
    }

    /// <summary>
    /// Same constant choice as the VIP requirement, but returns mValue1, or 50 when the constant is
    /// absent.
    /// </summary>
    public int GetQuickCultivateNeedUserLevel(int count)
    {
        ConstConfig level = null;
        if (count == 10)
        {
            level = mUserModule.GetConstConfig(ConstType.CT_CultivationCond10);
        }
        else
        {
            level = mUserModule.GetConstConfig(ConstType.CT_CultivationCond50);
        }

        if (level == null)
        {
            return 50;
        }
        return level.mValue1;
    }

    /// <summary>
    /// With mTotalSilver 100, a count of 10 needs 200 and any other count needs 1000.
    /// </summary>
    public int GetQuickCultivateNeedSilver(int count)
    {
        if (count == 10)
        {
            return mConfig.mTotalSilver * 2;
        }
        return mConfig.mTotalSilver * 10;
    }

    /// <summary>
    /// Gold and dragon costs share one constant: gold is its mValue (default 50), dragon its
    /// mValue1 (default 1).
    /// </summary>
    public int GetCallCultivateNeedGold()
    {
        ConstConfig config = mUserModule.GetConstConfig(ConstType.CT_CultivationCallComuse);
        if (config == null)
        {
            return 50;
        }
        return config.mValue;
    }

    public int GetCallCultivateNeedDragon()
    {
        ConstConfig config = mUserModule.GetConstConfig(ConstType.CT_CultivationCallComuse);
        if (config == null)
        {
            return 1;
        }
        return config.mValue1;
    }

    public void SendCultivationRequest(int count)
    {
        message.Cultivation_GetSpiritRequest req = new message.Cultivation_GetSpiritRequest();
        req.count = count;
        SendRequest(req);
    }

    /// <summary>
    /// On ret 0 the server's level and remaining silver overwrite local state, and each reward
    /// entry is processed by the user module and resolved to a fight spirit by id, skipping entries
    /// that yield null. The callback runs on failure too, with a null list.
    /// </summary>
    private void ProcessCultivationResponse(int retCode, global::ProtoBuf.IExtensible retMsg)
    {
        message.Cultivation_GetSpiritResponse res = retMsg as message.Cultivation_GetSpiritResponse;
        List<FightSpirit> reward = null;
        if (res.ret == 0)
        {
            mCurCultivationLevel = (CultivationLevelType)res.curr_spirit_level;
            mUserModule.SetCurrency(CurrencyType.CT_Money, res.left_silver);

            reward = new List<FightSpirit>();
            foreach (message.Common_RewardInfo info in res.spirits)
            {
                ResourceRewardInfo rwd = mUserModule.ProceeOneRewardInfo(info);
                if (rwd != null)
                {
                    reward.Add(mFightSpiritModule.GetFightSpiritById(rwd.mId));
                }
            }
        }

        if (mOnCultivationCb != null)
        {
            mOnCultivationCb(res.ret, res.actual_count, reward);
        }
    }

    public void SendCallCultivationRequest(int count, int item_id)
    {
        message.Cultivation_GetHighQualitySpiritRequest req = new message.Cultivation_GetHighQualitySpiritRequest();
        req.count = count;
        req.consume_item = item_id;

        SendRequest(req);
    }

    /// <summary>
    /// Each result's spirit entry sets the template of its level and the main reward, and its bonus
    /// entry sets the extra reward; a null entry leaves those fields unset. Remaining gold goes to
    /// the diamond currency.
    /// </summary>
    private void ProcessCallCultivationResponse(int retCode, global::ProtoBuf.IExtensible retMsg)
    {
        message.Cultivation_GetHighQualitySpiritResponse res = retMsg as message.Cultivation_GetHighQualitySpiritResponse;
        List<CallCultivationInfo> reward = null;
        if (res.ret == 0)
        {
            reward = new List<CallCultivationInfo>();
            mCurCultivationLevel = (CultivationLevelType)res.curr_spirit_level;
            mUserModule.SetCurrency(CurrencyType.CT_Diamond, res.left_gold);
            foreach (message.Cultivation_GetHighQuaResult type in res.spirit_infos)
            {
                CallCultivationInfo info = new CallCultivationInfo();
                if (type.spirit != null)
                {
                    ResourceRewardInfo inf = mUserModule.ProceeOneRewardInfo(type.spirit);
                    info.mCallCultivation = GetCultivationTemplate((CultivationLevelType)type.spirit_level);
                    if (inf != null)
                    {
                        info.mReward = mFightSpiritModule.GetFightSpiritById(inf.mId);
                    }
                }
                if (type.bonus != null)
                {
                    ResourceRewardInfo inf = mUserModule.ProceeOneRewardInfo(type.bonus);
                    if (inf != null)
                    {
                        info.mExteraReward = mFightSpiritModule.GetFightSpiritById(inf.mId);
                    }
                }
                reward.Add(info);
            }


            // The consumed item is removed when its remaining count is zero or below, otherwise
            // its count takes the server's value; an unknown item id is ignored.
            Item item = mItemModule.GetItemById(res.consume_item);
            if (item != null)
            {
                if (res.left_item_count <= 0)
                {
                    mItemModule.RemoveItem(item);
                }
                else
                {
                    item.mCount = res.left_item_count;
                }
            }
        }

        if (mOnCallCultivationCb != null)
        {
            mOnCallCultivationCb(res.ret, res.count, reward);
        }
    }

    #endregion

    #region 辅助函数

    /// <summary>
    /// 获取对应境界的境界模版
    /// </summary>
    private CultivationTemplate GetCultivationTemplate(CultivationLevelType t)
    {
        // Same search as GetCurCultivation but for any level; null when no template matches.
        foreach (CultivationTemplate temp in mCultivationList)
        {
            if (temp.mCultivationLevel == t)
            {
                return temp;
            }
        }
        return null;
    }

    #endregion

    #region 内部数据

    //配置
	private CultivationConfig mConfig;

    private IFightSpirit mFightSpiritModule;
    private IUser mUserModule;
    private IItem mItemModule;

    #endregion
}
