/*
 * Manages general drawing. At Start it turns each configured draw template into a RefreshGeneral,
 * then it sends info and draw requests and applies their responses. Responses set each mode's free
 * time and remaining count, currencies and items, recompute the shared free-draw flag, and notify
 * the UI callbacks. The mode list exists only after Start, so lookups and free checks need Start
 * to have run.
 */
using System.Collections.Generic;
using message;

public class RefreshGeneralModule : GameModule, IRefreshGeneral
{
    private RefreshGeneralConfig mConfig = null;
    
    private IUser mUserModule = null;
    private IGenerals mGeneralsModule = null;
    private IItem mItemModule = null;

    public OnQueryRefreshGeneralCB mOnQueryRefreshGeneralCB { get; set; }
    public OnRefreshGeneralCB mOnRefreshGeneralCB { get; set; }
    public List<RefreshGeneral> mRefreshGeneralList { get; private set; }
    /// <summary>
    /// True when any mode other than RGT_Low_Level has reached its free time. Starts false and
    /// changes only when CheckFreeStatus runs.
    /// </summary>
    public bool mHasCanFreeRefresh { get; set; }
    /// <summary>
    /// Becomes true once the server reports a gold multi draw or an RGT_High_Level_Multi draw
    /// succeeds; nothing here sets it back to false.
    /// </summary>
    public bool mHasFirstTenRefresh { get; private set; }

	public RefreshGeneralModule(GameModuleManager modmgr, GameConfigData config)
        : base(modmgr)
    {
        ReadConfig(config);
    }

    private void ReadConfig(GameConfigData config)
    {
        mConfig = new RefreshGeneralConfig();
        mConfig.Init(config);
        mHasCanFreeRefresh = false;
        mHasFirstTenRefresh = false;//还会显示免费 所以也设置成false
    }

    public override void UpdateModule()
    {
    }

    public override void Start()
    {
        mUserModule = GetModule<IUser>();
        mGeneralsModule = GetModule<IGenerals>();
        mItemModule = GetModule<IItem>();

        InitByConfig();

        RegisterMessage(typeof(RefreshGeneral_GetInfoRequest), typeof(RefreshGeneral_GetInfoResponse),
            "RefreshGeneral.getRefreshInfo", ProcessQueryRefreshGeneralResponse);
        RegisterMessage(typeof(RefreshGeneral_DrawRequest), typeof(RefreshGeneral_DrawResponse), 
            "RefreshGeneral.drawGeneral", ProcessRefreshGeneralResponse);
    }

    private void InitByConfig()
    {
        mRefreshGeneralList = new List<RefreshGeneral>();
        foreach (RefreshGeneralTemplate t in mConfig.mRefreshGenerals)
        {
            List<GeneralsTemplate> tmplist = new List<GeneralsTemplate>();
            // Drops show-general ids that have no matching template, so the display list can be
            // shorter than the id list.
            foreach (int generalId in t.mShowGenerals)
            {
                GeneralsTemplate template = mGeneralsModule.GetGeneralsTemplate(generalId);
                if (template != null)
                {
                    tmplist.Add(template);
                }
            }
            RefreshGeneral ins = new RefreshGeneral(t, tmplist);
            mRefreshGeneralList.Add(ins);
        }
    }

    //可以免费绕过多抽的vip界限
    public int GetPassMultiPlayVipLevel()
    {
        // Uses the constant table value when present; 5 is the fallback.
        ConstConfig config = mUserModule.GetConstConfig(ConstType.CT_RefreshGeneralPassMultiPlayVipLevel);
        if (config == null)
            return 5;
        return config.mValue;
    }

    #region 网络
    public void SendQueryRefreshGeneralRequest()
    {
        RefreshGeneral_GetInfoRequest req = new RefreshGeneral_GetInfoRequest();
        SendRequest(req);
    }

    private void ProcessQueryRefreshGeneralResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        RefreshGeneral_GetInfoResponse ret = retMsg as RefreshGeneral_GetInfoResponse;
        // Normal and high modes get their free times, and the high mode also takes the remaining
        // count toward its next high general.
        if (ret.ret == (int)ErrorCode.OperateSucess)
        {
            RefreshGeneral normal = GetRefreshGeneral(RefreshGeneralType.RGT_Normal_Level);
            if (normal != null)
                normal.mFreeTime = TimeUtil.ConvertServerTime(ret.normal_cd);
            RefreshGeneral high = GetRefreshGeneral(RefreshGeneralType.RGT_High_Level);
            if (high != null)
            {
                high.mFreeTime = TimeUtil.ConvertServerTime(ret.high_cd);
                high.mNextHighGeneral = ret.drop_left;
            }

            //charallenge 通知 功能解锁动画
            if(ret.multi_gold_count > 0)
                mHasFirstTenRefresh = true;

            CheckFreeStatus();
        }

        // Called on every response, with the raw result code even on failure.
        if (mOnQueryRefreshGeneralCB != null)
            mOnQueryRefreshGeneralCB((int)ret.ret);
    }

    public void SendRefreshGeneralRequest(RefreshGeneralType type, int item_id, int cost_gold)
    {
        RefreshGeneral_DrawRequest req = new RefreshGeneral_DrawRequest();
        req.draw_type = (int)type;
        req.draw_item_id = item_id;
        req.draw_gold_cost = cost_gold;
        SendRequest(req);
    }

    private void ProcessRefreshGeneralResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        RefreshGeneral_DrawResponse ret = retMsg as RefreshGeneral_DrawResponse;
        List<ResourceRewardInfo> rewardInfo = null;
        int costMoney = 0;
        if (ret.ret == (int)ErrorCode.OperateSucess)
        {
            rewardInfo = new List<ResourceRewardInfo>();
            mUserModule.ProceeRewardInfo(ret.draw_general, rewardInfo);
                        
            // Computed before SetCurrency overwrites the balance. With 1000 silver before and 1200
            // left, this gives 200; a drop in silver gives a negative value.
            costMoney = ret.left_silver - mUserModule.mUserInfo.mMoney;
            mUserModule.SetCurrency(CurrencyType.CT_Money, ret.left_silver);
            mUserModule.SetCurrency(CurrencyType.CT_Diamond, ret.left_gold);

            // A multi draw resolves to the high-level entry through GetRefreshGeneral.
            RefreshGeneral refresh = GetRefreshGeneral((RefreshGeneralType)ret.draw_type);
            if (refresh != null)
            {
                refresh.mFreeTime = TimeUtil.ConvertServerTime(ret.draw_cd);
                if (refresh.mType == RefreshGeneralType.RGT_High_Level)
                    refresh.mNextHighGeneral = ret.drop_left;
                refresh.mFreeTime = TimeUtil.ConvertServerTime(ret.draw_cd);
            }
            // When present, draw_item is handed to the item module's SetItemInfo.
            if (ret.draw_item != null)
            {
                mItemModule.SetItemInfo(ret.draw_item);
            }
            // The free flag is recomputed after a draw and after an info query.
            CheckFreeStatus();

            if (ret.draw_type == (int)RefreshGeneralType.RGT_High_Level_Multi)
            {
                mHasFirstTenRefresh = true;
            }
        }

        // Fires on failure too, with a null reward list and zero cost.
        if (mOnRefreshGeneralCB != null)
            mOnRefreshGeneralCB((int)ret.ret, (RefreshGeneralType)ret.draw_type, rewardInfo, costMoney);
    }

    public RefreshGeneral GetRefreshGeneral(RefreshGeneralType type)
    {
        // RGT_High_Level_Multi has no entry of its own and maps to the RGT_High_Level entry. Any
        // other type needs an exact match, the first match in list order wins, and no match
        // returns null.
        foreach (RefreshGeneral gen in mRefreshGeneralList)
        {
            if (type == RefreshGeneralType.RGT_High_Level_Multi &&
                gen.mType == RefreshGeneralType.RGT_High_Level)
                return gen;
            if (gen.mType == type)
                return gen;
        }
        return null;
    }

    private void CheckFreeStatus()
    {
        // Stops at the first non-low mode whose free time is not after now. For example, a free
        // time of 0, as set at construction, counts as free.
        int time = TimeUtil.GetNowUnixTicks();
        foreach (RefreshGeneral gen in mRefreshGeneralList)
        {
            if (gen.mType == RefreshGeneralType.RGT_Low_Level)
                continue;
            if (gen.mFreeTime <= time)
            {
                mHasCanFreeRefresh = true;
                return;
            }
        }
        mHasCanFreeRefresh = false;
    }
    #endregion
}
