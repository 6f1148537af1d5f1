/// <summary>
/// Names of the buff visuals (VisualBuffLib entries) that the battle plays by itself rather than
/// from a configured buff.
/// </summary>
public static class HardcodedResources
{
    public const string reinforceEnterBuffName = "reinforce_enter";
    public const string triggerAddHpBuff = "trigger_add_hp";
    public const string triggerReduceHpBuff = "trigger_reduce_hp";
    public const string coupleAssistEnterBuff = "couple_assist_enter";
    public const string coupleAssistQuitBuff = "couple_assist_quit";
    public const string monsterAssistEnterBuff = "monster_assist_enter";
    public const string monsterAssistQuitBuff = "monster_assist_quit";
}
