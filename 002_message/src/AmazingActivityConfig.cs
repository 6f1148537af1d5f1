/*
 * Collects the level-reward and VIP grow-plan templates from the game config, plus the total gold
 * across all grow plans.
 */
using System.Collections.Generic;

public class AmazingActivityConfig
{
    public AmazingActivityConfig()
    {
        
    }

    public void Init(GameConfigData config)
    {
        mLevelRewards = config.level_reward.mLevelRewards;
        mGrows = config.grow_plan.mGrowPlans;

        // The sum is reset before it is added up, so calling Init again does not accumulate. Plans
        // paying 100 and 250 give 350, and an empty list gives 0.
        mGrowPlanTotalreward = 0;
        foreach (var t in mGrows)
            mGrowPlanTotalreward += t.mRewardGold;
    }

    public List<LevelRewardTemplate> mLevelRewards
    {
        get;
        private set;
    }

    public List<VipGrowPlanTemplate> mGrows
    {
        get;
        private set;
    }

    public int mGrowPlanTotalreward
    {
        get;
        private set;
    }
}
