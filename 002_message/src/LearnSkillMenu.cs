/// <summary>
/// Menus of the learn-skill screen.
/// </summary>
public enum LearnSkillMenu
{
    e_Stroke = 0,
    e_IllExterminate = 1,
}
