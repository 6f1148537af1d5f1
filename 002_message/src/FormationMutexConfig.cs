/*
 * Holds the lists of general ids that must not be used together in a formation, copied from the
 * loaded game config data.
 */
using UnityEngine;
using System;

using System.Collections.Generic;

public class FormationMutexConfig
{
    public List<FormationMutexTemplate> formationMutexTemplateList = new List<FormationMutexTemplate>();
    
    public FormationMutexConfig() { }

    public void Init(GameConfigData config)
    {
        // Assigns the config's list object itself, so later changes through either reference are
        // seen by both.
        formationMutexTemplateList = config.formationMutex.formationMutexTemplateList;
    }
}
[System.Serializable]
public class FormationMutexTemplate
{
    public List<int> mutexGeneralIdList = new List<int>();
    public FormationMutexTemplate()
    {
    }
}

public class SerializeFormationMutex : ScriptableObject
{
    public List<FormationMutexTemplate> formationMutexTemplateList = new List<FormationMutexTemplate>();
}
