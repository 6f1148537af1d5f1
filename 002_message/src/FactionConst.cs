/*
 * Holds the faction level at which the hall panel shows its max-level tip.
 */
using UnityEngine;

public class FactionConst
{
    public const int MAX_BUILDING_LEVEL = 20;
}
