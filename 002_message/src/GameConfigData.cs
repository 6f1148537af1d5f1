/*
 * Loads the game's configuration tables and presentation libraries into one object through a
 * single coroutine. LoadAsync queues one ResourceManager.LoadResource task per asset on a
 * CoroutineRunner. Each task has a callback that stores the loaded object into the matching public
 * field, and the method then yields on runner.Process. Raw text configs come from fixed Config
 * paths, most gameplay tables come from a per-locale folder chosen by i18nDataPath, and the
 * appearance, skill, buff and music assets come from fixed paths again, some of them wrapped in
 * runtime library objects. The fields stay null until their callbacks run, so readers should wait
 * for the coroutine to finish; one callback writes the static LanguageMgr.languageData instead of
 * a field here.
 */
using System;
using System.Collections;
using System.Collections.Generic;


using ArtSharedDll;
using UnityExtension;

using UnityEngine;

/// <summary>
/// LoadAsync never clears the fields first, so a second call overwrites each field only as its own
/// callback runs, and any asset that fails to load keeps whatever the previous call stored.
/// </summary>
public class GameConfigData
{
	/// <summary>
	/// These four strings hold the raw .text of the TextAssets at Config/formula, Config/login,
	/// Config/match and Config/player. Those paths do not go through i18nDataPath, so every locale
	/// shares the same text.
	/// </summary>
	public string                       formula;
	public string                       login;
	public string                       match;
    public string                       player;
	/// <summary>
	/// This field and the template fields below are set with an "as" cast from an asset under
	/// Config/ plus the locale folder. A load that returns some other type leaves the field null
	/// rather than throwing in the callback.
	/// </summary>
	public SerializeGeneralsTemplate    generals_template;
	public SerializePveTemplate         pve_template;
	public SerializeExpInfo             user_exp;
	public SerializeVipInfo             vip_exp;
	public SerializeGeneralsUpgradeTemplate   generals_upgrade;
	public SerializeEquipTemplate             equip_template;
	public SerializeEquipUpgradeTemplate      equip_upgrade;
    public SerializeItemTemplate              item_template;
    public SerializeShopTemplate              shop_template;
	public SerializeTreasureTemplate          treasure_template;
	public SerializeTreasureUpgradeTemplate   treasure_upgrade;
	public SerializeFightSpiritTemplate       fight_spirit_template;
	public SerializeFightSpiritUpgradeTemplate fight_spirit_upgrade;
	public SerializeMagicWeaponTemplate       magic_weapon_template;
	public SerializeMagicWeaponUpgradeTemplate magic_weapon_upgrade;
	public SerializeCatastropheTemplate       catastrophe_template;
	public SerializeFamousGeneralTemplate     famous_general_template;
	public SerializePackageInfo               package_template;
	public SerializeActivityDuplicateTemplate activity_duplicate_template;
	public SerializeConstInfo                 const_template;
	public SerializeArenaRankRewardTemplate   arena_rank_template;
	public SerializeArenaShopTemplate         arena_shop_template;
	public SerializeCultivationTemplate       cultivation_template;
	public SerializeMagicWeaponDuplicateTemplate   magic_weapon_duplicate_template;
	public SerializeTreasureFormulaTemplate   treasure_formula_template;
	public SerializePetTemplate               pet_template;
	public SerializePetOtherTemplate         pet_other_template;
	
	/// <summary>
	/// Field names and asset names do not always match. For example, error_code_desc is filled from
	/// ErrorCode and create_player_template from CreatePlayer, so search the path strings in
	/// LoadAsync when renaming either side.
	/// </summary>
	public SerializeErrorCodeInfo            error_code_desc;
	public SerializeRegisterRewardTemplate   register_reward_template;
	public SerializeCreatePlayerInfo         create_player_template;
	public SerializeRandNameInfo             rand_name;
	public SerializeIllegalityWordsInfo      illegality_words;
	
	/// <summary>
	/// The mismatch continues here: open_server comes from OpenServer into a
	/// SerializeDayOpenServerTemplate, and vip_reward comes from the Vip asset, while vip_exp above
	/// comes from VipExp.
	/// </summary>
	public SerializeDailyQuestTemplate     daily_quest;
	public SerializeTowerTemplate          tower;
	public SerializeOnLineRewardTemplate   on_line_reward;
	public SerializeLevelRewardTemplate    level_reward;
	public SerializeRefreshGeneralTemplate refresh_general; 
	public SerializeWorldBossTemplate      world_boss; 
	public SerializeDayOpenServerTemplate  open_server;
	public SerializeVipGrowPlanTemplate    grow_plan;
	public SerializeVipTemplate            vip_reward;
	public SerializeFactionTemplate        faction;
	public SerializeChargeTemplate         charge;
	public SerializeFactionDuplicateTemplate     faction_duplicate;
	public SerializeAstrologyTemplate            astrology;
	public SerializeLimitRefreshTemplate         limit_refresh_general;
	public SerializeSystemPublishTemplate        system_publish_desc;
	public SerializePetDuplicateTemplate         pet_duplicate;
	public SerializeCoupleTemplate               couple;
	public SerializeCatchMonsterDuplicateTemplate   catch_monster_duplicate;
	public SerializeSystemOpenTemplate	           system_open;
	public SerializePreDownLoadTemplate          pre_down_load;
	public SerializeCardViewTemplate             card_view;
	public SerializeAwakeTemplate                general_awake;
	public SerializeExploringTemplate            exploring;
	public SerializeAllPeopleWelfareTemplate     all_people_welfare;
	public SerializeFormationMutex               formationMutex;

	//appearance
	public RuntimeAppearanceLib                  appearanceLib;
	/// <summary>
	/// This is a second RuntimeAppearanceLib, built from Config/MagicWeaponLib rather than
	/// Config/AppearanceLib; both wrap an AvatarAppearanceDataLib asset.
	/// </summary>
	public RuntimeAppearanceLib                  mwAppLib;

	/// <summary>
	/// visualSkillLib and visualBuffLib are wrapper objects constructed from the SkillLib and
	/// VisualBuffLib assets, while bgmLib below stores the loaded GameBGMLib asset itself.
	/// </summary>
	public RuntimeVisualSkillLib                 visualSkillLib;
	public RuntimeVisualBuffLib                  visualBuffLib;
	public GameBGMLib                            bgmLib;

	/// <summary>
	/// The constructor does nothing, so every field stays null until the callbacks queued by
	/// LoadAsync assign it.
	/// </summary>
	public GameConfigData ()
    {
    }

    /// <summary>
    /// Gives the folder segment placed after "Config/" for locale-specific tables. In play mode it
    /// is GameApp.Inst.LocaleType as text plus a slash, so a locale that prints as th_TH turns
    /// "Config/{0}Generals" into Config/th_TH/Generals. When not playing, GameApp is not consulted,
    /// and the result is the name of ELocaleType.en without the slash that the playing case
    /// appends.
    /// </summary>
    public static string i18nDataPath
    {
	    // The getter is evaluated on every read, so each string.Format call in LoadAsync reads the
	    // current locale again at the moment that task is queued.
	    get { return Application.isPlaying ? (GameApp.Inst.LocaleType).ToString () + "/" : ELocaleType.en.ToString (); }
    }

    /// <summary>
    /// This is a coroutine, so it must be started or yielded from Unity's coroutine machinery to do
    /// anything. mono and cb are handed to the runner unchanged. localePath is used as a complete
    /// resource path for the LanguageData asset, not as a locale folder like i18nDataPath.
    /// </summary>
    public IEnumerator LoadAsync(MonoBehaviour mono, string localePath, CoroutineRunner.CoroutineFinishCallback cb = null)
    {
        // Every field below is written from inside a task callback, so none of them should be
        // relied on until the yield on runner.Process returns at the end of this method.
        CoroutineRunner runner = new CoroutineRunner(mono, cb, GameLocalSetting.loadingMatchSceneCoroutineCount);

	    //load login data
	    runner.AddTask (ResourceManager.LoadResource ("Config/login",     
	                                                  delegate(string path, UnityEngine.Object obj) {login    	= (obj as TextAsset).text;}));
	    // Each text callback casts to TextAsset before reading .text, so the resource at the path
	    // must be a TextAsset. Any other type makes the cast null, and the .text access then
	    // throws inside the callback.
	    runner.AddTask (ResourceManager.LoadResource ("Config/formula",   
	                                                  delegate(string path, UnityEngine.Object obj) {formula    = (obj as TextAsset).text;}));
	    runner.AddTask (ResourceManager.LoadResource ("Config/match",     
	                                                  delegate(string path, UnityEngine.Object obj) {match    	= (obj as TextAsset).text;}));
	    runner.AddTask (ResourceManager.LoadResource ("Config/player",    
	                                                  delegate(string path, UnityEngine.Object obj) {player     = (obj as TextAsset).text;}));

	    // This is the first per-locale table. The format places i18nDataPath between Config/ and
	    // the asset name, so in play mode under a locale that prints as vi_VN it loads
	    // Config/vi_VN/Generals.
	    runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}Generals", i18nDataPath),
	                                                  delegate(string path, UnityEngine.Object obj) {generals_template          = obj as SerializeGeneralsTemplate;}));
	    runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}Pves", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {pve_template               = obj as SerializePveTemplate;}));

	    // UserExp and VipExp fill the SerializeExpInfo and SerializeVipInfo fields. With "as", an
	    // asset of a different type quietly leaves the field null.
	    runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}UserExp", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {user_exp                    = obj as SerializeExpInfo;}));
	    runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}VipExp", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {vip_exp                     = obj as SerializeVipInfo;}));
	    runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}GeneralsUpgrade", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {generals_upgrade            = obj as SerializeGeneralsUpgradeTemplate;}));
	    runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}Equip", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {equip_template              = obj as SerializeEquipTemplate;}));
	    runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}EquipUpgrade", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {equip_upgrade               = obj as SerializeEquipUpgradeTemplate;}));
	
	    runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}Item", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {item_template               = obj as SerializeItemTemplate;}));
	    runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}Shop", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {shop_template               = obj as SerializeShopTemplate;}));
	    
	    runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}Treasure", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {treasure_template           = obj as SerializeTreasureTemplate;}));
	    
    	runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}TreasureUpgrade", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {treasure_upgrade            = obj as SerializeTreasureUpgradeTemplate;}));
    	runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}FightSpirit", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {fight_spirit_template       = obj as SerializeFightSpiritTemplate;}));
	    runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}FightSpiritUpgrade", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {fight_spirit_upgrade        = obj as SerializeFightSpiritUpgradeTemplate;}));
    	// This asset is named MagicWeaponTemplate, unlike Treasure or Equip above, which have no
    	// Template suffix. Keep the path string in step with the asset's actual name.
    	runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}MagicWeaponTemplate", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {magic_weapon_template      = obj as SerializeMagicWeaponTemplate;}));
	    runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}MagicWeaponUpgrade", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {magic_weapon_upgrade        = obj as SerializeMagicWeaponUpgradeTemplate;}));
    	runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}Catastrophe", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {catastrophe_template      = obj as SerializeCatastropheTemplate;}));
    	runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}FamousGeneral", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {famous_general_template    = obj as SerializeFamousGeneralTemplate;}));
    	// The Package asset is stored in package_template, whose type is SerializePackageInfo,
    	// even though the field name ends in _template.
    	runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}Package", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {package_template           = obj as SerializePackageInfo;}));
    	runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}ActivityDuplicate", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {activity_duplicate_template = obj as SerializeActivityDuplicateTemplate;}));
    	runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}Const", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {const_template             = obj as SerializeConstInfo;}));
    	runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}ArenaRankReward", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {arena_rank_template         = obj as SerializeArenaRankRewardTemplate;}));
	    runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}ArenaShop", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {arena_shop_template         = obj as SerializeArenaShopTemplate;}));
	    runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}Cultivation", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {cultivation_template        = obj as SerializeCultivationTemplate;}));
	    runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}MagicWeaponDuplicate", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {magic_weapon_duplicate_template = obj as SerializeMagicWeaponDuplicateTemplate;}));
	    runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}TreasureFormula", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {treasure_formula_template  = obj as SerializeTreasureFormulaTemplate;}));
        
        // Pet and PetOther are separate assets stored in separate fields; PetDuplicate is loaded
        // further down into pet_duplicate.
        runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}Pet", i18nDataPath), 
                                                      delegate(string path, UnityEngine.Object obj) {pet_template = obj as SerializePetTemplate;}));
	    runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}PetOther", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {pet_other_template = obj as SerializePetOtherTemplate;}));

        // Text-facing tables such as error descriptions, random names and illegal words are also
        // read from the locale folder, so each locale folder is expected to hold its own copy of
        // them.
        runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}ErrorCode", i18nDataPath), 
                                                  delegate(string path, UnityEngine.Object obj) {error_code_desc = obj as SerializeErrorCodeInfo;}));
        runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}RegisterReward", i18nDataPath), 
                                                  delegate(string path, UnityEngine.Object obj) {register_reward_template = obj as SerializeRegisterRewardTemplate;}));
        runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}CreatePlayer", i18nDataPath), 
                                                  delegate(string path, UnityEngine.Object obj) {create_player_template = obj as SerializeCreatePlayerInfo;}));
        runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}RandName", i18nDataPath), 
                                                  delegate(string path, UnityEngine.Object obj) {rand_name = obj as SerializeRandNameInfo;}));
	    runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}IllegalityWords", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {illegality_words = obj as SerializeIllegalityWordsInfo;}));

	    runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}DailyQuest", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {daily_quest      = obj as SerializeDailyQuestTemplate;}));
                                                          
		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}Tower", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {tower = obj as SerializeTowerTemplate;}));
		
		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}OnLineReward", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {on_line_reward = obj as SerializeOnLineRewardTemplate;}));
		                                           
		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}LevelReward", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {level_reward = obj as SerializeLevelRewardTemplate;}));
		
		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}RefreshGeneral", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {refresh_general = obj as SerializeRefreshGeneralTemplate;}));
		
		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}WorldBoss", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {world_boss = obj as SerializeWorldBossTemplate;}));

		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}OpenServer", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {open_server = obj as SerializeDayOpenServerTemplate;}));

		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}GrowPlan", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {grow_plan = obj as SerializeVipGrowPlanTemplate;}));

		// Vip fills vip_reward, which is separate from vip_exp, loaded earlier from VipExp, and
		// from grow_plan, loaded from GrowPlan.
		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}Vip", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {vip_reward = obj as SerializeVipTemplate;}));
		
		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}Faction", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {faction = obj as SerializeFactionTemplate;}));

		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}Charge", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {charge = obj as SerializeChargeTemplate;}));

		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}FactionDuplicate", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {faction_duplicate = obj as SerializeFactionDuplicateTemplate;}));

		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}Astrology", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {astrology = obj as SerializeAstrologyTemplate;}));

		// LimitRefresh fills limit_refresh_general, which is a different field and type from
		// refresh_general, loaded from RefreshGeneral above.
		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}LimitRefresh", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {limit_refresh_general = obj as SerializeLimitRefreshTemplate;}));
		
		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}SystemPublish", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {system_publish_desc = obj as SerializeSystemPublishTemplate;}));
		
		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}PetDuplicate", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {pet_duplicate = obj as SerializePetDuplicateTemplate;}));
		
		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}Couple", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {couple = obj as SerializeCoupleTemplate;}));
		
		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}CatchMonsterDuplicate", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {catch_monster_duplicate = obj as SerializeCatchMonsterDuplicateTemplate;}));

		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}SystemOpen", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {system_open = obj as SerializeSystemOpenTemplate;}));

		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}PreDownLoad", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {pre_down_load = obj as SerializePreDownLoadTemplate;}));

		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}CardView", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {card_view = obj as SerializeCardViewTemplate;}));

		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}GeneralAwake", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {general_awake = obj as SerializeAwakeTemplate;}));

		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}Exploring", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {exploring = obj as SerializeExploringTemplate;}));

        runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}AllPeopleWelfare", i18nDataPath), 
			                                          delegate(string path, UnityEngine.Object obj) {all_people_welfare = obj as SerializeAllPeopleWelfareTemplate;}));

		// This is the last per-locale table; every asset queued after it comes from localePath or
		// a fixed Config path.
		runner.AddTask (ResourceManager.LoadResource (string.Format ("Config/{0}FormationMutex", i18nDataPath), 
	                                                  delegate(string path, UnityEngine.Object obj) {formationMutex = obj as SerializeFormationMutex;}));
	
		// This callback writes the static LanguageMgr.languageData rather than a field of this
		// instance, so loading another GameConfigData replaces the language data seen by all users
		// of LanguageMgr. localePath is used verbatim, with no Config/ prefix and no i18nDataPath.
		runner.AddTask (ResourceManager.LoadResource (localePath, 
			                                          delegate(string path, UnityEngine.Object obj) {LanguageMgr.languageData = obj as LanguageData;}));
	    
	    //appearance
	    runner.AddTask (ResourceManager.LoadResource ("Config/AppearanceLib",
			                                          delegate(string path, UnityEngine.Object obj) {appearanceLib = new RuntimeAppearanceLib (obj as AvatarAppearanceDataLib);}));
	    // Each appearance asset is cast to AvatarAppearanceDataLib and wrapped in a new
	    // RuntimeAppearanceLib. A reload therefore creates new wrapper objects instead of updating
	    // the old ones, and a wrong asset type passes null into the wrapper's constructor.
	    runner.AddTask (ResourceManager.LoadResource ("Config/MagicWeaponLib",
			                                          delegate(string path, UnityEngine.Object obj) {mwAppLib = new RuntimeAppearanceLib (obj as AvatarAppearanceDataLib);}));
	    
	    //skill
	    runner.AddTask (ResourceManager.LoadResource ("Config/SkillLibAsset",
			                                          delegate(string path, UnityEngine.Object obj) {visualSkillLib = new RuntimeVisualSkillLib (obj as SkillLib);}));
	    //buff
	    runner.AddTask (ResourceManager.LoadResource ("Config/VisualBuffLibAsset",
			                                          delegate(string path, UnityEngine.Object obj) {visualBuffLib = new RuntimeVisualBuffLib (obj as VisualBuffLib);}));

	    //background music
	    runner.AddTask (ResourceManager.LoadResource ("Config/GameBGMLibAsset",
			                                          delegate(string path, UnityEngine.Object obj) {bgmLib = obj as GameBGMLib;}));

	    //start all coroutine
	    yield return runner.Process ();
        // This line runs only after the yield on runner.Process resumes, so the message marks the
        // end of the whole batch rather than any single asset.
        LogWrapper.LogCritical("load game config finish");
    }
}
