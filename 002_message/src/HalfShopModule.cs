/*
 * Mirrors the half-price shop from the server. The query response rebuilds the commodity list. The
 * buy response updates one commodity's purchase count, sets the diamond balance and applies the
 * rewards. Both responses recompute mHasCanBuyCommodity and then call the registered callback with
 * the server's return code, whether or not it succeeded. Start must run first so the message
 * handlers and the user module are in place.
 */
using UnityEngine;
using System.Collections.Generic;

public class HalfShopModule : GameModule, IHalfShop
{
    public HalfShopModule( GameModuleManager modmgr ) : base( modmgr )
    {

    }

    public override void UpdateModule () 
    {
    
    }

    IUser mUserModule;
    public override void Start ()
    {
        mUserModule = GetModule<IUser>();

        // Binds each request type to its response type, server route and handler.
        RegisterMessage( typeof( message.HalfShop_GetShopInfoRequest ), typeof( message.HalfShop_GetShopInfoResponse ), "HalfShop.getHalfShopInfo", ProcessQueryAllCommodityResponse );

        RegisterMessage( typeof( message.HalfShop_BuyCommodityRequest ), typeof( message.HalfShop_BuyCommodityResponse ), "HalfShop.buyHalfShopCommodity", ProcessBuyCommodityResponse );

    }

    public void SendQueryAllCommodityRequest()
    {
        message.HalfShop_GetShopInfoRequest request = new message.HalfShop_GetShopInfoRequest();
        SendRequest( request );
    }

    void ProcessQueryAllCommodityResponse( int retCode, ProtoBuf.IExtensible retMsg )
    {
        message.HalfShop_GetShopInfoResponse response = retMsg as message.HalfShop_GetShopInfoResponse;
        // On success the list is replaced, not merged, so commodities missing from the new
        // response disappear.
        if ( response.ret == 0 )
        {
            mHalfShopCommoditys = new List<HalfShopCommodity>();
            foreach( message.HalfShop_Commodity info in response.comms )
            {
                HalfShopCommodity comm = CreateHalfShopCommodity( info );
                mHalfShopCommoditys.Add( comm );
            }
            CheckStatus();
        }

        // Called even on failure, so the UI can react to the error code.
        if ( mOnQueryAllCommodity != null )
        {
            mOnQueryAllCommodity( response.ret );
        }
    }

    HalfShopCommodity CreateHalfShopCommodity( message.HalfShop_Commodity info )
    {
        List< DailyQuestResourceReward > rds = new List< DailyQuestResourceReward > ();
        foreach( message.Common_RewardShowInfo comm in info.comms )
        {
            DailyQuestResourceReward rd = new DailyQuestResourceReward();
            rd.mRewardType = ( ResourceType )comm.type;
            rd.mRewardId = comm.id;
            rd.mRewardCount = comm.count;
            rds.Add( rd );
        }

        // A reward's type field is cast straight to ResourceType. The cost in gold becomes the
        // commodity price.
        int needVipLevel = info.vip_limit;
        HalfShopCommodity comm2 = new HalfShopCommodity( info.commodity_id, info.max_buy_count, info.cost_gold, needVipLevel, rds );
        comm2.mHasBuyCount = info.cur_buy_count;
        return comm2;
    }

    public OnQueryAllCommodityCb mOnQueryAllCommodity { get; set; }

    public void SendBuyCommodityRequest( int id )
    {
        message.HalfShop_BuyCommodityRequest request = new message.HalfShop_BuyCommodityRequest();
        request.commodity_id = id;
        SendRequest( request );
    }

    void ProcessBuyCommodityResponse( int retCode, ProtoBuf.IExtensible retMsg )
    {
        message.HalfShop_BuyCommodityResponse response = retMsg as message.HalfShop_BuyCommodityResponse;
        if ( response.ret == 0 )
        {
            // An unknown commodity id is ignored, but the balance and rewards are still applied.
            HalfShopCommodity comm = GetHalfShopCommodity( response.commodity_id );
            if ( comm != null )
            {
                comm.mHasBuyCount = response.cur_buy_count;
            }
            // Sets the diamond balance to the server's remaining amount; it does not subtract the
            // price locally.
            mUserModule.SetCurrency( CurrencyType.CT_Diamond, response.left_gold );
            mUserModule.ProceeRewardInfo( response.rewards, null );

            CheckStatus();
        }
        if ( mOnBuyCommodityCb != null )
        {
            mOnBuyCommodityCb( response.ret );
        }
    }

    public OnBuyCommodityCb mOnBuyCommodityCb { get; set; }

    /// <summary>
    /// Expects the list built by a successful query response. The result is true if any commodity
    /// has purchases left, for example 2 of 3 bought gives true. It is false when all are at their
    /// limit or the list is empty.
    /// </summary>
    void CheckStatus()
    {
        mHasCanBuyCommodity = false;
        foreach( HalfShopCommodity comm in mHalfShopCommoditys )
        {
            if ( comm.mHasBuyCount < comm.mMaxCanBuyCount )
            {
                mHasCanBuyCommodity = true;
                break;
            }
        }
    }

    /// <summary>
    /// Linear search by id that returns null when no commodity matches.
    /// </summary>
    HalfShopCommodity GetHalfShopCommodity( int id )
    {
        foreach( HalfShopCommodity comm in mHalfShopCommoditys )
        {
            if ( comm.mId == id )
            {
                return comm;
            }
        }
        return null;
    }

    public List< HalfShopCommodity > mHalfShopCommoditys { get; private set; }
    /// <summary>
    /// The begin and end times are set from outside and are not read in this class.
    /// </summary>
    public int mBeginTime { get; set; }
    public int mEndTime { get; set; }
    public bool mHasCanBuyCommodity { get; set; }
}
