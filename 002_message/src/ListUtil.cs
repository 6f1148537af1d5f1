/*
 * Static helpers for generic lists: one copies a list by cloning every element, the other two
 * check which items of one list occur in another by List.Contains.
 */
using System;
using System.Collections.Generic;

public class ListUtil
{
	
	/// <summary>
	/// Builds a new list of the same length holding each element's Clone() result, in order.
	/// </summary>
	public static List<T> CloneList<T>(List<T> cloneList)where T:ICloneable
	{
		int size = cloneList.Count;
		List<T> newlist = new List<T>();
		for(int i=0;i<size;i++)
		{
			newlist.Add((T)cloneList[i].Clone());
		}
		return newlist;
	}

	/// <summary>
	/// Returns true when each item of containList is found in mainList; duplicates need only one
	/// match, and an empty containList gives true.
	/// </summary>
	public static bool AllContains<T>(List<T> mainList,List<T> containList)
	{
		int size = containList.Count;
		for(int i=0;i<size;i++)
		{
			if(!mainList.Contains(containList[i]))
			{
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Counts the items of containList found in mainList, each duplicate counted again: mainList
	/// [1,2] and containList [2,2,3] give 2.
	/// </summary>
	public static int CountInList<T>(List<T> mainList,List<T> containList)
	{
		int num = 0;
		int size = containList.Count;
		for(int i=0;i<size;i++)
		{
			if(mainList.Contains(containList[i]))
			{
				num++;
			}
		}
		return num;
	}
	
}
