/// <summary>
/// GM公告类
/// </summary>
public class GMPublishInfo
{
    /// <summary>
    /// Id
    /// </summary>
    public int mId;
    /// <summary>
    /// 开始时间
    /// </summary>
    public int mBeginTime;
    /// <summary>
    /// 结束时间
    /// </summary>
    public int mEndTime;
    /// <summary>
    /// 公告时间间隔
    /// </summary>
    public int mCycle;
    /// <summary>
    /// 关闭
    /// </summary>
    public bool mClose;
    /// <summary>
    /// 公告
    /// </summary>
    public string mInfo;
    /// <summary>
    /// 上一次播放的时间
    /// </summary>
    int mLastPlayTime;
    public GMPublishInfo()
    {
        mClose = false;
    }
    /// <summary>
    /// 是否应该播放
    /// </summary>
    /// <param name="setTime"></param>
    /// <returns></returns>
    public bool IsShouldPlay(bool setTime = true)
    {
        // A zero cycle would divide by zero below, so it also disables the notice.
        if (mClose || mCycle == 0)
        {
            return false;
        }

        int now = TimeUtil.GetNowUnixTicks();
        if (now > mEndTime || now < mBeginTime)
        {
            return false;
        }
        // Plays once per cycle window. With mBeginTime 1000 and mCycle 600, now 2300 is cycle 2; a
        // last play at 1700 is cycle 1, so it plays again.
        int nowcycle = (now - mBeginTime) / mCycle;
        // mLastPlayTime starts at 0, so before the first play this cycle index is usually negative
        // or differs from the current one, and the first check inside the window returns true.
        int lastcycle = (mLastPlayTime - mBeginTime) / mCycle;
        if (nowcycle != lastcycle)
        {
            // Passing false only peeks, so a poll can report a playable notice without using up
            // its turn.
            if (setTime)
            {
                mLastPlayTime = now;
            }
            return true;
        }
        return false;
    }
}
