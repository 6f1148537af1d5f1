/*
 * Enums for a direction and for enable and disable conditions; Reverse and Forward are -1 and +1.
 */
namespace AnimationOrTween
{
    public enum Direction
    {
        Reverse = -1,
        Toggle = 0,
        Forward = 1
    }

    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1
    }

    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1
    }
}
