/*
 * A ScriptableObject asset holding station icon names and Vector3 position lists, stored and
 * edited as Unity data.
 */
using System.Collections.Generic;
using UnityEngine;
public class PVESerializerConfigInfo : ScriptableObject {
	public List<string> stationIconlist = new List<string>();
	public List<Vector3> stationIconLocPos = new List<Vector3>();
	public List<Vector3> stationItemPos = new List<Vector3>();
	public List<Vector3> stationNameAndStarPos = new List<Vector3>();
}
