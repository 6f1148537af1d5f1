using System.Collections.Generic;

/// <summary>
/// The special reward of a catastrophe stage: a new look for the main card, or fetters.
/// </summary>
public class CatastropheSpecialRewardInfo
{
    public CatastropheSpecialRewardInfo()
    {
        mFatter = new List<GeneralsFetter>();
    }

    public bool mNewCard { get; set; }
    public List<GeneralsFetter> mFatter { get; private set; }
}
