/// <summary>
/// State shared with the learn-skill screen: the sub-menu to preselect when it opens.
/// </summary>
public static class LearnSkillCommon
{
    public static LearnSkillMenu learnMenu = LearnSkillMenu.e_Stroke;
}
