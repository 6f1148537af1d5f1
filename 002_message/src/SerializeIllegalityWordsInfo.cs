/*
 * Unity asset that stores the illegal keyword list loaded into the game config.
 */
using UnityEngine;
using System.Collections.Generic;

public class SerializeIllegalityWordsInfo : ScriptableObject
{
    public List<string> mKeyWord = new List<string>( );
}
