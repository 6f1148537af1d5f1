/*
 * ScriptableObject asset that holds the list of arena shop items.
 */
using UnityEngine;
using System.Collections.Generic;

public class SerializeArenaShopTemplate : ScriptableObject {
    public List<ArenaShopCommodity> mCommoditys = new List<ArenaShopCommodity>();
} 
