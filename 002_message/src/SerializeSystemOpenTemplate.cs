/*
 * Unity asset listing open flags per system type; ErrorCodeConfig treats unlisted types as open.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class SerializeSystemOpenTemplate : ScriptableObject
{
    public List<SystemOpenTemplate> mSystemOpen = new List<SystemOpenTemplate>();
}

[Serializable]
public class SystemOpenTemplate
{
    public SystemType mType;
    public bool mIsOpen;
}
