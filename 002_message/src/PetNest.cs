/// <summary>
/// Wraps a nest template with mutable state: lock flag, resident pet, level row, egg flag and
/// timestamps. A new nest starts locked. mLevel, and mAddExpSpeed when a pet is present, read
/// mLevelInfo, so it must be set first. mAddExpSpeed truncates base exp times the mood multiplier,
/// so 100 times 1.5 gives 150, and it is 0 with no pet. The egg time setter stores
/// TimeUtil.ConvertServerTime of the value given.
/// </summary>
public class PetNest
{
    public bool mLocked { get; set; }

    public int mTemplateId { get { return mTemplate.mTemplateId; } }

    public string mName { get { return mTemplate.mName; } }

    public int mUnLockLevel { get { return mTemplate.mLockLevel; } }

    public Pet mPet { get; set; }

    public int mLevel { get { return mLevelInfo.mLevel; } }

    public PetNestUpgradeTemplate mLevelInfo { get; set; }

    private int generateEggTime;
    public int mGenerateEggTime
    {
        get { return generateEggTime; }
        set
        { generateEggTime = TimeUtil.ConvertServerTime(value); }
    }

    public int mLastAddPetExpTime { get; set; }

    /// <summary>
    /// 每小时增加经验的条数
    /// </summary>
    public int mAddExpSpeed
    {
        get {
            if (mPet == null)
            {
                return 0;
            }

            return (int) (mLevelInfo.mBaseExp * mPet.mMoodLevelInfo.mAddExp);
        }
    }
    /// <summary>
    /// 当前是否有Egg
    /// </summary>
    public bool mHasPetEgg { get; set; }

    private PetNestTemplate mTemplate;
    public PetNest(PetNestTemplate t)
    {
        mTemplate = t;
        mLocked = true;
    }
}
