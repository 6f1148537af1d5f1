/*
 * Holds the general templates offered as a welfare's special reward.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpenServerSpecialReward  {

    public List<GeneralsTemplate> mGenerals{get;private set;}
	public OpenServerSpecialReward (List<GeneralsTemplate> generals) {
        mGenerals = generals;
	}
}
