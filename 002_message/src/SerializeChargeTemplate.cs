/*
 * Unity asset that holds the charge data. Its defaults are empty lists, empty card templates and a
 * first-charge multiplier of 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class SerializeChargeTemplate : ScriptableObject
{
    public List<GoldBoxTemplate> mGoldBox = new List<GoldBoxTemplate>();
    public MonthCardTemplate mMonth = new MonthCardTemplate();
    public List<DailyQuestResourceReward> mFirstChargeReward = new List<DailyQuestResourceReward>();
    public SeasonCardTemplate mSeason = new SeasonCardTemplate();
    public int mFirstChargeMoreGive = 1;
}
