/*
 * Takes the welfare template list from the game config; the list stays null until Init is called.
 */
using System.Collections.Generic;

public class AllPeopleWelfareConfig
{
    public AllPeopleWelfareConfig()
    {
        
    }

    public void Init(GameConfigData inf)
    {
        mAllPeopleWelfares = inf.all_people_welfare.mAllPeopleWelfares;
    }

    public List<AllPeopleWelfareTemplate> mAllPeopleWelfares
    {
        get;
        private set;
    }
}
