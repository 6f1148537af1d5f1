/*
 * Serializable catch-monster duplicate templates stored in a Unity ScriptableObject asset and read
 * into CatchMonsterDuplicateConfig.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class CatchMonsterDuplicateTemplate
{
    public int mDuplicateId;
    public string mName;
    public int mShowItem;
    public string mDesc;
    public int mRewardGodSoul;
    public CatchMonsterDuplicateSceneType mSceneBuff;
    public string mFightScene;
    public List<int> mWeekOpenDay = new List<int>();
    public List<int> mLevels = new List<int>();
}

public class SerializeCatchMonsterDuplicateTemplate : ScriptableObject
{
    /// <summary>
    /// 抓妖副本模版
    /// </summary>
    public List<CatchMonsterDuplicateTemplate> mTemplates = new List<CatchMonsterDuplicateTemplate>();
}
