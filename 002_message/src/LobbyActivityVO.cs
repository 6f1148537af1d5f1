/*
 * Creates the data for a lobby activity icon; the factory fills every field in one call, and
 * countValue and activityId default to -1.
 */
using UnityEngine;

public class LobbyActivityVOUtil
{
    public static LobbyActivityVO CreatLobbyActivityVO(string icon, string name, bool haveRedPoint, LobbyActivityType aType, bool haveEffect = false, int countValue = -1, long activityId = -1)
    {
        LobbyActivityVO vo = new LobbyActivityVO();
        vo.iconStrName = icon;
        vo.name = name;
        vo.haveRedPoint = haveRedPoint;
        vo.haveEffect = haveEffect;
        vo.countValue = countValue;
        vo.aType = aType;
        vo.activityId = activityId;
        return vo;
    }
}
public class LobbyActivityVO
{
    public string iconStrName;
    public string name;
    public bool haveRedPoint = false;
    public bool haveEffect = false;
    /// <summary>
    /// -1 is never ahead of the current time, so LobbyActivityIconItem keeps the countdown hidden.
    /// </summary>
    public int countValue = -1;
    public LobbyActivityType aType;
    public long activityId = -1;
}
