/*
 * Exposes the tower floor and reward lists of the loaded config. Init assigns the same list
 * references instead of copying them, and both properties stay null until Init runs.
 */
using System.Collections.Generic;

public class TowerConfig
{
    public TowerConfig()
    {
    }

    public void Init(GameConfigData config)
    {
        mTowerfloors = config.tower.mTowerFloor;
        mTowerRewards = config.tower.mTowerReward;
    }

    public List<TowerFloorTemplate> mTowerfloors { get; private set; }
    public List<TowerRewardTemplate> mTowerRewards { get; private set; }
}
