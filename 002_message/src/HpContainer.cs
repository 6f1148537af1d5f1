using UnityEngine;

/// <summary>
/// The battle's HP bars, one per position of each side; an enemy that drops loot shows the sign.
/// </summary>
public class HpContainer : MonoBehaviour
{
    public HPContrl[] homeBars;
    public HPContrl[] awayBars;

    public GameObject GetHomeHPBar(int idx)
    {
        return homeBars[idx].gameObject;
    }

    public GameObject GetAwayHPBar(int idx, bool canDrop)
    {
        awayBars[idx].SetDrop(canDrop);
        return awayBars[idx].gameObject;
    }
}
