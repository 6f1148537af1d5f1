/*
 * Serializable data for one talent: id, name, description, required awake level and an effect list
 * that starts empty.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class AwakeTalentTemplate
{
    public int mTemplateId;
    public string mName;
    public string mDesc;
    public int mNeedAwakeLevel;
    public List<GeneralsEffect> mEffects = new List<GeneralsEffect>();
}
