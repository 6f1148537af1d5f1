/*
 * Holds the client's view of the player's own faction and of factions shown in query lists.
 * MyFactionInfo owns the base info and the hall, shop and respect sub-objects, and builds each one
 * with a back reference to itself so they can read parent values such as the shop level.
 * FactionShopInfo keeps its random commodity list and purchase records locally. Its level
 * description, upgrade cost and normal commodity list are looked up through the base info's
 * faction module on every read. QueryFactionInfo wraps another faction's base info with its leader
 * and ranking details.
 */
using UnityEngine;
using System.Collections.Generic;

public class FactionShopInfo
{
    /// <summary>
    /// Back reference to the owning faction info; the computed properties below all read through
    /// it.
    /// </summary>
    private MyFactionInfo mParent;

    /// <summary>
    /// 随机商品列表
    /// </summary>
    public List<FactionRandCommodityInfo> mRandCommodity { get; set; }
    /// <summary>
    /// 下次刷新随机列表的时间
    /// </summary>
    public int mNextRefreshRandTime { get; set; }
    /// <summary>
    /// 常规商品列表
    /// </summary>
    public List<FactionNormalCommodityTemplate> mNormalCommodity 
    {
        get 
        {
            // Not stored: fetched from the faction module on each access, so it follows the
            // module's current list.
            return mParent.mBaseInfo.mFactionModule.GetFactionNormalCommoditys();
        }
    }
    /// <summary>
    /// 购买过的常规商品信息
    /// </summary>
    public Dictionary<int, BuyCommodityInfo> mNormalBuyCommodityInfo { get; set; }

    /// <summary>
    /// Returns the purchase record for a normal commodity, or null when no record exists for that
    /// id, so callers must handle null.
    /// </summary>
    public BuyCommodityInfo GetNormalCommodityInfo(int commodity_id)
    {
        if (mNormalBuyCommodityInfo.ContainsKey(commodity_id))
        {
            return mNormalBuyCommodityInfo[commodity_id];
        }

        return null;
    }

    /// <summary>
    /// Both collections start empty rather than null, so GetNormalCommodityInfo can be called
    /// before any purchase data arrives.
    /// </summary>
    public FactionShopInfo(MyFactionInfo p) {
        mParent = p;
        mRandCommodity = new List<FactionRandCommodityInfo>();
        mNormalBuyCommodityInfo = new Dictionary<int, BuyCommodityInfo>();
    }

    public int mLevel 
    {
        get 
        {
            // Read live from the parent's mShopLevel, so setting that value also changes
            // mLevelDesc and mUpgradeNeedBuild.
            return mParent.mShopLevel;
        }
    }
    
    public string mLevelDesc
    {
        get
        {
            return mParent.mBaseInfo.mFactionModule.GetFactionLevelTemplate(mLevel).mFactionShopLevelDesc;
        }
    }

    public int mUpgradeNeedBuild
    {
        get
        {
            // Looks up the faction level template for the current shop level; a missing template
            // is logged with the level number.
            FactionLevelTemplate level = mParent.mBaseInfo.mFactionModule.GetFactionLevelTemplate(mLevel);
            if (level == null)
            {
                LogWrapper.LogError("error level : " + mLevel);
            }
            return level.mShopUpgradeNeedBuild;
        }
    }

    
}

public class MyFactionInfo
{
    public FactionPosition mPosition;

    /// <summary>
    /// mBaseInfo is stored before the sub-objects are built, and each sub-object receives this, so
    /// they share the parent's state; every list starts empty.
    /// </summary>
    public MyFactionInfo(FactionBaseInfo info, IUser userModule)
    {
        mBaseInfo = info;
        mHall = new FactionHallInfo(this);
        mShop = new FactionShopInfo(this);
        mRespect = new FactionRespectInfo(this, userModule);
        mFactionRankInfo = new List<QueryFactionInfo>();

        mDynamic = new List<FactionDynamicInfo>();
        mLeaveMessage = new List<FactionLeaveMessage>();
    }

    /// <summary>
    /// 用户的联盟基础信息
    /// </summary>
    public FactionBaseInfo mBaseInfo { get; private set; }

    /// <summary>
    /// 联盟商店等级
    /// </summary>
    public int mShopLevel { get; set; }

    /// <summary>
    /// 联盟个人贡献等级
    /// </summary>
    public int mRespectLevel { get; set; }

    /// <summary>
    /// 联盟官阶
    /// </summary>
    public int mVirtualLevel { get; set; }

    /// <summary>
    /// 剩余贡献值
    /// </summary>
    public int mRemainContribute { get; set; }

    /// <summary>
    /// 历史贡献值
    /// </summary>
    public int mHistoryContribute { get; set; }

    /// <summary>
    /// 联盟建设值 
    /// </summary>
    public int mFactionbuilding { get; set; }

    /// <summary>
    /// 剩余留言次数
    /// </summary>
    public int mRemainLeaveMessageCount { get; set; }

    /// <summary>
    /// 联盟个人排行
    /// </summary>
    public int mFactionRank { get; set; }

    #region
    //联盟大厅信息
    public FactionHallInfo mHall {get; private set;}
    //联盟商店信息
    public FactionShopInfo mShop {get; private set;}
    //联盟个人贡献信息
    public FactionRespectInfo mRespect {get; private set;}
    //联盟动态
    public List<FactionDynamicInfo> mDynamic { get; private set; }
    //联盟留言
    public List<FactionLeaveMessage> mLeaveMessage { get; private set;}    
    //联盟排行信息
    public List<QueryFactionInfo> mFactionRankInfo { get; private set; }
    #endregion
    
    
    #region 缓冲时间    

    //最新的联盟动态请求时间
    public int mLastQueryDynmicTime { get; set; }
    //最新的联盟留言请求时间
    public int mLastQueryLeaveMessageTime { get; set; }
    //最新的联盟排行信息请求时间
    public int mLastQueryRankInfoTime { get; set; }
    #endregion
}

public class QueryFactionInfo
{
    public QueryFactionInfo(FactionBaseInfo info)
    {
        mBaseInfo = info;
    }

    public FactionBaseInfo mBaseInfo { get; private set; }
    public GeneralsTemplate mLeaderTemplate { get; set; }
    public int mLeaderLevel { get; set; }
    public int mLeaderVipLevel { get; set; }
    public string mName { get; set; }
    public int mTotalPower { get; set; }
    public bool mHasApply { get; set; }

    public int mRank { get; set; }

    public bool mFullPerson
    {
        get
        {
            // True once the current member count reaches or passes the maximum; for example, 30 of
            // 30 members gives true.
            return mBaseInfo.mCurMemberCount >= mBaseInfo.mMaxMemberCount;
        }
    }
}
