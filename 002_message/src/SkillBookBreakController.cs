/// <summary>
/// Controller of the skill-book break screen. This client has no view for it, so opening it only
/// logs that no loader is registered.
/// </summary>
public class SkillBookBreakController : GameUIController
{
}
