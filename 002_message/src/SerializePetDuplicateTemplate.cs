/*
 * Asset holding the pet duplicate template rows. PetDuplicateConfig reads a list named
 * mPetDuplicates from the config's pet_duplicate table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SerializePetDuplicateTemplate : ScriptableObject
{
    public List<PetDuplicateTemplate> mPetDuplicates = new List<PetDuplicateTemplate>();
}

[Serializable]
public class PetDuplicateTemplate
{
    public int mPetDuplicateId;
    public string mName;
    public string mPic;
    public string mDesc;
    public int mRewardExp;
    public int mNeedLevel;
    public string mFightScene;

    /// <summary>
    /// A PVE level id resolved through IPve.GetPveLevelTemplate, and rows whose level is not found
    /// are dropped.
    /// </summary>
    public int mPveLevel;
}
