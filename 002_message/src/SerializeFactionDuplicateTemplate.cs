/*
 * Unity ScriptableObject asset that stores the serialized faction dungeon templates and difficulty
 * templates; both lists start empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class SerializeFactionDuplicateTemplate : ScriptableObject
{
    public List<FactionDuplicateTemplate> mDuplicates = new List<FactionDuplicateTemplate>();
    public List<FactionDuplicateLevelTemplate> mDuplicateLevels = new List<FactionDuplicateLevelTemplate>();
}
