/*
 * Config row for an arena robot opponent. mPlayers holds int ids, and mShowPower is a stored power
 * value used in place of one computed from cards.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class ArenaRobotTemplate
{
    public int mRobotId;
    public string mName;
    public int mLevel;
    public List<int> mPlayers = new List<int>();
    public int mShowPower;
}
