using System;
using System.Collections.Generic;

/// <summary>
/// Drop preview shown to the player; it is display data only and separate from actual drops.
/// </summary>
[Serializable]
public class ShowDropInfo
{
    public ResourceType mShowDropType;//show drop type
    public int mShowDropParam;//show drop param
}

/// <summary>
/// mLevels lists stage ids in order; the first stage decides whether the opponent counts as passed.
/// </summary>
[Serializable]
public class PveNpcTemplate
{
    public int mNpcId;
    public PveNpcType mType;
    public string mFightScene;
    public string mName;
    public string mHead;
    public int mPos;
    public int mCostEnergy;
    public string mLoadingBGName;           // fight loading bg name
    public string mFansLoadingBGName;       // fans loading bg name
    public string mLoadingText;

    public List<int> mLevels = new List<int>();
    public List<ShowDropInfo> mShowDropInfo = new List<ShowDropInfo>();
    public List<int> mCatchDrop = new List<int>();
}
