/*
 * Unity asset holding the list of draw mode templates.
 */
using System.Collections.Generic;
using UnityEngine;

public class SerializeRefreshGeneralTemplate : ScriptableObject
{
	public List<RefreshGeneralTemplate> mRefreshGenerals = new List<RefreshGeneralTemplate>();
}
