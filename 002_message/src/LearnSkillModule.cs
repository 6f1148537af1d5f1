/// <summary>
/// The learn-skill feature: the level it opens at, which the bag checks before a learn-skill item
/// is used.
/// </summary>
public class LearnSkillModule : GameModule, ILearnSkill
{
    private IUser mUserModule;

    public LearnSkillModule(GameModuleManager modmgr)
        : base(modmgr)
    {
    }

    public override void UpdateModule()
    {
    }

    public override void Start()
    {
        mUserModule = GetModule<IUser>();
    }

    public int GetLearnOpenLv()
    {
        ConstConfig config = mUserModule.GetConstConfig(ConstType.CT_LearnSkillOpenLevel);
        if (config != null)
        {
            return config.mValue;
        }
        // Falls back to level 30 when the server constant is absent.
        return 30;
    }
}
