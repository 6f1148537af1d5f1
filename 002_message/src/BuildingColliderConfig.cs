/*
 * Serializable data holding a type string and two Vector3 lists of centers and sizes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class BuildingColliderConfig
{
    public string type;
    public List<Vector3> centerPosList = new List<Vector3>();
    public List<Vector3> sizeList = new List<Vector3>();
}
