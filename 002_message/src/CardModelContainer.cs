/*
 * Shows one avatar model inside a UI container. SetData stores the appearance data, and once the
 * object is active, LoadModel clears any different model and starts a coroutine that loads the
 * avatar prefab. When mPlayFxOnAnimation is set, the coroutine also loads the effect resources its
 * clips use. After every load task finishes, LoadGameObjectCallback attaches the model, applies a
 * preview pose and starts the idle clip. Update then ticks the avatar each frame and returns it to
 * idle, while the public Play methods start click, show or named clips.
 */
using UnityEngine;
using System.Collections.Generic;
using ArtSharedDll;

public class CardModelContainer : MonoBehaviour {
    public enum ModelType {
        general,            // 主将
        magicWeapon         // 法宝
    }

    public delegate void OnModelHasLoadedHandler();

    public GameObject avatarContainer;
    public AvatarUIPrevSetting avatarPrevSettingIndex = AvatarUIPrevSetting.Default;
    public bool shadowVisible = true;
    public bool mPlayFxOnAnimation = false;

    Transform                       mCurrentAvatar = null;
    AvatarAppearanceData            mAvatarData;
    AvatarAppearance                mAc = null;
    string                          mCurModelName = string.Empty;
    string                          curIdleName = AvatarAnim.Idle.ToString();
    bool                            mPlayClickAnimation = false;
    int                             mClickAnimIndex = 0;
    bool attackLeft = false;
    OnModelHasLoadedHandler         mOnModelHasLoadedHandler;
    /// <summary>
    /// Shared by every instance: ClearModel increments it, and each tenth destroyed model across
    /// all containers (10th, 20th, ...) triggers an unused-asset unload.
    /// </summary>
    static int ClearModelCount = 0;
    public bool isPlayUIIdle = false;

    /// <summary>
    ///  data 为 null 将不显示任何东西
    /// </summary>
    /// <param name="avatarData"></param>
    /// <param name="playClickAnimation"></param>
    public void SetData(AvatarAppearanceData avatarData, bool playClickAnimation = false, bool attackLeft = false, OnModelHasLoadedHandler onModelHasLoadedHandler = null)
    {
        // A null argument logs an error and returns, keeping the previous data, handler and any
        // shown model.
        if (null == avatarData)
        {
            Debug.LogError("AvatarData is null");
            return;
        }

        // isPlayUIIdle is read only here, so a change to it takes effect on the next SetData call;
        // the chosen name is the rest clip played by OnEnable, LoadGameObjectCallback and Update.
        if (isPlayUIIdle)
        {
            curIdleName = "UIidle";
        }
        else
        {
            curIdleName = AvatarAnim.Idle.ToString();
        }

        mOnModelHasLoadedHandler = onModelHasLoadedHandler;
        mAvatarData = avatarData;
        mPlayClickAnimation = playClickAnimation;
        this.attackLeft = attackLeft;
        // While the object is inactive, the data is only stored, and OnEnable performs the load
        // when the object becomes active.
        if (NGUITools.GetActive(gameObject))
        {
            LoadModel();
        }
    }

    void OnEnable()
    {
        // Loads data that was set while inactive; if the same prefab is already shown, LoadModel
        // does nothing and the idle clip is restarted below.
        LoadModel();
        if (null == mAvatarData)
        {
            return;
        }

        if (mCurModelName == mAvatarData.AvatarPrefab && null != mAc)
        {
            mAc.PlayConbinedAnimation(curIdleName);
        }
    }

    public void StopAnimation()
    {
        if(null != mAc)
        {
            mAc._avatarAnimation.Stop();
        }
    }
    public void ResetAnimation()
    {
        if(null != mAc)
        {
            // Always plays the plain Idle clip, even when curIdleName is "UIidle".
            mAc.PlayConbinedAnimation(AvatarAnim.Idle.ToString());
        }
    }
    void LoadModel()
    {
        // 模型不需要更换
        if (mAvatarData == null || mCurModelName == mAvatarData.AvatarPrefab)
        {
            return;
        }

        // Dispose clears a different model and stops all coroutines on this behaviour, so a load
        // still running for earlier data is abandoned before the new one starts.
        Dispose();

        NGUITools.SetActive(avatarContainer, false);
        StartCoroutine(LoadCoroutine());
    }

    System.Collections.IEnumerator LoadCoroutine()
    {
        // Every load is queued on one CoroutineRunner and awaited together by Process; the avatar
        // callback only records the transform, so attaching waits until the effect resources have
        // finished too.
        UnityExtension.CoroutineRunner cr = new UnityExtension.CoroutineRunner(this);

        cr.AddTask(ResourceManager.LoadAvatarObject((mAvatarData.AvatarPrefab), delegate(string path, GameObject obj)
            {
                mCurrentAvatar = obj.transform;
            }));

        //预加载技能和buff
        HashSet<string> fxNames = new HashSet<string>();
        HashSet<string> linkNames = new HashSet<string>();
        List<string> usedClips = new List<string>();
        if (mPlayFxOnAnimation)
        {
            usedClips.Add(AvatarAnim.Idle.ToString());
            //界面得特效资源预加载
            if (mPlayClickAnimation)
            {
                // Example: with click animations on and uiClickAnims [a, b], usedClips becomes
                // Idle, a, b, followed by defaultShowClip unless it equals one of those.
                for (int i = 0; i < mAvatarData.uiClickAnims.Count; ++i)
                {
                    usedClips.Add(mAvatarData.uiClickAnims[i]);
                }
            }

            //加入出场
            if (!usedClips.Contains(mAvatarData.defaultShowClip))
            {
                usedClips.Add(mAvatarData.defaultShowClip);
            }

            //获取加载list
            mAvatarData.ExportEffectResources(ref fxNames, linkNames, usedClips);
        }

        foreach (var fxName in fxNames)
        {
            cr.AddTask(ResourceManager.LoadResourceInstance(fxName, delegate (string path, GameObject obj)
                {
                    GameApp.Inst.DefaultSkillFxMgr.Add(path, obj, ResourceLoadLevel.Reside);
                }));
        }

        foreach (var linkName in linkNames)
        {
            cr.AddTask(ResourceManager.LoadResource(linkName, delegate (string path, UnityEngine.Object obj)
                {
                    GameApp.Inst.DefaultSkillFxMgr.Add(path, obj, ResourceLoadLevel.Reside);
                }));
        }

        yield return cr.Process();

        // mCurrentAvatar was assigned by the avatar task's callback during Process; the callback
        // ignores the path argument.
        LoadGameObjectCallback(null, mCurrentAvatar.gameObject);
    }

    void LoadGameObjectCallback(string apath, GameObject aobj)
    {
        if (null == aobj)
        {
            Debug.LogError("Avatar callBack's obj is null!!!!!");
            return;
        }

        NGUITools.SetActive(avatarContainer, true);
        mCurModelName = mAvatarData.AvatarPrefab;
        
        mAc = aobj.GetComponent<AvatarAppearance>();
        mAc.Init(mAvatarData, attackLeft, null, null, mPlayFxOnAnimation);
        mAc.shadowEnabled = shadowVisible;

        Vector3 scale = mAc.transform.localScale;   //预览过程中scale是不应该改变的
        // Local scale is saved before the attach and written back after it, so the attach call
        // cannot leave the model at a different scale.
        GameHelper.AttachObjectAtOrigin(avatarContainer.transform, aobj.transform, true, true);
        mAc.transform.localScale = scale;

        // Default uses the prefab's prevPos and prevRot. A positive setting N uses element N-1 of
        // the spec-UI arrays: N = 2 with three entries picks index 1, and N = 4 with three entries
        // logs and falls back to the default pose. Any other value uses the fixed Define offsets.
        if(AvatarUIPrevSetting.Default == avatarPrevSettingIndex)
        {
            avatarContainer.transform.localPosition = mAc._appData.prevPos;
            avatarContainer.transform.localEulerAngles = mAc._appData.prevRot;
        }
        else if((int)avatarPrevSettingIndex > 0)
        {
            Vector3[] prevPosList = mAc._appData.prevPosListForSpecUI;
            Vector3[] prevRotList = mAc._appData.prevRotListForSpecUI;
            if ((int)avatarPrevSettingIndex > prevPosList.Length || (int)avatarPrevSettingIndex > prevRotList.Length)
            {
                LogWrapper.LogError(string.Format("UI pose setting {0} not exist for {1}, use default", avatarPrevSettingIndex, mAc._appData.ID));
                avatarContainer.transform.localPosition = mAc._appData.prevPos;
                avatarContainer.transform.localEulerAngles = mAc._appData.prevRot;
            }
            else
            {
                avatarContainer.transform.localPosition = prevPosList[(int)avatarPrevSettingIndex - 1];
                avatarContainer.transform.localEulerAngles = prevRotList[(int)avatarPrevSettingIndex - 1];
            }
        }
        else
        {
            avatarContainer.transform.localPosition = Define.UI_DEF_POS_OFFSET;
            avatarContainer.transform.localEulerAngles = Define.UI_DEF_ROT_OFFEST;
        }

        mAc.PlayConbinedAnimation(curIdleName);

        if(null != mOnModelHasLoadedHandler)
        {
            mOnModelHasLoadedHandler();
        }
    }

    void ClearModel()
    {
        // Only a model whose name differs from the current data's prefab is destroyed; the model
        // name is then reset so the next LoadModel will load again.
        if (null != mCurrentAvatar && mCurModelName != mAvatarData.AvatarPrefab)
        {
            NGUITools.Destroy(mCurrentAvatar.gameObject);
            mAc = null;
            mCurrentAvatar = null;
            mCurModelName = string.Empty;

            ClearModelCount++;
            if (ClearModelCount % 10 == 0)
            {
                ResourceManager.UnloadUnusedAssets();
            }
        }
    }

    public void Dispose()
    {
        if (null != mAvatarData)
        {
            ClearModel();
        }

        StopAllCoroutines();
    }

    public GameObject GetCurLoadedModel()
    {
        if(null != mCurrentAvatar)
        {
            return mCurrentAvatar.gameObject;
        }

        return null;
    }

    void OnDestroy()
    {
        Dispose();
    }

    void Update()
    {
        if (mAc == null)
        {
            return;
        }
        // NGUI's RealTime.deltaTime ignores Time.timeScale, so the preview keeps animating when
        // game time is scaled.
        mAc.UpdateAvatar(RealTime.deltaTime, mPlayFxOnAnimation);
        if (mAc.IsNonIdleAnimFinish(curIdleName))
        {
            mAc.PlayConbinedAnimation(curIdleName);
        }
    }

    /// <summary>
    /// 播放点击动画
    /// </summary>
    public void PlayNextClickAnimation()
    {
        if(false == mPlayClickAnimation)
        {
            return;
        }

        if (mAc == null || mAc._appData.uiClickAnims.Count <= 0)
        {
            return;
        }

        // The index wraps before use, which also covers a list that shrank after a model change;
        // with three click clips, successive calls play 0, 1, 2, 0, ...
        if(mClickAnimIndex >= mAc._appData.uiClickAnims.Count)
        {
            mClickAnimIndex = 0;
        }
        string clkAnim = mAc._appData.uiClickAnims[mClickAnimIndex];
        mAc.PlayConbinedAnimation(clkAnim);
        mClickAnimIndex++;
    }

    public void PlayDefalutShowAnimation()
    {
        if(null == mAc)
        {
            return;
        }

        mAc.PlayConbinedAnimation(mAc._appData.defaultShowClip);
    }

    public void PlayShowAnimation(string animation)
    {
        if(null == mAc)
        {
            return;
        }

        // Looks the clip up by animName among the model's AnimClips and passes the found clip
        // object, not the name, to PlayConbinedAnimation.
        mAc.PlayConbinedAnimation(mAc._appData.AnimClips.Find(p => p.animName == animation));
    }
}
