/// <summary>
/// Pairs a duplicate template with its resolved PVE level template. Every read-only property except
/// mLevelTemplate reads through to the held template, so values come from that template at the
/// moment they are read.
/// </summary>
public class PetDuplicate
{
    public int mPetDuplicateId { get { return mTemplate.mPetDuplicateId; } }

    public string mName { get { return mTemplate.mName; } }

    public string mPic { get { return mTemplate.mPic; } }

    public string mDesc { get { return mTemplate.mDesc; } }

    public int mRewardExp { get { return mTemplate.mRewardExp; } }

    public int mNeedLevel { get { return mTemplate.mNeedLevel; } }

    public string mFightScene { get { return mTemplate.mFightScene; } }

    public PveLevelTemplate mLevelTemplate { get; private set; }

    private PetDuplicateTemplate mTemplate;
    public PetDuplicate(PetDuplicateTemplate t, PveLevelTemplate pveLevel)
    {
        mTemplate = t;
        mLevelTemplate = pveLevel;
    }
}
