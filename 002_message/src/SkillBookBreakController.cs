/// <summary>
/// Controller of the skill-book break screen. This client has no view for it, so nothing registers it.
/// </summary>
public class SkillBookBreakController : GameUIController
{
}
