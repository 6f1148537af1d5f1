/*
 * Holds one message posted in the faction: the author's template, name, level, VIP level and
 * position, the text, the time and the isSelf flag. All of these are fixed at construction.
 */
using UnityEngine;

public class FactionLeaveMessage 
{
    public GeneralsTemplate mGeneralsTemplate { get; private set; }

    public string mName { get; private set; }

    public int mLevel { get; private set; }

    public int mVipLevel { get; private set; }

    public string mInfo { get; private set; }

    public int mSayTime { get; private set; }

    public bool mIsSelfSay { get; private set; }

    public FactionPosition mPosition { get; private set; }

    public FactionLeaveMessage(GeneralsTemplate t, string name, int lev, FactionPosition pos, string info, int time, bool isSelf, int vip_lev)
    {
        mGeneralsTemplate = t;
        mName = name;
        mLevel = lev;
        mInfo = info;
        mSayTime = time;
        mIsSelfSay = isSelf;
        mPosition = pos;
        mVipLevel = vip_lev;
    }
}
