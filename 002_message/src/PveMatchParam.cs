/*
 * Groups a section id, NPC id and level id together.
 */
using UnityEngine;


public class PveMatchParam
{
    public int mSectionId;
    public int mNpcId;
    public int mLevelId;
}
