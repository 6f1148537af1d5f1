/*
 * Asset holding the pet template rows. PetConfig.Init keys them by mTemplateId with
 * Dictionary.Add, so a repeated id makes Init throw.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//同一个预制物类名  不能在多文件中定义。。可以在同一个文件定义..
public class SerializePetTemplate : ScriptableObject
{
    public List<PetTemplate> mPets = new List<PetTemplate>();
}

[System.Serializable]
public class PetTemplate
{
    public int mTemplateId;
    public string mName;
    public string mHead;
    public int mSellValue;
    public string mAvatar;
    public int mQua;
    public int mPassiveSkillId;
    public int mManualSkillId;
	public int mAdvancedPetId;
	public int mPreAdvancedPetId;
	public int mInitAdvancedLev;
}
