/*
 * Serializable constant entries keyed by ConstType, stored as a list in a ScriptableObject asset.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ConstConfig
{
	public ConstType mKey;
	public int mValue;
	public int mValue1;
	public string mStrParam;
}

public class SerializeConstInfo : ScriptableObject
{
	public List<ConstConfig> mConsts = new List<ConstConfig>();
}
