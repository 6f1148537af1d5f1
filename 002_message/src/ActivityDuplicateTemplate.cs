/*
 * Defines the activity template data read from game configuration, the Unity asset type that
 * stores it, and a holder that exposes the loaded lists. Init takes the template list and the
 * damage-reward list from the config data. Until Init runs, both properties return the empty lists
 * from the field initializers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

#region ActivityTemplateConfig
public class ActivityDuplicateConfig
{
    public void Init(GameConfigData config)
    {
        mDuplicateTemplates_ = new List<ActivityDuplicateTemplate>();
        mMoneySpinner_ = new List<MoneySpinnerDamageReward>();

        // Keeps references to the config's own lists, not copies, so a change made through either
        // side is seen by both. A null activity_duplicate_template throws here.
        mDuplicateTemplates_ = config.activity_duplicate_template.mTemplates;
        mMoneySpinner_ = config.activity_duplicate_template.mDamageReward;
    }

    public List<ActivityDuplicateTemplate> mDuplicateTemplates
    {
        get { return mDuplicateTemplates_; }
    }
    public List<MoneySpinnerDamageReward> mMoneySpinner
    {
        get { return mMoneySpinner_; }
    }

    private List<ActivityDuplicateTemplate> mDuplicateTemplates_ = new List<ActivityDuplicateTemplate>();

    private List<MoneySpinnerDamageReward> mMoneySpinner_ = new List<MoneySpinnerDamageReward>();
}

#endregion

#region TemplateData
/// <summary>
/// [Serializable] lets Unity store these records in the public lists of
/// SerializeActivityDuplicateTemplate.
/// </summary>
[Serializable]
public class ActivityDuplicateLevel
{
    public int mLevel;
    public int mPveLevel;
}
[Serializable]
public class ActivityDuplicateTemplate
{
    public ActivityDupliacteType mDuplicateId;
    public string mName;
    public string mAvatar;
    public string mDesc;
    public string mNoOpenDesc;
    public int mDayFreeCount;
    public int mNeedLevel;
    public string mFightScene;
    public List<ActivityDuplicateLevel> mLevels = new List<ActivityDuplicateLevel>();
    public int mOtherPrice;
    /// <summary>
    /// Ordered per-purchase prices read by ActivityDuplicate.mBuyNeedMoney. mOtherPrice covers
    /// every purchase past the end of this list.
    /// </summary>
    public List<int> mBuyPrices = new List<int>();
    public List<int> mDrop = new List<int>();
}
[Serializable]
public class MoneySpinnerDamageReward
{
    public int mDamage;
    public int mMoney;
}

#endregion

#region SerializeTemplate
public class SerializeActivityDuplicateTemplate : ScriptableObject
{
    public List<ActivityDuplicateTemplate> mTemplates = new List<ActivityDuplicateTemplate>();

    public List<MoneySpinnerDamageReward> mDamageReward = new List<MoneySpinnerDamageReward>();
}
#endregion

public class ActivityDuplicateMatchParam
{
    public int mLevelId;
    public ActivityDupliacteType mActivityDuplicate;
    public int mItemId;
}
