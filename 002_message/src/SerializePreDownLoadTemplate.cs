/*
 * Unity asset holding one pre-download entry, an open time value and description text, which
 * CreatePlayerConfig exposes as mPreDownInfo.
 */
using System;
using UnityEngine;


[System.Serializable]
public class PreDownLoadDescInfo
{
    public int mOpenTime;
    public string mDesc;
}


public class SerializePreDownLoadTemplate : ScriptableObject
{
    public PreDownLoadDescInfo mPreDownInfo = new PreDownLoadDescInfo();
}
