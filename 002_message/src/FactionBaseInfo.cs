/*
 * Holds a faction's id, name, level and notice, plus the faction module used to look up limits
 * that depend on the level. Only the id and the module are fixed after construction.
 */
using UnityEngine;

public class FactionBaseInfo 
{
    public int mFactionId { get; private set; }

    public string mFactionName { get; set; }

    public int mFactionLevel { get; set; }

    public string mPublishInfo { get; set; }

    public int mCurMemberCount { get; set; }

    /// <summary>
    /// Derived from the level template on every read, so it follows changes to mFactionLevel.
    /// Returns 0 when there is no template for that level.
    /// </summary>
    public int mMaxMemberCount
    {
        get
        {
            FactionLevelTemplate c = mFactionModule.GetFactionLevelTemplate(mFactionLevel);
            if (c != null)
            {
                return c.mMaxPeople;
            }
            return 0;
        }
    }

    public IFaction mFactionModule { get; private set; }

	public FactionBaseInfo(IFaction faction, int id, string name, int lev, string notice)
    {
        mFactionId = id;
        mFactionName = name;
        mFactionLevel = lev;
        mPublishInfo = notice;
        mFactionModule = faction;
    }
}
