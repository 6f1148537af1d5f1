/*
 * Runs the tutorial overlay in two modes: a sequential main guide made of groups of steps from a
 * GuideConfig asset, and level-gated new-feature guides from a GuideNewFunConfig asset.
 * SetGameGuideData or SetNewFunData loads the asset, picks the mode and position, then EnterStep
 * either shows the current step or, if the step is flagged to wait, reports that through
 * onGetWillEnterToWaitHandler and stops. Dialogue steps advance one line per press and mask steps
 * advance on the mask item's click, both through CheckKeyStep, DoNextStep and NoticeStepComplete.
 * A key step sets waitToSave, which blocks advancing until ContinueDoNextStep is called. Progress
 * leaves the class only through the step-complete delegates, which the step-index setters also
 * fire.
 */
using UnityEngine;
using System; 
using System.Collections.Generic;

/// <summary>
/// The caller must assign the public items and delegates before calling SetGameGuideData or
/// SetNewFunData, because both setup methods copy some of them into maskItem.
/// </summary>
public class GameGuideUI : UIBasePane
{
    /// <summary>
    /// 引导跳过到第几次战斗
    /// </summary>
    private const int GUIDE_SKIP_COUNT = 6;
    /// <summary>
    /// 跳过到第几次战斗
    /// </summary>
    private const int NEWFUN_GUIDE_SKIP_COUNT = 3;

    #region 变量

    /// <summary>
    ///  config枚举
    /// </summary>
    private GuideStepType mState;

    /// <summary> 教程总数值 </summary>

    private GuideConfig guideConfig;

    /// <summary> 新功能教程总数值 </summary>
    private GuideNewFunConfig guideNewFunConfig;

    /// <summary> 对话item </summary>
    public GameGuideDialogueItem dialogueItem;

    /// <summary>  点击item </summary>
    public GameGuideMaskToClickItem maskItem;

    public Transform effectStartMovePoint;


    /// <summary> 功能跳转事件 </summary>
    public GameGuideMaskToClickItem.OnFunctionHandler onFunctionHandler;

    /// <summary> 完成一步的事件 </summary>
    public OnOneStepCompleteHandler onOneStepCompleteHandler;

    /// <summary> 完成一个新功能步骤事件 </summary>
    public OnOnNewFunStepCompleteHandler onOneNewFunStepCompleteHandler;

    /// <summary> 要进入等待事件 </summary>
    public OnGetWillEnterToWaitHandler onGetWillEnterToWaitHandler;

    public GameGuideMaskToClickItem.OnDoWaitHandler onDoWaitWaitHandler;

    /// <summary>
    /// The two setup methods copy this into maskItem. They do not use it here.
    /// </summary>
    public GameGuideMaskToClickItem.OnSkipGuideHandler onSkipGuideHandler;

    /// <summary>
    /// SetNewFunData returns false when this is null. GetNewFunNextOpenLevel calls it with no null
    /// check.
    /// </summary>
    public OnGetUserLevelHandler onGetUserLevelHander;

    /// <summary>
    /// SetNewFunData starts a new-feature guide only when this is assigned and returns true for the
    /// item's level.
    /// </summary>
    public OnCheckThisLevelFunHasOpen onCheckThisLevelFunHasOpen;

    /// <summary> 显示全部Mask </summary>
    public bool showMaskAll;

    /// <summary> 完成新功能的一个group </summary>
    private bool mCompleteNewFunOneGroup;

    /// <summary>
    /// Every switch uses this to choose the config asset, the index pair and the delegate.
    /// SetGameGuideData sets it to gameGuide and SetNewFunData sets it to gameNewFun.
    /// </summary>
    private GuideType mGuideType;


    /// <summary>
    /// CheckKeyStep sets this. While it is true, DoNextStep does nothing unless isLocalNewGuide is
    /// set, and only ContinueDoNextStep clears it. NoticeStepComplete also reads it to decide
    /// whether to report a step.
    /// </summary>
    private bool waitToSave;

    /// <summary>
    /// 教程的url
    /// </summary>
    private string guideConifgUrl = string.Format("Config/{0}GuideConfigAsset", GameConfigData.i18nDataPath);

    /// <summary>
    /// Built with the same i18n path prefix as the main guide URL. SetNewFunData loads it on first
    /// use.
    /// </summary>
    private string guideNewFunConifgUrl = string.Format("Config/{0}GuideNewFunConfigAsset", GameConfigData.i18nDataPath);

    /// <summary>
    /// The player name and gender are passed to dialogueItem.SetData for each line.
    /// </summary>
    private string mUserName;

    private bool mIsPlayerMale;

    /// <summary>
    /// Passed to maskItem.SetData in both modes.
    /// </summary>
    private bool mIsFansSer;

    /// <summary>
    /// Backing field for curStepIndex. Writing it directly, as SetGameGuideData does, skips the
    /// step-complete delegate.
    /// </summary>
    private int mCurStepIndex;

    /// <summary>
    /// Index into guideConfig.groupList. DoCheckNextGroup sets it to INVALID_INT after the last
    /// group, which marks the main guide as finished.
    /// </summary>
    private int curGroupIndex;

    /// <summary>
    /// Index of the shown line within the current dialogue step. It goes back to 0 after the last
    /// line, so the next dialogue step starts at its first line.
    /// </summary>
    private int curDialoguesIndex;

    /// <summary>
    /// Index into funConfigItems. It becomes INVALID_INT when the list runs out or the stored index
    /// is out of range.
    /// </summary>
    private int curNewFunIndex;

    private int mCurNewFunStepIndex;

    #endregion

    #region 状态

     /// <summary>
     /// Writing the state also rebinds the input handler, so each step's clicks reach the right
     /// method.
     /// </summary>
     private GuideStepType state
     {
         set
         {
             this.mState = value;
             SetState();
         }
     }
     /// <summary>
     /// Only dialogue and maskToClick rebind. Any other value leaves the earlier handler in place.
     /// </summary>
     private void SetState()
     { 
         switch (this.mState)
         {
             case GuideStepType.dialogue:
                 // Assigning onPress replaces any earlier press handler, so repeated dialogue
                 // steps do not stack callbacks.
                 UIEventListener.Get(dialogueItem.box.gameObject).onPress = DialogueClickHandler;
                 break;
             case GuideStepType.maskToClick:
                 maskItem.onClickMaskItemHandler = MaskClickHandler;
                 break;

         }
     }
    #endregion

    #region 点击事件

    void DialogueClickHandler(GameObject go, bool isPress)
     {
         // Presses during the dialogue animation are dropped, and so are release events, so one
         // tap advances exactly one line.
         if (dialogueItem.isInAni)
         {
             return;
         }

         if (!isPress)
         {
             return;
         }

         LogWrapper.LogInfo("点击对话触发");
         GuideStepConfigItem scItem = GetGuideStepConfigItem();
         switch (mGuideType)
         {
             case GuideType.gameGuide: 
                 if (curGroupIndex != GlobeVar.INVALID_INT)
                 {
                     DoNexDialogueStep(scItem.dialogueItem.dislogueStrs);
                 }
                 break;
             case GuideType.gameNewFun:
                 if (curNewFunIndex != GlobeVar.INVALID_INT)
                 {
                     DoNexDialogueStep(scItem.dialogueItem.dislogueStrs);
                 }
                 break;
         }
    }

    /// <summary>
    /// Order matters here. CheckKeyStep must read the step before DoNextStep moves the indices.
    /// NoticeStepComplete then reports, and the mask item is notified last.
    /// </summary>
    void MaskClickHandler()
    {
        switch (mGuideType)
        {
            case GuideType.gameGuide: 
                if (curGroupIndex != GlobeVar.INVALID_INT)
                {
                    LogWrapper.LogInfo("click mask" + this.curStepIndex);
                    if (!CheckKeyStep())
                    {
                        DoNextStep();
                    }
                    NoticeStepComplete();
                    maskItem.SendNotifyToUI();
                }
                break;
            case GuideType.gameNewFun:
                if (curNewFunIndex != GlobeVar.INVALID_INT)
                {
                    LogWrapper.LogInfo("click mask" + this.curNewFunIndex);
                    if (!CheckKeyStep())
                    {
                        DoNextStep();
                    }
                    NoticeStepComplete(); 
                    maskItem.SendNotifyToUI();
                }
                break;
        }

    }

    #endregion

    #region 当前步

    /// <summary>
    /// The setter calls onOneStepCompleteHandler with the new index before storing it. When the
    /// group is INVALID_INT, it sends true, false, a tag cast from INVALID_INT and false. Otherwise
    /// it reads the fight flag, padView and tranScene from stepList[value], so value must be a
    /// valid step index in that group.
    /// </summary>
    private int curStepIndex
    {
        get
        { return this.mCurStepIndex; }
        set
        {
            if (this.onOneStepCompleteHandler != null)
            {
                this.onOneStepCompleteHandler(
                    this.curGroupIndex,
                    value,
                    curGroupIndex != GlobeVar.INVALID_INT ? false : true,
                    curGroupIndex != GlobeVar.INVALID_INT ? this.guideConfig.groupList[curGroupIndex].isFightingGroup : false,
                    (GameViewTag)(curGroupIndex != GlobeVar.INVALID_INT ? (int)this.guideConfig.groupList[curGroupIndex].stepList[value].padView : GlobeVar.INVALID_INT),
                    curGroupIndex != GlobeVar.INVALID_INT ? this.guideConfig.groupList[curGroupIndex].stepList[value].tranScene : false
                    );
            }
            this.mCurStepIndex = value;
        }
    }

    /// <summary>
    /// Loads the main guide config lazily, stores player data, hides both items, and then positions
    /// the guide or reports it as already finished.
    /// </summary>
    public void SetGameGuideData(int startGroup, int startStepIndex, string userName, bool isMale, bool isFansSer, bool forceShow = false)
    {
        if (null == guideConfig)
        {
            guideConfig = ResourceManager.LoadResource(guideConifgUrl) as GuideConfig;
        }

        LogWrapper.LogInfo(startGroup + "初始步骤" + guideConfig.groupList.Count);
        mUserName = userName;
        mIsPlayerMale = isMale;
        mIsFansSer = isFansSer;
        //初始化值
        NGUITools.SetActive(dialogueItem.gameObject, false);
        NGUITools.SetActive(maskItem.gameObject, false);

        // A saved group at or past the end means the guide is done. For example, with 5 groups and
        // startGroup 5, nothing is shown.
        if (startGroup >= guideConfig.groupList.Count)
        {
 
            LogWrapper.LogInfo(startGroup + "最后一步，存储值错误" + guideConfig.groupList.Count);

            //防止程序没保存，服务器保存了的情况
            if (this.onOneStepCompleteHandler != null && GameLocalSetting.isLocalNewGuide == false)
            {
                // Group -2 with key-step true tells the receiver the whole guide is complete. This
                // is skipped in local guide mode.
                this.onOneStepCompleteHandler(
                    -2,
                    this.mCurStepIndex,
                    true,
                    false,
                    GameViewTag.none,
                    true);
            }
  
            return;
        }

        mGuideType = GuideType.gameGuide;
        this.curGroupIndex = startGroup;
        // Written through the backing field, so no step-complete delegate fires while restoring.
        this.mCurStepIndex = startStepIndex;
        this.maskItem.showMaskAll = showMaskAll;
        this.maskItem.onFunctionHandler = onFunctionHandler;
        this.maskItem.onSkipGuideHandler = onSkipGuideHandler;
        // forceShow skips the wait check and shows the step even when the config says to wait for
        // an event.
        if (!forceShow)
        {
            if (!DoCheckIsEnterToWait())
            {
                EnterStep();
            }
        }
        else
        {
            EnterStep();
        }

        LogWrapper.LogInfo("forceShow guide" + forceShow);
    }

    #endregion

    #region 新功能用法

    /// <summary> 当前新功能步 </summary>
    private int curNewFunStepIndex
    {
        get
        { return mCurNewFunStepIndex; }
        // Fires onOneNewFunStepCompleteHandler before storing. The key-step and last arguments are
        // true only when curNewFunIndex is INVALID_INT. Otherwise padView and tranScene come from
        // stepList[value], which must be in range.
        set
        {
            if (this.onOneNewFunStepCompleteHandler != null)
            {
                this.onOneNewFunStepCompleteHandler(
                    this.curNewFunIndex,
                    value,
                    GetNewFunNextOpenLevel(),
                    curNewFunIndex != GlobeVar.INVALID_INT ? false : true,
                    (GameViewTag)(curNewFunIndex != GlobeVar.INVALID_INT ? (int)this.guideNewFunConfig.funConfigItems[curNewFunIndex].stepList[value].padView : GlobeVar.INVALID_INT),
                    curNewFunIndex != GlobeVar.INVALID_INT ? this.guideNewFunConfig.funConfigItems[curNewFunIndex].stepList[value].tranScene : false,
                    false,
                    false,
                    false,
                    curNewFunIndex == GlobeVar.INVALID_INT
                    );
            }
            this.mCurNewFunStepIndex = value;
        }
    }
    #endregion

    #region 能否跳转到等待状态
    /// <summary> 检查是否是关键步骤 </summary>
    /// <returns></returns>
    private bool CheckKeyStep()
    {
        GuideStepConfigItem scItem = GetGuideStepConfigItem();
        LogWrapper.LogInfo("sc padView" + scItem.padView);
        // A step needs saving if it is marked key or names a view other than none. For example,
        // keyStep false with padView none gives false, and advancing continues.
        waitToSave = (scItem.keyStep || scItem.padView != GameViewTag.none);
        LogWrapper.LogInfo(waitToSave + " check key step");
        return waitToSave;

    }

    /// <summary> 通知步骤完结 </summary>
    private void NoticeStepComplete()
    {
        switch (mGuideType)
        {
            case GuideType.gameGuide: 

                // For a valid group it reports only when CheckKeyStep flagged the step.
                // checkNextStep is true, and isLastGroup is true when this is the final group.
                if (curGroupIndex != GlobeVar.INVALID_INT)
                {
                    GuideStepConfigItem scItem = GetGuideStepConfigItem();

                    //防止程序没保存，服务器保存了的情况
                    if (waitToSave && onOneStepCompleteHandler != null && GameLocalSetting.isLocalNewGuide == false)
                    {
                            onOneStepCompleteHandler(
                                curGroupIndex,
                                this.mCurStepIndex,
                                scItem.keyStep,
                                curGroupIndex != GlobeVar.INVALID_INT ? this.guideConfig.groupList[curGroupIndex].isFightingGroup : false,
                                scItem.padView,
                                scItem.tranScene,
                                true,
                                curGroupIndex +1 == guideConfig.groupList.Count
                                );
                    }
                }
                else if (onOneStepCompleteHandler != null && GameLocalSetting.isLocalNewGuide == false)
                {
                    onOneStepCompleteHandler(
                        curGroupIndex,
                        this.mCurStepIndex,
                        true,
                        false,
                        GameViewTag.none,
                        false,
                        true,
                        false);
                }

                break;
            case GuideType.gameNewFun:
                if (curNewFunIndex != GlobeVar.INVALID_INT)
                {
                    GuideStepConfigItem scItem = GetGuideStepConfigItem();
                    LogWrapper.LogInfo(waitToSave + "pre save" + this.curNewFunStepIndex + "mCompleteNewFunOneGroup" + mCompleteNewFunOneGroup);

                    // For example, with 4 steps and the step index at 3, 3 + 1 == 4, so this is
                    // the last step.
                    bool isLastStep = curNewFunStepIndex + 1 == guideNewFunConfig.funConfigItems[curNewFunIndex].stepList.Count;

                    // When a group has just finished, this reports completeOneGroup true and
                    // returns, so the waitToSave report below is not sent as well.
                    if (mCompleteNewFunOneGroup && this.onOneNewFunStepCompleteHandler != null)
                    {
                        this.onOneNewFunStepCompleteHandler(
                            curNewFunIndex,
                            curNewFunStepIndex,
                            GetNewFunNextOpenLevel(),
                            scItem.keyStep,
                            scItem.padView,
                            scItem.tranScene,
                            true,
                            curNewFunIndex + 1 == guideNewFunConfig.funConfigItems.Count,
                            mCompleteNewFunOneGroup,
                            isLastStep
                            );
                        return;
                    }
                    LogWrapper.LogInfo(waitToSave + "" + this.curNewFunStepIndex + "waite to Save哈哈" + this.curNewFunIndex + "..");
                    if (waitToSave && this.onOneNewFunStepCompleteHandler != null)
                    {
                        this.onOneNewFunStepCompleteHandler(
                            curNewFunIndex,
                            this.curNewFunStepIndex,
                            GetNewFunNextOpenLevel(),
                            scItem.keyStep,
                            scItem.padView,
                            scItem.tranScene,
                            true,
                            curNewFunIndex + 1 == guideNewFunConfig.funConfigItems.Count,
                            false,
                            isLastStep
                            );


                    }
                }
                else
                {
                    if (onOneNewFunStepCompleteHandler != null && GameLocalSetting.isLocalNewGuide == false)
                    {
                        onOneNewFunStepCompleteHandler(
                        curNewFunIndex,
                        this.curNewFunStepIndex,
                        GetNewFunNextOpenLevel(),
                        true,
                        GameViewTag.none,
                        false,
                        true,
                        false,
                        false,
                        true
                        );
                    }
                }
                break;
        }
    }




    /// <summary>
    /// Jumps to the last step of the current new-feature group through the backing field, so no
    /// setter delegate fires. It then reports the group as finished. scItem is read before the
    /// jump, so tranScene comes from the step that was showing. curNewFunIndex must be valid and
    /// the handler assigned.
    /// </summary>
    public void NoticeSkipNewFunStepComplete()
    {
        GuideStepConfigItem scItem = GetGuideStepConfigItem();
        mCurNewFunStepIndex = guideNewFunConfig.funConfigItems[curNewFunIndex].stepList.Count - 1;
        // After the jump, this is true whenever the step list is not empty.
        bool isLastStep = curNewFunStepIndex + 1 == guideNewFunConfig.funConfigItems[curNewFunIndex].stepList.Count;
        onOneNewFunStepCompleteHandler(
            curNewFunIndex,
            curNewFunStepIndex,
            GetNewFunNextOpenLevel(),
            true,
            GameViewTag.none,
            scItem.tranScene,
            true,
            curNewFunIndex + 1 == guideNewFunConfig.funConfigItems.Count,
            mCompleteNewFunOneGroup,
            isLastStep
            );
    }

    /// <summary>
    /// Returns the level the player must reach for the next new-feature guide. With levels [5, 10,
    /// 15] and index 0, a user at level 3 gets 5 and a user at level 7 gets 10. At index 2, a user
    /// at level 20 gets INVALID_INT.
    /// </summary>
    int GetNewFunNextOpenLevel()
    {
        if (curNewFunIndex != GlobeVar.INVALID_INT)
        {
            int level = guideNewFunConfig.funConfigItems[curNewFunIndex].level;
                if (level > onGetUserLevelHander())
                {
                    return level;
                }
                
                if ((curNewFunIndex + 1) < guideNewFunConfig.funConfigItems.Count)
                {
                    
                    return guideNewFunConfig.funConfigItems[curNewFunIndex + 1].level;
                }
                else
                {
                    return GlobeVar.INVALID_INT;
                }
        }
        return GlobeVar.INVALID_INT;
    }

    /// <summary>
    /// Returns true only when a new-feature guide was started or is waiting. It returns false on a
    /// failed load, a missing level delegate, an out-of-range stored index, a level not yet
    /// reached, or a function not open.
    /// </summary>
    public bool SetNewFunData(int lastNewFunGuideIndex, int startStepIndex, string userName, bool isMale, bool isFansSer, bool forceShow = false)
    {
        this.mGuideType = GuideType.gameNewFun;
        mUserName =userName;
        this.mIsPlayerMale = isMale;
        this.mIsFansSer = isFansSer;
        if (null == this.guideNewFunConfig)
        {
            this.guideNewFunConfig = ResourceManager.LoadResource(guideNewFunConifgUrl) as GuideNewFunConfig;
        }
        if (null == this.guideNewFunConfig)
        {
            LogWrapper.LogCritical("Config Load Error");
            return false;
        }

        NGUITools.SetActive(dialogueItem.gameObject, false);
        NGUITools.SetActive(maskItem.gameObject, false);

        LogWrapper.LogCritical("gamefun" + lastNewFunGuideIndex);
        // Set before the range check. On an out-of-range index it is then reset to INVALID_INT.
        this.curNewFunIndex = lastNewFunGuideIndex;

        //数据长度
        int guideNewFunConfigLen = this.guideNewFunConfig.funConfigItems.Count;
        int curLevel = GlobeVar.INVALID_INT;
        if (onGetUserLevelHander != null)
        {
            curLevel = onGetUserLevelHander();
        }
        else
        {
            LogWrapper.LogCritical("user Handler is null");
            return false;
        }

        if (lastNewFunGuideIndex >= guideNewFunConfigLen)
        {
            LogWrapper.LogCritical("服务器数据错误，存储值长度错误");
            curNewFunIndex = GlobeVar.INVALID_INT;
            return false;
        }
        else
        {
            curNewFunIndex = lastNewFunGuideIndex;
            // Moves forward to the last item whose level the user has reached. With levels [5, 10,
            // 15, 20], start 1 and user level 16, the index becomes 2. If no item qualifies, it
            // stays at the stored index.
            for (int i = curNewFunIndex; i < guideNewFunConfigLen; i++)
            {
                if (this.guideNewFunConfig.funConfigItems[i].level <= curLevel)
                {
                    curNewFunIndex = i;
                }
            }

            LogWrapper.LogCritical(curLevel + "curNewFunIndex" + curNewFunIndex);
        }
      
        
        LogWrapper.LogCritical(curNewFunIndex + "长度" + this.guideNewFunConfig.funConfigItems.Count);
      
        LogWrapper.LogCritical(curNewFunIndex + "当前应该可能进入等级" + this.guideNewFunConfig.funConfigItems[curNewFunIndex].level);
        GuideNewFunConfigItem item = this.guideNewFunConfig.funConfigItems[curNewFunIndex];
        //后台数据可能存多的指引，这边数据阻挡,从这个位置继续走新功能.
        this.curNewFunStepIndex = 0;
        
        if (item != null)
        {
            if (item.level <= curLevel)
            { 
                if (onCheckThisLevelFunHasOpen != null&&onCheckThisLevelFunHasOpen(item.level))
                {
                    this.maskItem.showMaskAll = showMaskAll;
                    this.maskItem.onFunctionHandler = onFunctionHandler;
                    this.maskItem.onSkipGuideHandler = onSkipGuideHandler;
                    // A fresh group starts with the group-finished flag cleared, so
                    // NoticeStepComplete's early-return branch does not trigger.
                    mCompleteNewFunOneGroup = false;
                    if (!forceShow)
                    {
                        if (!DoCheckIsEnterToWait())
                        {
                            EnterStep();
                        }
                    }
                    else
                    {
                        EnterStep();
                    }

                    return true; 
                }
                else
                { 
                    return false;
                }
             
            }else{
                             return false;
            }
        }
        else
        {
            return false;
        }
    }

 

    #endregion

    #region 操作item
    /// <summary>
    /// Switches to dialogue input, shows the dialogue item, hides the mask, and shows the line at
    /// curDialoguesIndex.
    /// </summary>
    private void HandlerGuideDialogue(GuideDialogueConfigItem configItem)
    {
        this.state = GuideStepType.dialogue;
        NGUITools.SetActive(dialogueItem.gameObject, true);
        NGUITools.SetActive(maskItem.gameObject, false);

        SetDialogueItemData(configItem.dislogueStrs);
    }

    //如果有对话先关闭对话,再更新maskItem
    private void HandlerGuideMaskToClick(GuideMaskToClickConfigItem configItem)
    {
        if (NGUITools.GetActive(dialogueItem.gameObject))
        {
            // The mask is switched in only in the close callback, after the dialogue item has
            // finished closing.
            dialogueItem.CloseThisItem(() => { ChangeToMaskClick(configItem); });
        }else{
            ChangeToMaskClick(configItem);
        }
    }

    /// <summary>
    /// The skip-count argument is 6 for the main guide and 3 for new features, and the fifth
    /// argument is true only in new-feature mode.
    /// </summary>
    private void ChangeToMaskClick(GuideMaskToClickConfigItem configItem)
    {
        this.state = GuideStepType.maskToClick;
        NGUITools.SetActive(maskItem.gameObject, true);
        NGUITools.SetActive(dialogueItem.gameObject, false);
        switch (mGuideType)
        {
            case GuideType.gameGuide:
                maskItem.SetData(configItem, curGroupIndex, curStepIndex,GUIDE_SKIP_COUNT,false, mIsFansSer, true);
                break;
            case GuideType.gameNewFun:
                maskItem.SetData(configItem, curGroupIndex, curStepIndex, NEWFUN_GUIDE_SKIP_COUNT,true, mIsFansSer, true);
                break;
        }
 

    }


    #endregion


    /// <summary>
    /// 进入步骤
    /// </summary>
    private void EnterStep()
    {
        // Step types other than dialogue and maskToClick show nothing.
        GuideStepConfigItem scItem = GetGuideStepConfigItem();

        switch (scItem.stepType)
        {
            case GuideStepType.dialogue:
                this.HandlerGuideDialogue(scItem.dialogueItem);
                break;
            case GuideStepType.maskToClick:
                this.HandlerGuideMaskToClick(scItem.maskClickItem);
                break;

        }
    }


    /// <summary>
    /// Public resume point after a key step has been handled outside. It clears waitToSave so
    /// DoNextStep is allowed to advance.
    /// </summary>
    public void ContinueDoNextStep()
    {
        waitToSave = false;
        DoNextStep();
    }



    #region 下一步

    /// <summary>
    /// 下一步，可能是下个group
    /// </summary>
    private void DoNextStep()
    {
        if (!waitToSave||GameLocalSetting.isLocalNewGuide ==true)
        {
            switch (mGuideType)
            {
                case GuideType.gameGuide:

                    LogWrapper.LogInfo(this.curGroupIndex + " curGroupIndex " + this.mCurStepIndex);

                    GuideGroupConfigItem curItem = this.guideConfig.groupList[curGroupIndex];
                    // At the last step, or on an empty group, the guide moves to the next group.
                    if (curItem.stepList.Count == 0 || curItem.stepList.Count == this.curStepIndex + 1)
                    {
                        //完成一个引导组
                        LogWrapper.LogInfo("经过一个引导组");
                        DoCheckNextGroup();

                        //每个组内的步骤都是当前组的序号
                        if (curGroupIndex == -1)
                        {
                            this.curStepIndex = GlobeVar.INVALID_INT;
                        }
                        else
                        {
                            // The new group starts at transToStep - 1. The default of 1 gives step
                            // 0, and 3 gives step 2. It goes through the setter, so the handler
                            // fires.
                            this.curStepIndex = this.guideConfig.groupList[curGroupIndex].transToStep - 1;
                        }
                        LogWrapper.LogInfo("下一步组" + this.curStepIndex);
                    }
                    else
                    {
                        this.curStepIndex += 1;
                    }

                    // No step is shown once the last group has finished.
                    if (curGroupIndex != GlobeVar.INVALID_INT)
                    {
                        if (!DoCheckIsEnterToWait())
                        {
                            EnterStep();
                        }
                    }
                    break;
                case GuideType.gameNewFun:
                      LogWrapper.LogInfo(this.curNewFunIndex + " curNewFunIndex " + this.mCurNewFunStepIndex);

                    GuideNewFunConfigItem curNewFunconfigItme = this.guideNewFunConfig.funConfigItems[curNewFunIndex];
                    // The new-feature group index is not advanced here. DoCheckNextGroup only
                    // flags the finished group and reports it.
                    if (curNewFunconfigItme.stepList.Count == 0 || curNewFunconfigItme.stepList.Count == this.mCurNewFunStepIndex + 1)
                    {
                        //完成一个引导组
                        LogWrapper.LogInfo("经过一个引导组");
                        DoCheckNextGroup();

                    }
                    else
                    {
                        // Uses the setter, so the handler reports the new step before it is shown.
                        this.curNewFunStepIndex += 1;
                        if (curNewFunIndex != GlobeVar.INVALID_INT)
                        {
                            if (!DoCheckIsEnterToWait())
                            {
                                EnterStep();
                            }
                         }
                    }
               
                    break;
            }
        }
        else
        {
            LogWrapper.LogInfo("等待保存");
        }
         

    }



    private void DoCheckNextGroup()
    {
        switch (mGuideType)
        {
            case GuideType.gameGuide:
                // After the last group, the index becomes INVALID_INT and the finish is reported
                // at once.
                if (this.guideConfig.groupList.Count == 0 || curGroupIndex + 1 == guideConfig.groupList.Count)
                {
                    //完成所有引导组（最后一个引导步骤存储值为true）

                    LogWrapper.LogInfo("全部引导组走完");
                    curGroupIndex = GlobeVar.INVALID_INT;
                    this.NoticeStepComplete();
                }
                else
                {
                    curGroupIndex ++;
                    LogWrapper.LogCritical("下一个引导组 " + curGroupIndex);
                }
                break;
            case GuideType.gameNewFun:
                if (this.guideNewFunConfig.funConfigItems.Count == 0 || curNewFunIndex + 1 == guideNewFunConfig.funConfigItems.Count)
                {
                    //完成所有引导组（最后一个引导步骤存储值为true）

                    LogWrapper.LogInfo("全部引导组走完");
                    // The group index is cleared before the step setter runs, so the setter skips
                    // the stepList lookup that INVALID_INT would break.
                    curNewFunIndex = GlobeVar.INVALID_INT;
                    curNewFunStepIndex = GlobeVar.INVALID_INT;
                }
                else
                {
                    // This flag makes NoticeStepComplete send completeOneGroup true.
                    this.mCompleteNewFunOneGroup = true;
                    LogWrapper.LogCritical("下一个引导组 " + curNewFunIndex);
                }
                this.NoticeStepComplete();
                break;
        }

    }

    void  DoNexDialogueStep(List<GuideDialogue> diaLogues)
    {

        // For example, with 3 lines, presses move the index 0 to 1 to 2. The next press at 2
        // finishes the step, because 2 + 1 == 3.
        if (diaLogues.Count == 0 || curDialoguesIndex + 1 == diaLogues.Count)
        {
            LogWrapper.LogInfo("一个步骤的所有对话对完进入下一个步骤");
            // Reset before advancing, so the next dialogue step begins at its first line.
            curDialoguesIndex = 0;
            if(!CheckKeyStep())
            {
                DoNextStep();
            }
            this.NoticeStepComplete();
        }
        else
        {
            curDialoguesIndex++;
            this.SetDialogueItemData( diaLogues);
        }

        LogWrapper.LogInfo(" curGroupIndex" + curGroupIndex + " curStepIndex " + mCurStepIndex + "curDialoguesIndex " + curDialoguesIndex);
        
       

    }



    #endregion

    #region 辅助函数


    /// <summary>
    /// Returns the step's willEnterToWait flag. The wait handler is told in both cases, with the
    /// step's notify event type.
    /// </summary>
    bool DoCheckIsEnterToWait()
    {
        bool isWillEnterToWait = false;
        GuideNotifyEventType notifyEventType;
        GuideStepConfigItem item = GetGuideStepConfigItem();
        isWillEnterToWait = item.willEnterToWait;
        notifyEventType = item.waitNotifyEventType;
        
        if (this.onGetWillEnterToWaitHandler != null)
        {
            this.onGetWillEnterToWaitHandler(isWillEnterToWait, item.waitNotifyEventType);
        }
        return isWillEnterToWait;
    }

    /// <summary>
    /// 获得GuideGroupConfigItem
    /// </summary>
    /// <returns></returns>
    GuideStepConfigItem GetGuideStepConfigItem()
    {
        GuideStepConfigItem scItem = null;
        // Returns null for any other mode. The indices must be in range, or the List indexer
        // throws ArgumentOutOfRangeException.
        switch (mGuideType)
        {
            case GuideType.gameGuide:
                scItem = this.guideConfig.groupList[curGroupIndex].stepList[curStepIndex];
                LogWrapper.LogInfo(onGetWillEnterToWaitHandler+"onGetWillEnterToWaitHandler"+scItem.willEnterToWait + scItem.waitNotifyEventType);
                break;
            case GuideType.gameNewFun:
                scItem = this.guideNewFunConfig.funConfigItems[curNewFunIndex].stepList[curNewFunStepIndex];
                LogWrapper.LogInfo(onGetWillEnterToWaitHandler + "onGetWillEnterToWaitHandler" + scItem.willEnterToWait + scItem.waitNotifyEventType);
                break;
        }
        return scItem;


    }
    void SetDialogueItemData(List<GuideDialogue> diaLogues)
    {
        if (diaLogues.Count != 0)
        {
            // The last argument is true when the line is set to the right side.
            dialogueItem.SetData(diaLogues[this.curDialoguesIndex], mUserName, mIsPlayerMale, diaLogues[this.curDialoguesIndex].leftOrRight == GuideMaskDialogueType.right);
        }
        else
        {
            LogWrapper.LogWarning("对话步骤缺少数据（一句话对话都没）");
        }
    }
    #endregion




    #region 传递出事件
    /// <summary>
    /// 完成一步时传出的方法index
    /// </summary>
    /// groupIndex 引导组
    /// stepIndex 当前步骤
   /// <param name="padViewTag">关闭UI</param>
    /// <param name="viewTranScene">view转换场景</param>
    /// <param name="checkNextStep">直接跳到下一步</param>
    /// <param name="isLastGroup">跳转完成</param>

    public delegate void OnOneStepCompleteHandler(int groupIndex, int stepIndex, bool isKeyStep, bool isFightGroup,
        GameViewTag padViewTag = GameViewTag.none, bool viewTranScene = false,
        bool checkNextStep = false,
        bool isLastGroup = false);

    /// <summary>
    /// completeOneGroup marks a finished group. changeFlag carries isLastStep, or true when the
    /// group index is INVALID_INT.
    /// </summary>
    public delegate void OnOnNewFunStepCompleteHandler(int newFunGroupIndex, int newFunStepIndex,
        int nextOpenLevel, bool isKeyStep, GameViewTag padViewTag = GameViewTag.none, bool viewTranScene = false,
        bool checkNextStep = false,
        bool isLastGroup = false,bool completeOneGroup = false,bool changeFlag = false);

    /// <summary>
    /// 要进入等待
    /// </summary>
    public delegate void OnGetWillEnterToWaitHandler(bool isWillEnterToWait, GuideNotifyEventType notifyEventType);

    /// <summary>
    /// Returns the player's current level, which is compared against each item's level.
    /// </summary>
    public delegate int OnGetUserLevelHandler();

    /// <summary>
    /// Returns whether the function tied to the given level is open. SetNewFunData uses it as the
    /// final gate.
    /// </summary>
    public delegate bool OnCheckThisLevelFunHasOpen(int funLevel);

    #endregion

    /// <summary>
    /// Releases only the dialogue item.
    /// </summary>
    public void Dispose()
    {
        dialogueItem.Dispose();
    }
}
