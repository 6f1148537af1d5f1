/// <summary>
/// Runtime view of the current world boss. It wraps a WorldBossTemplate and the boss's general
/// template, passes the template fields through, and holds hit points parsed once from the
/// template's string.
/// </summary>
public class WorldBoss
{
    private long bossHp;
    private WorldBossTemplate mTemplate = null;

    public WorldBoss(WorldBossTemplate t, GeneralsTemplate boss)
    {
        mTemplate = t;
        mBossGeneral = boss;
        // long.Parse throws if mBossHp is null, not numeric or out of range, so a bad template
        // fails here, at construction.
        bossHp = long.Parse(t.mBossHp);
    }

    public int mBossLevel
    {
        get
        {
            return mTemplate.mBossLevel;
        }
    }

    public GeneralsTemplate mBossGeneral
    {
        get;
        private set;
    }

    public long mBossHp
    {
        get
        {
            return bossHp;
        }
    }

    public string mFightScene
    {
        get
        {
            return mTemplate.mFightScene;
        }
    }

    public string mBGM
    {
        get
        {
            return mTemplate.mBGM;
        }
    }

    public int mTimeOut
    {
        get
        {
            return mTemplate.mTimeOut;
        }
    }

    public int mBossPos
    {
        get
        {
            return mTemplate.mBossPos;
        }
    }

    public int mBeginStage
    {
        get
        {
            return mTemplate.mBeginStage;
        }
    }
}
