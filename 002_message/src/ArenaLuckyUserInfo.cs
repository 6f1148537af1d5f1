/*
 * Holds one lucky-rank winner: name, user id, the rank drawn and the gold awarded.
 */
using UnityEngine;
using Spark;

public class ArenaLuckyUserInfo 
{
    public ArenaLuckyUserInfo()
    {

    }
    public string mName
    {
        get;
        set;
    }

    public long mUserId
    {
        get;
        set;
    }

    public int mLuckyRank
    {
        get;
        set;
    }

    public int mGold
    {
        get;
        set;
    }

}
