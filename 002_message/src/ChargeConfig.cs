/*
 * Holds the charge settings, copying the month card, gold box list, first-charge rewards, season
 * card and first-charge multiplier from config.charge in one Init call.
 */
using Spark;
using System.Collections.Generic;

public class ChargeConfig
{
    public ChargeConfig()
    {
    }

    /// <summary>
    /// Init must run before any property is read; until then every property is null or 0.
    /// </summary>
    public void Init(GameConfigData config)
    {
        mMonth = config.charge.mMonth;
        mGolds = config.charge.mGoldBox;
        mFirstChargeReward = config.charge.mFirstChargeReward;
        mSeason = config.charge.mSeason;
        mFirstChargeMoreGive = config.charge.mFirstChargeMoreGive;
    }

    public MonthCardTemplate mMonth { get; private set; }
    public List<GoldBoxTemplate> mGolds { get; private set; }
    public List<DailyQuestResourceReward> mFirstChargeReward { get; private set; }
    /// <summary>
    /// Multiplier applied to a box's base gold on the first charge, in
    /// ChargeModule.GetGoldBoxGiveGold.
    /// </summary>
    public int mFirstChargeMoreGive { get; private set; }
    public SeasonCardTemplate mSeason { get; private set; }
}
