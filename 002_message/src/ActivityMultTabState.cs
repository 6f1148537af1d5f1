/*
 * Pairs an activity tab type with a claimable-rewards flag, false by default.
 */
using UnityEngine;

public class ActivityMultTabState
{
    public ActivityTabType type;
    public bool canGetRewards = false;
}
