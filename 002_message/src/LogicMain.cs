/// <summary>
/// Owns the network manager and every game module; the app and the robot drive it each frame.
/// </summary>
public class LogicMain
{
    /// <summary>
    /// Builds the network and module managers in InitModules, registers every game module there,
    /// starts them together in Start, and each frame pumps the network before updating the modules.
    /// InitModules must run before Start, Update, SetAccountId or GetAccountId, because those use
    /// the two fields it creates. The account id is not held here; it is read and written on the
    /// network manager.
    /// </summary>
    private NetManager mNetManager;
    /// <summary>
    /// Built around the network manager, which is how the modules send their requests.
    /// </summary>
    private GameModuleManager mModuleManager;

    /// <summary>
    /// Does nothing; the object is not usable until InitModules has run.
    /// </summary>
    public LogicMain()
    {
    }

    /// <summary>
    /// Null until InitModules has run.
    /// </summary>
    public GameModuleManager ModuleManager
    {
        get { return mModuleManager; }
    }

    public void InitModules(GameConfigData config)
    {
        // The network manager is given this object.
        mNetManager = new NetManager(this);
        // Modules reach the network through this manager, so it has to exist before any module is
        // created.
        mModuleManager = new GameModuleManager(mNetManager);

        // The user and generals modules come first: LimitRefreshGeneralModule already looks up
        // the generals module while it is being built.
        mModuleManager.AddModule(new UserModule(mModuleManager, config));
        mModuleManager.AddModule(new GeneralsModule(mModuleManager, config));
        mModuleManager.AddModule(new CreatePlayerModule(mModuleManager, config));
        mModuleManager.AddModule(new ActivityDuplicateModule(mModuleManager, config));
        mModuleManager.AddModule(new AllPeopleWelfareModule(mModuleManager, config));
        mModuleManager.AddModule(new AmazingActivityModule(mModuleManager, config));
        mModuleManager.AddModule(new ArenaModule(mModuleManager, config));
        mModuleManager.AddModule(new AstrologyModule(mModuleManager, config));
        mModuleManager.AddModule(new CardViewModule(mModuleManager, config));
        mModuleManager.AddModule(new CatastropheModule(mModuleManager, config));
        mModuleManager.AddModule(new CatchMonsterDuplicateModule(mModuleManager, config));
        mModuleManager.AddModule(new ChargeModule(mModuleManager, config));
        // Modules built without config take only the manager and set up their state later, for
        // example in Start.
        mModuleManager.AddModule(new ChargeRewardsModule(mModuleManager));
        mModuleManager.AddModule(new ChatModule(mModuleManager));
        mModuleManager.AddModule(new CommonModule(mModuleManager, config));
        mModuleManager.AddModule(new CoupleModule(mModuleManager, config));
        mModuleManager.AddModule(new CultivationModule(mModuleManager, config));
        mModuleManager.AddModule(new DailyQuestModule(mModuleManager, config));
        mModuleManager.AddModule(new EquipModule(mModuleManager, config));
        mModuleManager.AddModule(new ExploringModule(mModuleManager, config));
        mModuleManager.AddModule(new FactionModule(mModuleManager, config));
        mModuleManager.AddModule(new FactionDuplicateModule(mModuleManager, config));
        mModuleManager.AddModule(new FamousGeneralModule(mModuleManager, config));
        mModuleManager.AddModule(new FansActivityModule(mModuleManager));
        mModuleManager.AddModule(new FightSpiritModule(mModuleManager, config));
        mModuleManager.AddModule(new FriendModule(mModuleManager));
        mModuleManager.AddModule(new GameSettingModule(mModuleManager));
        mModuleManager.AddModule(new GeneralsAwakeModule(mModuleManager, config));
        mModuleManager.AddModule(new GooglePlayAchieveModule(mModuleManager));
        mModuleManager.AddModule(new HalfShopModule(mModuleManager));
        mModuleManager.AddModule(new IllegalityWordsModule(mModuleManager, config));
        mModuleManager.AddModule(new ItemModule(mModuleManager, config));
        // Needs no config, because it reads its open level from the user module each time it is
        // asked.
        mModuleManager.AddModule(new LearnSkillModule(mModuleManager));
        mModuleManager.AddModule(new LimitRefreshGeneralModule(mModuleManager, config));
        // Its constructor only parses config and it looks up the user and generals modules in
        // Start, so its place in this list does not affect them.
        mModuleManager.AddModule(new LimitRefreshModule(mModuleManager, config));
        mModuleManager.AddModule(new MagicWeaponDuplicateModule(mModuleManager, config));
        mModuleManager.AddModule(new MagicWeaponModule(mModuleManager, config));
        mModuleManager.AddModule(new MailModule(mModuleManager));
        mModuleManager.AddModule(new MatchModule(mModuleManager, config));
        mModuleManager.AddModule(new OnLineRewardModule(mModuleManager, config));
        mModuleManager.AddModule(new OpenServerModule(mModuleManager, config));
        mModuleManager.AddModule(new PetDuplicateModule(mModuleManager, config));
        mModuleManager.AddModule(new PetModule(mModuleManager, config));
        mModuleManager.AddModule(new PveModoule(mModuleManager, config));
        mModuleManager.AddModule(new RefineFurnaceModule(mModuleManager, config));
        mModuleManager.AddModule(new RefreshGeneralModule(mModuleManager, config));
        mModuleManager.AddModule(new RegisterRewardModule(mModuleManager, config));
        mModuleManager.AddModule(new ReplayModule(mModuleManager));
        mModuleManager.AddModule(new RewardCenterModule(mModuleManager));
        mModuleManager.AddModule(new ShopModule(mModuleManager, config));
        mModuleManager.AddModule(new SkillBookBreakModule(mModuleManager));
        mModuleManager.AddModule(new SnatchTreasureModule(mModuleManager, config));
        mModuleManager.AddModule(new SystemPublishModule(mModuleManager, config));
        mModuleManager.AddModule(new TestModoule(mModuleManager));
        mModuleManager.AddModule(new TotalRechargeDaysModule(mModuleManager));
        mModuleManager.AddModule(new TowerModule(mModuleManager, config));
        mModuleManager.AddModule(new TreasureModule(mModuleManager, config));
        mModuleManager.AddModule(new VipModule(mModuleManager, config));
        mModuleManager.AddModule(new WelfareModule(mModuleManager));
        mModuleManager.AddModule(new WorldBossModule(mModuleManager, config));
    }

    public void Start()
    {
        // Called after all modules are registered, so a module's Start can look up any other
        // module, as LimitRefreshModule and LearnSkillModule do.
        mModuleManager.Start();
    }

    public void Update()
    {
        // The network runs before the modules each frame, so module updates in a frame come after
        // that frame's network work.
        mNetManager.Update();
        mModuleManager.UpdateModuleManager();
    }

    /// <summary>
    /// The account id is the player id that every request carries, so both read the same value.
    /// </summary>
    public void SetAccountId(long id)
    {
        // Stored only on the network manager, so GetAccountId returns whatever was last set here.
        mNetManager.PlayerId = id;
    }

    public long GetAccountId()
    {
        // Read straight from the network manager each time.
        return mNetManager.PlayerId;
    }
}
