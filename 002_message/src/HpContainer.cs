using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle's HP bar layer: one bar per grid cell and side, made on first use.
/// </summary>
public class HpContainer : MonoBehaviour
{
    public GameObject GetHomeHPBar(int index)
    {
        return GetBar(mHomeBars, index, "home");
    }

    /// <summary>
    /// An enemy that can drop loot gets its own bar, marked so.
    /// </summary>
    public GameObject GetAwayHPBar(int index, bool canDrop)
    {
        return GetBar(canDrop ? mDropBars : mAwayBars, index, canDrop ? "away_drop" : "away");
    }

    GameObject GetBar(Dictionary<int, GameObject> bars, int index, string side)
    {
        GameObject bar;
        if (!bars.TryGetValue(index, out bar) || bar == null)
        {
            bar = new GameObject(side + "_hp_" + index);
            bar.transform.parent = transform;
            bar.AddComponent<HPContrl>();
            bars[index] = bar;
        }
        return bar;
    }

    Dictionary<int, GameObject> mHomeBars = new Dictionary<int, GameObject>();
    Dictionary<int, GameObject> mAwayBars = new Dictionary<int, GameObject>();
    Dictionary<int, GameObject> mDropBars = new Dictionary<int, GameObject>();
}
