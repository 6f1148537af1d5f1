using System.Collections.Generic;
using ArtSharedDll;

/// <summary>
/// The skill visuals of a SkillLib asset, looked up by skill name.
/// </summary>
public class RuntimeVisualSkillLib
{
    private Dictionary<string, VisualSkillInfo> mSkills = new Dictionary<string, VisualSkillInfo>();

    public RuntimeVisualSkillLib(SkillLib lib)
    {
        if (lib == null || lib.skillLib == null)
        {
            return;
        }
        foreach (VisualSkillInfo info in lib.skillLib)
        {
            if (info != null && info.skillName != null)
            {
                info.Deserialize();
                mSkills[info.skillName] = info;
            }
        }
    }

    /// <summary>
    /// Null when the lib has no skill of that name.
    /// </summary>
    public VisualSkillInfo GetVisualSkillInfo(string name)
    {
        VisualSkillInfo info = null;
        if (name != null)
        {
            mSkills.TryGetValue(name, out info);
        }
        return info;
    }
}
