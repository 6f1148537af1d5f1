/*
 * Wraps a shared awakening-equipment template and its compose recipe into one runtime item. Most
 * properties read straight through to the template. A held count starts at zero, and a star-based
 * lookup returns a fixed value per star.
 */
using ArtSharedDll;

public class AwakeEquip
{
    /// <summary>
    /// Both references are stored as given. t must not be null, because every read-through property
    /// dereferences it.
    /// </summary>
    public AwakeEquip(AwakeEquipTemplate t, AwakeEquipComposeTemplate com)
    {
        mTemplate = t;
        mCount = 0;
        mComposeInfo = com;

    }

    public int mTemplateId
    {
        get
        {
            return mTemplate.mTemplateId;
        }
    }

    public AwakeEquipComposeTemplate mComposeInfo
    {
        get;
        private set;
    }

    public AwakeEquipType mType
    {
        get
        {
            return mTemplate.mType;
        }
    }

    public string mName
    {
        get
        {
            return mTemplate.mName;
        }
    }

    public string mDesc
    {
        get
        {
            return mTemplate.mDesc;
        }
    }

    public int mStar
    {
        get
        {
            return mTemplate.mStar;
        }
    }

    public string mHead
    {
        get
        {
            return mTemplate.mHead;
        }
    }

    public GeneralsEffectType mEffectType
    {
        get
        {
            return mTemplate.mEffectType;
        }
    }

    public float mParam
    {
        get
        {
            return mTemplate.mParam;
        }
    }

    public Spark.int32 mCount
    {
        get;
        set;
    }

    //1 star: 20
    //2 star: 60
    //3 star: 180
    //4 star: 540
    //5 star: 1620
    public int GetOneDecomposeGetGodSoul()
    {
        // Each star step triples the value, as in 20, 60, 180. Any mStar other than 1 to 4,
        // including 0, a negative number or a value above 5, falls to the last branch and returns
        // 1620.
        if(mStar == 1)
        {
            return 20;
        }
        else if (mStar == 2)
        {
            return 60;
        }
        else if (mStar == 3)
        {
            return 180;
        }
        else if (mStar == 4)
        {
            return 540;
        }
        else
        {
            return 1620;
        }
    }

    private AwakeEquipTemplate mTemplate;
}
