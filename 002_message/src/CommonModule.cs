/*
 * Caches other players' detail info for a fixed window. It also answers error-code descriptions
 * and system-open checks through an ErrorCodeConfig built from game config in the constructor.
 * Start must run before GetCachePlayerInfo, which reads the user and arena modules.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CachePlayerDetailInfo
{
    /// <summary>
    /// Environment.TickCount in milliseconds at the last store.
    /// </summary>
    public int mLastQueryInfoTime;
    public PvpTargetUserInfo mInfo;
}

public class CommonModule : GameModule,ICommon
{
    ErrorCodeConfig mErrorConfig;

    // 缓存玩家信息
    private Dictionary<long, CachePlayerDetailInfo> mCachePlayerDetailInfo;

    private IUser mUserModule;
    private IArena mArenaModule;
    private int mCatchPlayerInfoTime = 100000;  // 间隔毫秒

    public CommonModule(GameModuleManager modmgr, GameConfigData config):base(modmgr)
    {
        ReadConfig(config);
        mCachePlayerDetailInfo = new Dictionary<long, CachePlayerDetailInfo>();
    }

    void ReadConfig(GameConfigData config)
    {
        mErrorConfig = new ErrorCodeConfig();
        mErrorConfig.Init(config);
    }

    public override void UpdateModule()
    {
    }

    public override void Start()
    {
        mUserModule = GetModule<IUser>();
        mArenaModule = GetModule<IArena>();
    }

    public PvpTargetUserInfo GetCachePlayerInfo(long user_id)
    {
        // The local player's info is built fresh on each call and never cached.
        if (user_id == mUserModule.mUserInfo.mId)
        {
            return mArenaModule.CreateSelfPlayer();
        }

        int cur_time = Environment.TickCount;
        if(mCachePlayerDetailInfo.ContainsKey(user_id))
        {
            CachePlayerDetailInfo info = mCachePlayerDetailInfo[user_id];
            // Entries older than the window read as misses but stay stored until they are
            // overwritten. Example: stored at tick 5000 and read at 106000 gives 101000, which is
            // above 100000, so the result is null.
            if(cur_time - info.mLastQueryInfoTime > mCatchPlayerInfoTime)
            {
                return null;
            }
            else
            {
                return info.mInfo;
            }
        }
        return null;
    }

    public void SetCachePlayerInfo(long user_id, PvpTargetUserInfo info)
    {
        // Storing again refreshes both the timestamp and the info.
        if (mCachePlayerDetailInfo.ContainsKey(user_id))
        {
            CachePlayerDetailInfo c = mCachePlayerDetailInfo[user_id];
            c.mLastQueryInfoTime = Environment.TickCount;
            c.mInfo = info;
        }
        else
        {
            CachePlayerDetailInfo c = new CachePlayerDetailInfo();
            c.mLastQueryInfoTime = Environment.TickCount;
            c.mInfo = info;
            mCachePlayerDetailInfo.Add(user_id, c);
        }
    }

    public string GetErrorCodeDesc(int error_code)
    {
        return mErrorConfig.GetErrorCodeDesc(error_code);
    }

    public bool IsSystemOpen(SystemType t)
    {
        return mErrorConfig.IsSystemOpen(t);
    }

}
