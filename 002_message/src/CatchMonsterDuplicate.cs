/*
 * Wraps a catch-monster duplicate template for display. It pairs the template with an item
 * template supplied by the caller and adds a settable open flag.
 */
using System.Collections.Generic;

public class CatchMonsterDuplicate
{
    CatchMonsterDuplicateTemplate mTemplate;

    public CatchMonsterDuplicate(CatchMonsterDuplicateTemplate t,ItemTemplate it)
    {
        // The wrapper reads the template's fields live and does not copy them.
        mTemplate = t;
        // The item to show is passed in already resolved and is not looked up from the template's
        // mShowItem.
        mShowItem = it;
    }

    /// <summary>
    /// Nothing in this class sets this flag. Callers decide when a duplicate counts as open.
    /// </summary>
    public bool mOpen { get; set; }
    public int mDuplicateId { get { return mTemplate.mDuplicateId; } }
    public string mName { get { return mTemplate.mName; } }
    public ItemTemplate mShowItem { get; private set; }
    public string mDesc { get { return mTemplate.mDesc; } }
    public List<int> mWeekOpenDay { get { return mTemplate.mWeekOpenDay; } }
    public string mFightScene { get { return mTemplate.mFightScene; } }
    public int mRewardGodSoul { get { return mTemplate.mRewardGodSoul; } }
    public CatchMonsterDuplicateSceneType mSceneBuff { get { return mTemplate.mSceneBuff; } }
}
