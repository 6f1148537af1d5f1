/*
 * Unity asset that stores the item template list that ItemConfig indexes.
 */
using UnityEngine;
using System.Collections.Generic;

public class SerializeItemTemplate : ScriptableObject
{
    public List< ItemTemplate > mItems = new List< ItemTemplate >();
}
