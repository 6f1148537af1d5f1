/*
 * Holds one achievement's numeric index, its string id, its type and the threshold that must be
 * met; mHasReach starts false and can be set.
 */
using UnityEngine;

public class GooglePlayAchieve 
{
    public GooglePlayAchieve( int id, string strId, GooglePlayAchieveType type, int target )
    {
        mId = id;
        mStrId = strId;
        mType = type;
        mTarget = target;
        mHasReach = false;
    }

    public int mId { get; private set; }
    public string mStrId { get; private set; }
    public GooglePlayAchieveType mType { get; private set; }
    public int mTarget { get; private set; }
    public bool mHasReach { get; set; }
}
