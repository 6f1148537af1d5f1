/*
 * ScriptableObject asset of new-feature guides. Each item pairs a level with an ordered step list,
 * and GameGuideUI reads them by index in list order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GuideNewFunConfig : ScriptableObject
{

    public List<GuideNewFunConfigItem> funConfigItems = new List<GuideNewFunConfigItem>(); 

}

[Serializable]
public class GuideNewFunConfigItem
{
    /// <summary>
    /// 界面引导组的id
    /// </summary>
    public string groupIdStr;


    /// <summary> 对应等级 </summary>
    public int level;

    /// <summary> 步骤列表 </summary> 
    public List<GuideStepConfigItem> stepList = new List<GuideStepConfigItem>();

  
}
