/*
 * Shows a guide dialogue panel with a speaker name, rich text and one of several character spine
 * objects placed on the left or on the right. SetData drives successive lines and ShowDialog
 * drives a level line that waits for a click on the box. When the speaker changes,
 * PlayAnimationHandler slides the spine in, raises the shader value, grows the background and then
 * fades the inner content in. Otherwise only the content fades. CloseThisItem plays the same steps
 * in reverse and finishes in OnBgHasCloseHandler. The th and lastta fields hold the latest tweens
 * so each finish handler can unregister itself, and isInAni stays true while any of this runs.
 */
using System.Collections;
using ArtSharedDll;
using UnityEngine;

/// <summary>
/// 游戏引导对话内容
/// </summary>
public class GameGuideDialogueItem : MonoBehaviour
{
    public UISprite     bgSpr;
    public UILabel      nameLabel;
    public UIRichText   dialogueLabel;
    public Transform    nameBgSpr;
    public BoxCollider  box;
    public GameObject   innerObjContainer;
    /// <summary>
    /// Its styleState is set to the Left or Right state name in ShowImpl when it is assigned.
    /// </summary>
    public GuideDialogueStyle sytle;
    public GameObject   effectObj;
    public GameObject   spineRandeng;
    public GameObject   spineSunwukong;
    public GameObject   spineNanzhu;
    public GameObject   spineNvzhu;
    public GameObject   spineRoot;

    /// <summary>
    /// Speaker of the current line; none means no spine has been shown since the last close or
    /// Dispose, so the next SetData treats its speaker as new.
    /// </summary>
    private GuideDialogueNpc mNpcUrl = GuideDialogueNpc.none;
    private bool mFinish;
    /// <summary>
    /// False until an entry animation has run. While false, ShowImpl waits 0.5 s in PlayAnimation
    /// before animating; OnCloseHandler clears it again.
    /// </summary>
    private bool init;
    /// <summary>
    /// Chooses between the full entry animation (spine, shader, background) and a content-only fade
    /// in PlayAnimationHandler.
    /// </summary>
    private bool showAni = true;
    private bool mSpineAtRight;

    /// <summary>
    /// Background height reached by the entry tween; the close tween takes it back to 0.
    /// </summary>
    private int bgNormalHeight = 180;
    private MeshRenderer mCurSpineMesh;

    /// <summary>
    /// Resting spine positions. Entry starts 120 units further toward the screen edge, e.g.
    /// (-455,-80) on the left and (455,-80) on the right.
    /// </summary>
    private Vector3 spineLeftRootVec = new Vector3(-335, -80);
    private Vector3 spineRightRootVec = new Vector3(335, -80);

    /// <summary>
    /// True from the start of an animated show or a close until the content fade ends
    /// (OnAlphaFinishedHandler) or the background collapse ends (OnBgHasCloseHandler).
    /// </summary>
    public bool isInAni
    {
        get; set;
    }

    /// <summary>
    /// Set during a close so that a pending entry finish does not fade the content back in.
    /// </summary>
    private bool isQuiting;
    private EventDelegate.Callback mOnCloseCallHandler;

    public void SetData(GuideDialogue dialogue, string userName, bool isPlayerMale, bool dialoguePosLeft = false)
    {
        LogWrapper.LogInfo("set data");
        if (dialogue.npcHeadUrl != mNpcUrl)
        {

            // Hides only the previous speaker's spine. The nanzhujue case hides both the male and
            // the female objects, because SetSpine may have shown either one for that value.
            switch (mNpcUrl)
            {
                case GuideDialogueNpc.nanzhujue:
                    spineNanzhu.SetActive(false);
                    if (null != spineNvzhu)
                    {
                        spineNvzhu.SetActive(false);
                    }
                    break;
                case GuideDialogueNpc.randenggufotu:
                    spineRandeng.SetActive(false);
                    break;
                case GuideDialogueNpc.sunwukong:
                    spineSunwukong.SetActive(false);
                    break;
            }
        }

        LogWrapper.LogInfo(mNpcUrl + "mnpcurl" + dialogue.npcHeadUrl);
        // Repeating the same speaker skips the slide-in and only fades the new text in.
        showAni = mNpcUrl != dialogue.npcHeadUrl;
        // A true dialoguePosLeft is stored as mSpineAtRight, which mirrors the spine and the name
        // background to the right-hand layout.
        mSpineAtRight = dialoguePosLeft;
        ShowImpl(dialogue.npcHeadUrl, dialogue.npcNameStr, userName, dialogue.dialogueStr, isPlayerMale);
        mNpcUrl = dialogue.npcHeadUrl;
    }

    /// <summary>
    /// Resets the item so that the next show counts as a first show: no speaker, no spines and a
    /// delayed entry.
    /// </summary>
    private void OnCloseHandler()
    {
        mNpcUrl = GuideDialogueNpc.none;
        DisableAllSpine();
        init = false;
    }

    /// <summary>
    /// Coroutine that ends only after the box is clicked. It activates the item first, because a
    /// coroutine needs an active object.
    /// </summary>
    public IEnumerator ShowDialog(LevelDialogue dia, string userName, bool showFadeinAnim, bool isPlayerMale)
    {
        if (!gameObject.activeInHierarchy)
        {
            gameObject.SetActive(true);
        }
        showAni = showFadeinAnim;
        mSpineAtRight = dia.halfBodyAtRight;
        ShowImpl(dia.halfBodyNPCType, dia.halfBodyNPCName, userName, dia.text, isPlayerMale);

        // The click handler clears itself, so one click ends exactly one dialogue.
        UIEventListener.Get(box.gameObject).onClick = delegate(GameObject go)
        {
            UIEventListener.Get(box.gameObject).onClick = null;
            mFinish = true;
        };

        mFinish = false;
        while (!mFinish)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Shared display step for SetData and ShowDialog. It fills the text, applies the side, picks
    /// the spine, hides the content so it can fade in, and then starts the entry either after a
    /// delay or at once.
    /// </summary>
    private void ShowImpl(GuideDialogueNpc spineNpc, string npcName, string userName, string content, bool isPlayerMale)
    {
        // The nanzhujue speaker shows the player's own name instead of the configured NPC name.
        if (spineNpc == GuideDialogueNpc.nanzhujue)
        {
            nameLabel.text = userName;
        }
        else
        {
            nameLabel.text = npcName;
        }

        dialogueLabel.text = content;

        if (null != sytle)
        {
            sytle.styleState = mSpineAtRight ? GuideDialogueStyle.State.Right.ToString() : GuideDialogueStyle.State.Left.ToString();
        }

        if (null != nameBgSpr)
        {
            // A scale of -1 on x mirrors the name background for the right-hand layout.
            nameBgSpr.localScale = mSpineAtRight ? new Vector3(-1.0f, 1.0f) : new Vector3(1.0f, 1.0f);
        }

        SetSpine(spineNpc, mSpineAtRight, isPlayerMale);

        // Content starts fully transparent; PlayAnimationHandler or OnAnimationFinished fades it
        // to 1.
        SetGameObjectAlpha(innerObjContainer, 0.0f);

        NGUITools.SetActive(effectObj, false);

        if (showAni)
        {
            isInAni = true;
        }

        if (!init)
        {
            LogWrapper.LogInfo(init + "等待播放人物位移动画" + showAni);
            StartCoroutine(PlayAnimation());
        }
        else
        {
            PlayAnimationHandler();
        }
    }

    /// <summary>
    /// Keeps the spine and the background hidden for 0.5 s on a first show, then shows them and
    /// runs the entry.
    /// </summary>
    private IEnumerator PlayAnimation()
    {
        NGUITools.SetActive(spineRoot.gameObject, false);
        NGUITools.SetActive(bgSpr.gameObject, false);

        yield return new WaitForSeconds(0.5f);
        NGUITools.SetActive(spineRoot.gameObject, true);
        NGUITools.SetActive(bgSpr.gameObject, true);
        PlayAnimationHandler();
    }

    private TweenHeight th;
    private TweenAlpha lastta;
    /// <summary>
    /// Example for the right side: the spine jumps to (455,-80) and eases to (335,-80) over 0.5 s,
    /// the shader float _TransVal goes from 0 to 1, and the background grows from height 0 to 180
    /// while fading in. The end of the height tween triggers OnAnimationFinished, which fades the
    /// content in.
    /// </summary>
    private void PlayAnimationHandler()
    {
        if (showAni)
        {
            LogWrapper.LogInfo(mSpineAtRight + "播放人物位移动画" + showAni);
            if (mSpineAtRight)
            {
                spineRoot.transform.localPosition = new Vector3(spineRightRootVec.x + 120, spineRightRootVec.y);
                TweenPosition tp = TweenPosition.Begin(spineRoot, 0.5f, spineRightRootVec);
                tp.method = UITweener.Method.EaseOut;
                
            }
            else
            {
                spineRoot.transform.localPosition = new Vector3(spineLeftRootVec.x - 120, spineLeftRootVec.y);
                TweenPosition tp = TweenPosition.Begin(spineRoot, 0.5f, spineLeftRootVec);
                tp.method = UITweener.Method.EaseOut;
            }

            UITweenValue.Begin(mCurSpineMesh.gameObject, 0.5f, 0, 1.0f, delegate(float value)
            {
                mCurSpineMesh.material.SetFloat("_TransVal", value);
            });

            bgSpr.height = 0;
            bgSpr.alpha = 0f;
            th = TweenHeight.Begin(bgSpr, 0.5f, bgNormalHeight);
            TweenAlpha.Begin(bgSpr.gameObject, 0.5f, 1.0f);

            EventDelegate.Set(th.onFinished, OnAnimationFinished);

            init = true;
        }
        else
        {
            //if is quiting then do not play animation, other wise the animation is already finished
            if(!isQuiting)
            TweenObjectAlpha(innerObjContainer, 1.0f, OnAlphaFinishedHandler);
        }
    }

    /// <summary>
    /// Close runs in three chained steps: content fades to 0 over 0.4 s, then the background
    /// collapses and the spine slides out, then OnBgHasCloseHandler resets state and calls
    /// onCloseCallHandler.
    /// </summary>
    public void CloseThisItem(EventDelegate.Callback onCloseCallHandler)
    {
        LogWrapper.LogInfo("close this item");
        mOnCloseCallHandler = onCloseCallHandler;
        NGUITools.SetActive(effectObj, false);
        isInAni = true;
        isQuiting = true;
        TweenObjectAlpha(innerObjContainer, 0.0f, OnTwiceAlphaFinishedHandler);
    }

    private void OnTwiceAlphaFinishedHandler()
    {
        // The handler removes itself so that a later run of this tween does not call it again.
        lastta.RemoveOnFinished(new EventDelegate(OnTwiceAlphaFinishedHandler));
        th = TweenHeight.Begin(bgSpr, 0.5f, 0);
        TweenAlpha.Begin(bgSpr.gameObject, 0.5f, 0f);
        EventDelegate.Set(th.onFinished, OnBgHasCloseHandler);

        if (mSpineAtRight)
        {
            TweenPosition tp = TweenPosition.Begin(spineRoot, 0.5f, new Vector3(spineRightRootVec.x + 120, spineRightRootVec.y));
            tp.method = UITweener.Method.EaseOut;

        }
        else
        {
            TweenPosition tp = TweenPosition.Begin(spineRoot, 0.5f, new Vector3(spineLeftRootVec.x - 120, spineLeftRootVec.y));
            tp.method = UITweener.Method.EaseOut;
        }

        UITweenValue.Begin(mCurSpineMesh.gameObject, 0.5f, 1.0f, 0, delegate(float value)
                  {
                      mCurSpineMesh.material.SetFloat("_TransVal", value);
                  });

    }

    /// <summary>
    /// Clears the flags and the spines before invoking the caller's callback, so the caller sees a
    /// fully closed item, as Fadeout relies on.
    /// </summary>
    private void OnBgHasCloseHandler()
    {
        th.RemoveOnFinished(new EventDelegate(OnBgHasCloseHandler));
        isInAni = false;
        isQuiting = false;
        OnCloseHandler();
        mOnCloseCallHandler();
    }

    private void OnAnimationFinished()
    {
        th.RemoveOnFinished(new EventDelegate(OnAnimationFinished));

        // A close started during the entry already owns the content fade, so the fade-in is
        // skipped.
        if (isQuiting)
        {
            return;
        }

        TweenObjectAlpha(innerObjContainer, 1.0f, OnAlphaFinishedHandler);
    }

    /// <summary>
    /// Passing true includes inactive children, so hidden widgets also start transparent.
    /// </summary>
    private void SetGameObjectAlpha(GameObject go, float alpha)
    {
        var all = go.GetComponentsInChildren<UIWidget>(true);

        for (int i = 0, length = all.Length; i < length; ++i)
        {
            all[i].alpha = alpha;
        }
    }

    /// <summary>
    /// Every widget fades over the same 0.4 s, and only the last one carries finishCallHandler,
    /// kept in lastta for removal. When the object has no widgets, the callback never runs.
    /// </summary>
    private void TweenObjectAlpha(GameObject go, float alpha, EventDelegate.Callback finishCallHandler)
    {
        var all = go.GetComponentsInChildren<UIWidget>(true);

        for (int i = 0, length = all.Length; i < length; ++i)
        {
            if (i + 1 == length)
            {
                lastta = TweenAlpha.Begin(all[i].gameObject, 0.4f, alpha);
                LogWrapper.LogInfo("finishCallHandler"+ finishCallHandler);
                EventDelegate.Set(lastta.onFinished, finishCallHandler);
            }
            else
            {
                TweenAlpha.Begin(all[i].gameObject, 0.4f, alpha);
            }
        }
    }

    private void OnAlphaFinishedHandler()
    {
        lastta.RemoveOnFinished(new EventDelegate(OnAlphaFinishedHandler));
        NGUITools.SetActive(effectObj, true);
        isInAni = false;
    }

    /// <summary>
    /// Picks the spine: randenggufotu and sunwukong have their own objects, and every other value
    /// uses the male object, or the female one when the player is not male and that object exists.
    /// Using |scale.y| for x avoids compounding earlier flips; (1,1,1) becomes (-1,1,1) on the
    /// right.
    /// </summary>
    private void SetSpine(GuideDialogueNpc npc, bool atRight, bool isPlayerMale)
    {
        var tmpSpine = spineNanzhu;
        switch (npc)
        {
            case GuideDialogueNpc.randenggufotu:
                tmpSpine = spineRandeng;
                break;
            case GuideDialogueNpc.sunwukong:
                tmpSpine = spineSunwukong;
                break;
            default:
                if (!isPlayerMale && spineNvzhu != null)
                {
                    tmpSpine = spineNvzhu;
                }
                break;
        }

        if(null != tmpSpine)
        {
            tmpSpine.gameObject.SetActive(true);
            var oldScale = tmpSpine.transform.localScale;

            ParticleScaling_all[] allParticleScale = tmpSpine.GetComponentsInChildren<ParticleScaling_all>();
            if (atRight)
            {

                tmpSpine.transform.localScale = new Vector3(-oldScale.y, oldScale.y, oldScale.y);

                for (int i = 0; i < allParticleScale.Length; i++)
                {
                    // Particle scaling on x is mirrored together with the spine.
                    allParticleScale[i].psGlobalScale.x = -1;
                }
            }
            else
            {
                tmpSpine.transform.localScale = new Vector3(oldScale.y, oldScale.y, oldScale.y);

                for (int i = 0; i < allParticleScale.Length; i++)
                {
                    allParticleScale[i].psGlobalScale.x = 1;
                }
            }
        }

        // Kept for the _TransVal tweens in the entry and the close.
        mCurSpineMesh = tmpSpine.GetComponentInChildren<MeshRenderer>();
    }

    public IEnumerator Hide()
    {
        // Only a visible spine needs the animated close before the item is hidden.
        bool fadeout = spineRandeng.activeInHierarchy || spineSunwukong.activeInHierarchy || spineNanzhu.activeInHierarchy || (spineNvzhu != null && spineNvzhu.activeInHierarchy);

        if (fadeout)
        {
            yield return StartCoroutine(Fadeout());
        }

        DisableAllSpine();
        UIEventListener.Get(box.gameObject).onClick = null;
        NGUITools.SetActive(gameObject, false);
        LogWrapper.LogInfo("halfbofy dialog hide finish");
    }

    /// <summary>
    /// Turns the callback-based CloseThisItem into a coroutine that resumes once the close
    /// completes.
    /// </summary>
    private IEnumerator Fadeout()
    {
        bool finish = false;
        CloseThisItem(() =>
        {
            finish = true;
        });

        while (!finish)
        {
            yield return null;
        }
    }

    private void DisableAllSpine()
    {
        spineRandeng.SetActive(false);
        spineSunwukong.SetActive(false);
        spineNanzhu.SetActive(false);

        if (null != spineNvzhu)
        {
            spineNvzhu.SetActive(false);
        }
    }
    /// <summary>
    /// Forgets the current speaker, so the next SetData plays the full entry.
    /// </summary>
    public void Dispose()
    {
        mNpcUrl = GuideDialogueNpc.none;
    }
}
