/*
 * ScriptableObject holding the name-part lists; CreatePlayerConfig joins one random prefix with
 * one random first part and one random second part taken from the chosen gender's lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class SerializeRandNameInfo : ScriptableObject
{
    public List<string> mPreNames = new List<string>();
    public List<string> mMaleFirstNames = new List<string>();
    public List<string> mMaleSecondNames = new List<string>();
    public List<string> mFemaleFirstNames = new List<string>();
    public List<string> mFemaleSecondNames = new List<string>();
}
