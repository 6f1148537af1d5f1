/*
 * A game module that owns the match configuration objects. It builds them once in its constructor
 * and hands out the same instances through its getters. The formula and match configs load from
 * their GameConfigData sections, and the shake config loads without an argument. The player config
 * is created empty here and returned as it is.
 */
using System.Text.RegularExpressions;
using Spark;
using message;
using ArtSharedDll;

public class MatchModule : GameModule, IMatch
{
	Match.PlayerInfoConfig mPlayerConfig;
	Match.FormulaConfig mFormulaConfig;
	Match.MatchConfig mMatchConfig;
	Match.ShakeInfoConfig mShakeConfig;
    public MatchDamageInfo mDanageCount { get; set; }
    public MatchModule(GameModuleManager modmgr, GameConfigData config)
        : base(modmgr)
	{
		mPlayerConfig = new Match.PlayerInfoConfig();
		mFormulaConfig = new Match.FormulaConfig();
		mMatchConfig = new Match.MatchConfig();
		mShakeConfig = new Match.ShakeInfoConfig();
		ReadConfig(config);
	}
	
	void ReadConfig(GameConfigData config)
	{
		mFormulaConfig.ReadConfig(config.formula);
		mMatchConfig.ReadConfig(config.match);
		// Unlike the two configs above, the shake config takes nothing from the passed config
		// data.
		mShakeConfig.ReadConfig ();
	}


	public override void UpdateModule()
	{
	}

    public override void Start()
	{

	}
    


	public Match.PlayerInfoConfig GetPlayerConfig()
	{
		return mPlayerConfig;
	}
	
	public Match.FormulaConfig GetFormulaConfig()
	{
		return mFormulaConfig;
	}
	
	public Match.MatchConfig GetMatchConfig()
	{
		return mMatchConfig;
	}
	
	public Match.ShakeInfoConfig GetShakeInfo()
	{
		return mShakeConfig;
	}
}
