/// <summary>
/// The skill-book break feature: the level it opens at, which the bag checks before a skill-book
/// break item is used.
/// </summary>
public class SkillBookBreakModule : GameModule, ISkillBookBreak
{
    private IUser mUserModule;

    public SkillBookBreakModule(GameModuleManager modmgr)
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

    public int GetOpenLevel()
    {
        ConstConfig config = mUserModule.GetConstConfig(ConstType.CT_SkillBookBreakOpenLevel);
        if (config != null)
        {
            return config.mValue;
        }
        // Falls back to level 30 when the server constant is absent.
        return 30;
    }
}
