/// <summary>
/// Exposes one value: the player level at which this feature opens.
/// </summary>
public interface ISkillBookBreak
{
    int GetOpenLevel();
}
