/*
 * Builds one header per star tier, in the order given by starList, then asks the table to lay them
 * out.
 */
using System.Collections.Generic;
using UnityEngine;


public class CardMapTitleItemContainer : MonoBehaviour
{
    public UIPrefabPool titlePrefabPool;
    public UITable table;

    private List<CardMapTitleItem> titlesList = new List<CardMapTitleItem>();

    /// <summary>
    ///  titles 以星级为键，值为该星级的项目总计
    /// </summary>
    public void SetData(Dictionary<int, int> titles, List<int> starList)
    {
        int count = starList.Count;
        titlePrefabPool.SetSpawnCount(count, ref titlesList);
        for (int i = 0; i < count; i++)
        {
            // Every star in starList must be a key in titles, or the dictionary lookup throws.
            titlesList[i].SetData(starList[i], titles[starList[i]]);
        }
        table.repositionNow = true;
    }

    

    
}
