/// <summary>
/// Exposes the player level at which skill learning becomes available.
/// </summary>
public interface ILearnSkill
{
    int GetLearnOpenLv();
}
