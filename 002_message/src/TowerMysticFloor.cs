/*
 * Holds the server data of one mystic floor: its ids, type, time left before closing, remaining
 * challenges and level, plus a pass flag that starts false.
 */
using UnityEngine;

public class TowerMysticFloor
{
    /// <summary>
    /// Energy spent on each mystic-floor challenge.
    /// </summary>
    public const int mChallengeNeedEnergy = 5;        //挑战奇遇需要的体力
    public TowerMysticFloor(int id, int floor_id, TowerMysticFloorType type, int closeTime, int remainChallengeCount, PveLevelTemplate level)
    {
        mId = id;
        mFloorId = floor_id;
        mType = type;
        mCloseTime = closeTime;
        mRemainChallengeCount = remainChallengeCount;
        mChallengeLevel = level;
        // The pass flag is not a constructor argument. It starts false and is changed later
        // through its public setter.
        mHasPass = false;
    }

    //serverdata
    /// <summary>
    /// 是否通关
    /// </summary>
    public bool mHasPass { get; set; }


    /*<定义部分数据--------------------------------------->*/
    /// <summary>
    /// 奇遇塔层Id
    /// </summary>
    public int mId
    {
        get;
        // The ids, the type and the level can only be set by the constructor.
        private set;
    }

    /// <summary>
    /// 塔层Id
    /// </summary>
    public int mFloorId
    {
        get;
        private set;
    }

    /// <summary>
    ///奇遇类型
    /// </summary>
    public TowerMysticFloorType mType
    {
        get;
        private set;
    }


    /// <summary>
    /// 距离关闭时间
    /// </summary>
    public int mCloseTime
    {
        get;
        // The time to close and the remaining challenge count have public setters, so later
        // updates can change them without rebuilding the object.
        set;
    }

    /// <summary>
    /// 剩余挑战次数
    /// </summary>
    public int mRemainChallengeCount
    {
        get;
        set;
    }

    /// <summary>
    /// 挑战层
    /// </summary>
    public PveLevelTemplate mChallengeLevel
    {
        get;
        private set;
    }
    /*<！定义部分数据--------------------------------------->*/

}
