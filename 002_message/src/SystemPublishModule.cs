/*
 * Keeps two sets of announcements. GM announcements are given in a batch by SetGmPublishInfo and
 * polled on a fixed update count. Player announcements are built from server pushes by the
 * factory. When a GM announcement falls due, or a player announcement is queued, it raises
 * mOnHasCanPlayPublish so the listener can play them. Start must run before any push arrives,
 * because the factory and the push handler are set up there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using message;

/// <summary>
/// 系统发布公告系统
/// </summary>
public class SystemPublishModule : GameModule, ISystemPublish
{
    /// <summary>
    /// 上次跟新距离上次跟新过了多少次updatemodle
    /// </summary>
    int mLastTick;
    /// <summary>
    /// config配置
    /// </summary>
    SystemPublishConfig mConfig;
    /// <summary>
    /// 公告factroy
    /// </summary>
    UserPublishInfoFactory mFactory;
    
    //引用模块
    IMagicWeapon mMagicWeaponModule;
    IEquip mEquipModule;
    IGenerals mGeneralsModule;
    IPve mPveModule;
    IArena mArenaModule;

    public SystemPublishModule(GameModuleManager modmgr, GameConfigData config) : base(modmgr)
    {
        mConfig = new SystemPublishConfig();
        mConfig.Init(config);
        mUserPublishInfos = new List<UserPublishInfo>();
        mGMPublishInfo = new List<GMPublishInfo>();
        mLastTick = 0;
    }

    public OnHasCanPlayPublish mOnHasCanPlayPublish { get; set; }

    public int mLastGMPublishId { get; private set; }
    public List<UserPublishInfo> mUserPublishInfos { get; private set; }
    public List<GMPublishInfo> mGMPublishInfo { get; private set; }

    public override void UpdateModule()
    {
        // Counts UpdateModule calls. Because the counter is reset after each check, the GM list is
        // checked on every 30th call.
        mLastTick++;
        if (mLastTick >= 30)
        {
            bool hasCanPlayGm = false;
            foreach (var item in mGMPublishInfo)
            {
                // Passing false only peeks and leaves the last-play time unchanged, so a later
                // IsShouldPlay() with its default true still finds the same cycle due.
                if (item.IsShouldPlay(false))  //如果应该播放
                {
                    hasCanPlayGm = true;
                }
            }
            // The callback fires once per check, however many announcements are due.
            if (hasCanPlayGm && mOnHasCanPlayPublish != null)
            {
                mOnHasCanPlayPublish();
            }
            mLastTick = 0;
        }
    }

    public override void Start()
    {
        mMagicWeaponModule = GetModule<IMagicWeapon>();        //法宝module
        mEquipModule = GetModule<IEquip>();                    //装备module
        mGeneralsModule = GetModule<IGenerals>();              //卡牌module
        mArenaModule = GetModule<IArena>();                    //竞技场module
        mPveModule = GetModule<IPve>();                        //关卡module
        // The factory is built here and not in the constructor because it needs the sibling
        // modules, which are fetched in Start.
        mFactory = new UserPublishInfoFactory(mGeneralsModule, mMagicWeaponModule, mEquipModule,mArenaModule,mPveModule, mConfig); //工厂方法

        RegisterPushMessage(PushType.PT_SystemPublish, typeof(message.Push_SysBroadCast), ProrcessPushUserInfo);
    }

    /// <summary>
    /// 处理推送玩家信息
    /// </summary>
    /// <param name="retMsg"></param>
    void ProrcessPushUserInfo(ProtoBuf.IExtensible retMsg)
    {
        message.Push_SysBroadCast push = retMsg as message.Push_SysBroadCast;
        var userPublishInfo = mFactory.CreateUserPublishInfo(push); //创建玩家公告
        // A null from the factory, for an unhandled type or a missing arena robot, is dropped.
        // Once 50 entries are queued, further pushes are also dropped, and nothing in this class
        // removes entries.
        if (userPublishInfo != null && mUserPublishInfos.Count < 50)    //最多保留50条
        {
            mUserPublishInfos.Add(userPublishInfo);
            if (mOnHasCanPlayPublish != null)
            {
                mOnHasCanPlayPublish();
            }
        }
    }
    /// <summary>
    /// 设置Gm公告信息
    /// </summary>
    /// <param name="infos"></param>
    /// <param name="close"></param>
    public void SetGmPublishInfo(List<UserMiscellany_GMPublishInfo> infos, List<int> close)
    {
        // Entries are appended, not replaced, so a second call with the same ids adds duplicates.
        // mLastGMPublishId keeps the highest id seen so far and starts at 0.
        foreach (var item in infos)
        {
            GMPublishInfo info = new GMPublishInfo();  //Gm公告
            info.mId = item.id;
            info.mBeginTime = item.start_time;
            info.mEndTime = item.end_time;
            info.mInfo = item.info;
            info.mCycle = item.cycle;
            mGMPublishInfo.Add(info);
            if (item.id > mLastGMPublishId)
            {
                mLastGMPublishId = item.id;
            }
        }
        // Closing runs after adding, so ids in this batch can close entries from the same batch or
        // from earlier calls. Every entry with a matching id is closed, and unknown ids are
        // ignored.
        foreach (var item in close)   //关闭指定公告
        {
            foreach (var item2 in mGMPublishInfo)
            {
                if (item2.mId == item)
                {
                    item2.mClose = true;
                }
            }
        }
    }
}
