/*
 * Copies the register reward templates from the game config into a new list owned by this config;
 * Init must run before mRegisters is read.
 */
using System.Collections.Generic;
using message;

class RegisterRewardConfig
{
	public void Init(GameConfigData config)
	{
        mRegisters = new List<RegisterRewardTemplate>();
        foreach (RegisterRewardTemplate t in config.register_reward_template.mRegisters)
        {
            mRegisters.Add(t);
        }
	}

    public List<RegisterRewardTemplate> mRegisters { get; private set; } 
}
