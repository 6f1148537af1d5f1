/*
 * ScriptableObject assets holding one VisualSkillInfo or a list of them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ArtSharedDll
{
    public class SkillItem : ScriptableObject
    {
        public VisualSkillInfo skillInfo;
    }

    public class SkillLib : ScriptableObject
    {
        public List<VisualSkillInfo> skillLib;
    }
}
