using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Asset holding the collider setup of each lobby building.
/// </summary>
public class LobbyBuildingConfigInfo : ScriptableObject
{
    /// <summary>
    /// lobby building configInfo
    /// </summary>
    public List<BuildingColliderConfig> buildingsList = new List<BuildingColliderConfig>();
}
