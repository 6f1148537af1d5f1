/*
 * A ScriptableObject asset that stores an editable list of Vector3 values.
 */
using UnityEngine;

using System.Collections.Generic;

public class Vec3List : ScriptableObject
{
    public List<Vector3> data = new List<Vector3>();
}
