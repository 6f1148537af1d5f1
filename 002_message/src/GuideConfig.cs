using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary> 引导总配置 </summary>
public class GuideConfig : ScriptableObject
{
    /// <summary> 引导组列表 </summary>
    public List<GuideGroupConfigItem> groupList = new List<GuideGroupConfigItem>();


}

/// <summary>
/// One spoken line; leftOrRight picks which side the speaker is drawn on.
/// </summary>
[System.Serializable]
public class GuideDialogue
{
    /// <summary> 对话内容 </summary>
    public string dialogueStr;

    public string npcNameStr;

    /// <summary> 左或者右npc </summary>
    public GuideMaskDialogueType leftOrRight;

    /// <summary> npc头像地址 </summary>
    public GuideDialogueNpc npcHeadUrl;
}


[System.Serializable]
public class GuideDialogueConfigItem
{
    /// <summary> 对话内容 </summary>
    public List<GuideDialogue> dislogueStrs = new List<GuideDialogue>();


}

/// <summary> 引导组 </summary>
[System.Serializable]
public class GuideGroupConfigItem
{

    public GuideGroupConfigItem()
    {
        
    }
    /// <summary>
    /// 是否是战斗组
    /// 战斗组退出后开始执行否则进入组过场消失
    /// </summary>
    public bool isFightingGroup;

    /// <summary>
    /// 界面引导组的id
    /// </summary>
    public string groupIdStr;

    /// <summary> 步骤列表 </summary>
    public List<GuideStepConfigItem> stepList = new List<GuideStepConfigItem>();

    /// <summary> groupList 中值 </summary>
    public int transToStep = 1 ;

   
}



/// <summary> 引导步骤 </summary>
[System.Serializable]
public class GuideStepConfigItem
{

    /// <summary> 引导步骤类型 </summary>
    public GuideStepType stepType;

    /// <summary> 是否为关键步骤 </summary>
    public bool keyStep;

    /// <summary>
    /// When true the step is held until waitNotifyEventType is notified instead of being shown at
    /// once.
    /// </summary>
    public bool willEnterToWait;

    public GuideNotifyEventType waitNotifyEventType;


    /// <summary> 对话步，引导对话项 </summary>
    public GuideDialogueConfigItem dialogueItem = new GuideDialogueConfigItem();

    /// <summary> 点击步，引导点击遮罩项 </summary>
    public GuideMaskToClickConfigItem maskClickItem = new GuideMaskToClickConfigItem();

    /// <summary>
    /// A value other than none makes this a save point, like keyStep.
    /// </summary>
    public GameViewTag padView = GameViewTag.none;

    public bool tranScene;

}


[System.Serializable]
public class GuideMaskToClickConfigItem
{
    /// <summary> 默认显示图片 </summary>
    public string contentString;

    /// <summary> 遮罩位置 </summary>
    public Vector3 maskPos;

    /// <summary> 遮罩大小 </summary>
    public Vector3 maskScale = new Vector3(150, 150);

    /// <summary> 小人旋转角度 </summary>
    public float figuerRot;

    /// <summary> 小人位置 </summary>
    public Vector3 figuerPos;

    /// <summary> 对话框位置的类型 </summary>
    public GuideMaskDialogueType maskDialogueType;

    /// <summary> 相对位置 </summary>
    public GuideAnchorSide anchorSide = GuideAnchorSide.center;

    /// <summary> 相对位置边框差距 </summary>
    public Vector3 dialoguePos;

    /// <summary> 展示前等待时间 </summary>
    public float waitShowTime = 0.8f;

    /// <summary> 步骤处理函数 </summary>
    public GuideStepHandlerFuncType enterfunType;

    /// <summary> 步骤处理函数 </summary>
    public GuideStepHandlerFuncType exitfunType;

    /// <summary> 移动值 </summary>
    public float moveValue;

    public bool hideActivityIcons;

    public SkipPosSide skipPosSide;
}
