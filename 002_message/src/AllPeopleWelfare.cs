/// <summary>
/// Wraps one welfare template and exposes its required purchase count and reward unchanged, plus a
/// claimed flag that starts false and is set by the owning module.
/// </summary>
public class AllPeopleWelfare 
{
    AllPeopleWelfareTemplate mTemplate;

	public AllPeopleWelfare(AllPeopleWelfareTemplate t)
    {
        mTemplate = t;
        mHasRecived = false;
    }

    public int mNeedBuyCount
    {
        get
        {
            return mTemplate.mNeedBuyCount;
        }
    }

    public DailyQuestResourceReward mReward
    {
        get
        {
            return mTemplate.mReward;
        }
    }

    public bool mHasRecived
    {
        get;
        set;
    }
}
