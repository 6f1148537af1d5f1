using System;

/// <summary>
/// mType decides how mParam1 is read; mParam2 is the amount.
/// </summary>
[Serializable]
public class PveRewardTemplate
{
    public int mRewardId;               // reward id
    public ResourceType mType;    // reward type
    public int mParam1;                 // resource id
    public int mParam2;    // count
}
