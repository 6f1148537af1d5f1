/*
 * Runs one step of a guided tutorial overlay: a mask, a pointing finger and a speech bubble, all
 * placed from a GuideMaskToClickConfigItem. Pressing the mask target raycasts at its position and
 * forwards OnPress to the topmost visible UI collider below. On release the host hears of it
 * through onClickMaskItemHandler, and it later calls SendNotifyToUI to deliver OnClick and run the
 * step's exit function. Presses outside the target play a shrinking-mask hint, and after enough of
 * them a skip button slides in. Presses arriving within
 * GameLocalSetting.guideNewMaskNoClickFrameCount frames of SetData are ignored.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class GameGuideMaskToClickItem : UIStyleStateItem
{
    /// <summary>
    /// Declares GuideMaskDialogueType as the enum whose names are used as style states.
    /// </summary>
    protected override Type stateType
    {
        get
        {
            return typeof(GuideMaskDialogueType);
        }
    }

    private GuideMaskDialogueType mState;
    public UISprite headSpr;
    public UISprite richTextBgSpr;
    public UIRichText centontRichText;

    public Transform maskObject;

    public Transform figuerObject;
    public GameObject tweenFiguer;

    public Transform dialogueObj;

    public Transform pressTargetObj;
    public Transform outpressTargetObj;
    public Transform anchorLeft;
    public Transform anchorRight;
    public Transform guideItem;
    private GameObject lastObj;

    /// <summary>
    /// Host hooks: called after a forwarded release; asked to confirm a skip and given a callback
    /// that runs the exit function; told true or false as waiting or the skip reveal starts and
    /// ends; asked to run enter and exit function types.
    /// </summary>
    public UIVoidDelegate onClickMaskItemHandler;
    public OnSkipGuideHandler onSkipGuideHandler;
    public OnDoWaitHandler onDoWaitHandler;
    public OnFunctionHandler onFunctionHandler;

    /// <summary>
    /// Bubble heights and base widths for the left and right layouts; SetData widens them by the
    /// number of text lines.
    /// </summary>
    public int normalRichTextHeight = 88;
    public int higherRichTextHeight = 108;
    public int baseLeftRichTextWidth = 316;
    public int baseRightRichTextWidth = 337;

    /// <summary>
    /// Skip button slide range on y, reset by SetData for one to three lines.
    /// </summary>
    private int skipMoveToY = 77;
    private int skipMoveFromY = 225;

    private GuideMaskToClickConfigItem mConfig;
    private bool init;
    private int mDebugGroupIndex;
    private int mDebugStepIndex;
    /// <summary>
    /// Time.frameCount at the last SetData; presses are gated on it.
    /// </summary>
    private int mNewMaskFrame;

    public Transform effectTransform;
    public Transform moveEffectTransform;
    public Transform moveStartPoint;
    public GameObject container;
    public GameObject lockContainer;
    public UIButton skipBt;

    /// <summary>
    /// Static scratch storage for the raycast pass. DepthEntry is a struct, so each Add stores a
    /// copy of mHit. The list is cleared after every pass.
    /// </summary>
    private static DepthEntry mHit = new DepthEntry();
    private static BetterList<DepthEntry> mHits = new BetterList<DepthEntry>();

    /// <summary>
    /// When false, the mask renderer is shown only during the out-press animation.
    /// </summary>
    private bool mShowMaskAll;
    public bool showMaskAll
    {
        set
        {
            mShowMaskAll = value;
        }
    }

    private GuideStepHandlerFuncType mExitFuncType;

    /// <summary>
    /// Outside clicks whose mask animation has finished during this step; compared with mSkipCount.
    /// </summary>
    private int mClickSkipCount;
    private UIWidget[] skipWidgets;
    private bool mShowSkip;
    private int mSkipCount;

    /// <summary>
    /// Sets up one guide step. The skip counters are reset, and the skip button stays hidden until
    /// enough outside clicks occur.
    /// </summary>
    public void SetData(GuideMaskToClickConfigItem config, int debugGroundIndex, int debugStepIndex, int skipCount, bool showMoveEffect = false, bool isFansActivityServer = false, bool showSkip = false)
    {
        mClickSkipCount = 0;
        mSkipCount = skipCount;
        mShowSkip = showSkip;

        // Widgets under the skip button are collected once and reused for its fade.
        if (skipWidgets == null || skipWidgets.Length == 0)
        {
            skipWidgets = skipBt.GetComponentsInChildren<UIWidget>();
        }
        mConfig = config;
        mDebugGroupIndex = debugGroundIndex;
        mDebugStepIndex = debugStepIndex;
        // The state setter also rotates the head sprite and applies the style state.
        state = config.maskDialogueType;
        NGUITools.SetActive(skipBt.gameObject, false);
        headSpr.spriteName = isFansActivityServer ? "baimianyuhu21" : "baimianyuhu2";

        HandlerAnchor(config.anchorSide);
        centontRichText.text = config.contentString;
        // Line count sizes the bubble: left with 1 line gives 316x88, 2 lines gives 326x88, and 3
        // lines gives 336x108. Other counts keep the previous step's size and skip offsets.
        int currentLine = centontRichText.GetTextCurrentLine();
        switch (currentLine)
        {
            case 1:
                richTextBgSpr.width = config.maskDialogueType == GuideMaskDialogueType.left ? baseLeftRichTextWidth : baseRightRichTextWidth;
                richTextBgSpr.height = normalRichTextHeight;

                if (config.skipPosSide == SkipPosSide.top)
                {
                    skipMoveToY = 67;
                    skipMoveFromY = 225;
                }
                else
                {
                    skipMoveToY = -67;
                    skipMoveFromY = -225;
                }
                break;
            case 2:
                richTextBgSpr.width = (config.maskDialogueType == GuideMaskDialogueType.left ? baseLeftRichTextWidth : baseRightRichTextWidth) + 10;
                richTextBgSpr.height = normalRichTextHeight;

                if (config.skipPosSide == SkipPosSide.top)
                {
                    skipMoveToY = 67;
                    skipMoveFromY = 225;
                }
                else
                {
                    skipMoveToY = -67;
                    skipMoveFromY = -225;
                }
                break;
            case 3:
                richTextBgSpr.width = (config.maskDialogueType == GuideMaskDialogueType.left ? baseLeftRichTextWidth : baseRightRichTextWidth) + 20;
                richTextBgSpr.height = higherRichTextHeight;

                if (config.skipPosSide == SkipPosSide.top)
                {
                    skipMoveToY = 77;
                    skipMoveFromY = 215;
                }
                else
                {
                    skipMoveToY = -77;
                    skipMoveFromY = -215;
                }
                break;
        }
        maskObject.localScale = config.maskScale;
        maskObject.localPosition = config.maskPos;

        // Without full-mask display the mask is invisible and the glow effect marks the target;
        // with it, the glow is hidden instead.
        if (!mShowMaskAll)
        {
            maskObject.renderer.enabled = false;
        }
        else
        {
            NGUITools.SetActive(effectTransform.gameObject, false);
        }

        figuerObject.localRotation = Quaternion.Euler(new Vector3(0, 0, config.figuerRot));
        figuerObject.localPosition = config.figuerPos;

        dialogueObj.localPosition = config.dialoguePos;
        // The finger tween is reset, then ping-pongs 15 units up and back.
        tweenFiguer.transform.localPosition = Vector3.zero;
        effectTransform.localPosition = config.maskPos;

        NGUITools.SetActive(moveEffectTransform.gameObject, showMoveEffect);

        // The travel effect flies from moveStartPoint to the mask position over 0.7 s and hides
        // itself on arrival.
        if (showMoveEffect)
        {
            moveEffectTransform.transform.position = moveStartPoint.position;
            TweenPosition tp = TweenPosition.Begin(moveEffectTransform.gameObject, 0.7f, config.maskPos);
            EventDelegate.Set(tp.onFinished, () =>
            {
                NGUITools.SetActive(moveEffectTransform.gameObject, false);
            });
        }
        
        TweenPosition tt = TweenPosition.Begin(tweenFiguer, 0.5f, new Vector3(0, 15f));
        tt.style = UITweener.Style.PingPong;

        LogWrapper.LogInfo("config dialogue trans" + config.dialoguePos);
        mNewMaskFrame = Time.frameCount;

        LogWrapper.LogInfo(string.Format("new mask group[{0}] step[{1}] frame[{2}]", mDebugGroupIndex, mDebugStepIndex, mNewMaskFrame));

        // Listeners are attached once, on the first step, and then reused for later steps.
        if (!init)
        {
            UIEventListener.Get(pressTargetObj.gameObject).onPress = OnPressHandler;
            UIEventListener.Get(outpressTargetObj.gameObject).onClick = OnOutPressHandler;
            EventDelegate.Set(skipBt.onClick, OnDoSkipGuideHandler);
            init = true;
        }

        if (onFunctionHandler != null)
        {
            onFunctionHandler(config.enterfunType, config);
        }

        // A delayed step hides the container and reports waiting until ChangeShowState shows it
        // again.
        if (config.waitShowTime > 0)
        {
            LogWrapper.LogInfo("wait " + config.waitShowTime);
            if (onDoWaitHandler != null)
            {
                onDoWaitHandler(true);
            }

            NGUITools.SetActive(container, false);

            StartCoroutine(ChangeShowState(config.waitShowTime));
        }
    }

    private IEnumerator ChangeShowState(float time)
    {
        yield return new WaitForSeconds(time);
        NGUITools.SetActive(container, true);
        if (onDoWaitHandler != null)
        {
            onDoWaitHandler(false);
        }
    }

    /// <summary>
    /// The host decides whether skipping happens; only its callback runs the exit function.
    /// </summary>
    private void OnDoSkipGuideHandler()
    {
        if (onSkipGuideHandler != null)
        {
            onSkipGuideHandler(() =>
                                     {
                                         if (onFunctionHandler != null)
                                         {
                                             onFunctionHandler(mConfig.exitfunType, mConfig);
                                         }
                                         LogWrapper.LogCritical(mConfig.exitfunType + "执行了离开当前步骤的函数");
                                     });
        }
    }

    /// <summary>
    /// The go argument is not read; the alpha goes to the cached skip button widgets.
    /// </summary>
    private void SetGameObjectAlpha(GameObject go, float alpha)
    {
        for (int i = 0, length = skipWidgets.Length; i < length; ++i)
        {
            skipWidgets[i].alpha = alpha;
        }
    }

    /// <summary>
    /// Reparents the guide to the chosen anchor and centres it there; other side values keep the
    /// current parent.
    /// </summary>
    private void HandlerAnchor(GuideAnchorSide side)
    {
        switch (side)
        {
            case GuideAnchorSide.left:
                guideItem.parent = anchorLeft;
                break;
            case GuideAnchorSide.right:
                guideItem.parent = anchorRight;
                break;
            case GuideAnchorSide.center:
                guideItem.parent = container.transform;
                break;
        }
        guideItem.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Example: with the mask set at frame 100 and a count of 5, presses before frame 105 are
    /// ignored.
    /// </summary>
    private void OnPressHandler(GameObject gos, bool isPress)
    {
        //是否可以走新手引导
        if (mNewMaskFrame + GameLocalSetting.guideNewMaskNoClickFrameCount > Time.frameCount)
        {
            LogWrapper.LogInfo(string.Format("mask ingored group[{0}] step[{1}] frame[{2}]", mDebugGroupIndex, mDebugStepIndex, Time.frameCount));
            return;
        }

        if (isPress)
        {
            LogWrapper.LogInfo(string.Format("mask pressed group[{0}] step[{1}] frame[{2}]", mDebugGroupIndex, mDebugStepIndex, Time.frameCount));
            Camera camera = UICamera.mainCamera;
            // The ray is cast through the press target's screen position, so it hits whatever UI
            // lies under the mask hole.
            Ray theRay = camera.ScreenPointToRay(camera.WorldToScreenPoint(pressTargetObj.position));
            UnityEngine.RaycastHit[] hits = Physics.RaycastAll(theRay);
            for (int i = 0; i < hits.Length; ++i)
            {
                GameObject go = hits[i].collider.gameObject;
                UIWidget w = go.GetComponent<UIWidget>();

                if (w != null)
                {
                    if (!w.isVisible)
                    {
                        continue;
                    }
                    if (w.hitCheck != null && !w.hitCheck(hits[i].point))
                    {
                        continue;
                    }
                }
                else
                {
                    UIRect pw = NGUITools.FindInParents<UIRect>(go);
                    if (pw != null && pw.finalAlpha < 0.001f)
                    {
                        continue;
                    }
                }
                mHit.depth = NGUITools.CalculateRaycastDepth(go);

                // The overlay's own colliders and those with no valid depth are left out, so only
                // real UI below is a candidate.
                if (mHit.depth != int.MaxValue && hits[i].collider.gameObject != pressTargetObj.gameObject && hits[i].collider.gameObject != lockContainer && hits[i].collider.gameObject != outpressTargetObj.gameObject)
                {
                    mHit.hit = hits[i];
                    mHit.go = hits[i].collider.gameObject;
                    mHits.Add(mHit);
                }
            }

            // Sorting by descending depth puts the topmost widget first.
            mHits.Sort(delegate(DepthEntry r1, DepthEntry r2) { return r2.depth.CompareTo(r1.depth); });

            LogWrapper.LogInfo("guide mask hit size: " + mHits.size);
            for (int i = 0; i < mHits.size; ++i)
            {
                DepthEntry de = mHits[i];
                LogWrapper.LogInfo(de.go.name + "mhist" + mHits[i].depth);
                // The first candidate that every parent panel shows at the hit point gets OnPress
                // and is kept as lastObj for the release.
                if (IsVisible(ref mHits.buffer[i]))
                {
                    lastObj = mHits[i].go;
                    mHits.Clear();
                    Notify(lastObj, "OnPress", isPress);
                    return;
                }
            }
            mHits.Clear();
        }

        // The release goes to the same object that got the press, and the step's exit type is
        // saved for SendNotifyToUI.
        if (null != lastObj && !isPress)
        {
            LogWrapper.LogInfo(mConfig.exitfunType + " send click mask " + lastObj.name);
            mExitFuncType = mConfig.exitfunType;
            Notify(lastObj, "OnPress", isPress);
            if (onClickMaskItemHandler != null)
            {
                onClickMaskItemHandler();
            }
        }
    }

    /// <summary>
    /// Completes the forwarded click: OnClick is sent to the remembered target, the saved exit
    /// function runs, and the target is forgotten.
    /// </summary>
    public void SendNotifyToUI()
    {
        if (null != lastObj)
        {
            LogWrapper.LogInfo(mExitFuncType + "发送点击UI" + lastObj.name);
        }
        if (null != lastObj)
            Notify(lastObj, "OnClick", null);

        if (onFunctionHandler != null)
        {
            onFunctionHandler(mExitFuncType, mConfig);
        }
        lastObj = null;
    }

    /// <summary>
    /// Walks up the panel chain; any panel that clips the hit point makes the entry invisible.
    /// </summary>
    private static bool IsVisible(ref DepthEntry de)
    {
        for (UIPanel p = NGUITools.FindInParents<UIPanel>(de.go); p != null; p = p.parentPanel)
        {
            if (!p.IsVisible(de.hit.point))
            {
                return false;
            }
        }
        return true;
    }

    private void OnOutPressHandler(GameObject go)
    {
        // Clicks are ignored while the previous hint scale tween is still running.
        if (null != ts && ts.enabled) return;

        Vector3 oldScale = maskObject.localScale;
        // The mask jumps to 12 times its size and shrinks back over 0.5 s, drawing the eye to the
        // target; the press target is off meanwhile.
        maskObject.localScale = oldScale * 12.0f;

        NGUITools.SetActive(pressTargetObj.gameObject, false);

        ts = TweenScale.Begin(maskObject.gameObject, 0.5f, oldScale);
        ts.AddOnFinished(new EventDelegate.Callback(() =>
        {
            if (!mShowMaskAll)
                maskObject.renderer.enabled = false;

            mClickSkipCount++;

            // With mSkipCount 3, the third finished outside click reveals the skip button, but
            // only once and only when the step allows skipping.
            if (mClickSkipCount >= mSkipCount && !NGUITools.GetActive(skipBt.gameObject) && mShowSkip)
            {
                NGUITools.SetActive(skipBt.gameObject, true);
                SetGameObjectAlpha(skipBt.gameObject, 0f);
                skipBt.transform.localPosition = new Vector3(skipBt.transform.localPosition.x, skipMoveFromY);

                TweenAlpha ta = null;
                for (int i = 0; i < skipWidgets.Length; ++i)
                {
                    ta = TweenAlpha.Begin(skipWidgets[i].gameObject, 0.5f, 1f);
                }

                // The button fades in and slides from skipMoveFromY to skipMoveToY; waiting is
                // reported until the last widget's fade ends.
                TweenPosition.Begin(skipBt.gameObject, 0.5f, new Vector3(skipBt.transform.localPosition.x, skipMoveToY));
                ta.AddOnFinished(new EventDelegate.Callback(()=>
                {
                    if (onDoWaitHandler != null)
                    {
                        onDoWaitHandler(false);
                    }
                }));
                if (onDoWaitHandler != null)
                {
                    onDoWaitHandler(true);
                }
            }

            NGUITools.SetActive(pressTargetObj.gameObject, true);
        }));
        // The mask stays visible only while the shrink runs; the finish callback hides it again.
        if (!mShowMaskAll)
            maskObject.renderer.enabled = true;
    }

    private void Notify(GameObject go, string funcName, object obj)
    {
        // Objects without a matching method are passed over without error.
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    public GuideMaskDialogueType state
    {
        set
        {
            mState = value;
            SetState();
        }
    }

    /// <summary>
    /// The left layout turns the head sprite 180 degrees about y so it faces the other way.
    /// </summary>
    private void SetState()
    {
        switch (mState)
        {
            case GuideMaskDialogueType.left:
                headSpr.transform.localRotation = Quaternion.Euler(new Vector3(0, -180));
                break;
            case GuideMaskDialogueType.right:
                headSpr.transform.localRotation = Quaternion.Euler(Vector3.zero);
                break;
        }

        styleState = mState.ToString();
    }

    public delegate void OnSkipGuideHandler(UIVoidDelegate onSkipSucHander);
    public delegate void OnDoWaitHandler(bool doTime);
    public delegate void OnFunctionHandler(GuideStepHandlerFuncType type, GuideMaskToClickConfigItem config);
    private TweenScale ts;

    /// <summary>
    /// One raycast candidate: its NGUI depth, the hit and the collider's object.
    /// </summary>
    private struct DepthEntry
    {
        public int depth;
        public RaycastHit hit;
        public GameObject go;
    }
}
