/*
 * Defines the welfare template data and a ScriptableObject that stores a list of them; the
 * Serializable attribute lets Unity save the templates inside that asset.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AllPeopleWelfareTemplate
{
    public int mNeedBuyCount;
    public DailyQuestResourceReward mReward = new DailyQuestResourceReward();
}

public class SerializeAllPeopleWelfareTemplate : ScriptableObject
{
    public List<AllPeopleWelfareTemplate> mAllPeopleWelfares = new List<AllPeopleWelfareTemplate>();
}
