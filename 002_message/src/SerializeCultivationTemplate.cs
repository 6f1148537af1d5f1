/*
 * Unity asset wrapper that stores the cultivation template list as a ScriptableObject.
 */
using System.Collections.Generic;
using UnityEngine;

public class SerializeCultivationTemplate : ScriptableObject
{
    public List<CultivationTemplate> mTemplates = new List<CultivationTemplate>();
}
