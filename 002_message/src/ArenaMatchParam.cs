/*
 * Carries the user id used as the arena match parameter.
 */
using UnityEngine;

public class ArenaMatchParam
{
    public long mUserId;
}
