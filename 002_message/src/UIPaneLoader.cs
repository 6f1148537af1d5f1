/*
 * Manages the lifecycle of one UI pane instantiated from a Resources path under this loader's
 * transform. Open loads or reactivates the instance, opens its UIBasePane with a parameter, starts
 * the pane's background music when it differs from the current one, and can record open timing.
 * Close either deactivates the instance for reuse or destroys it. A static counter across all
 * loaders triggers an unused-asset release on every Nth destroy.
 */
using System;
using System.Collections;
using UnityEngine;
using ArtSharedDll;

/*******************************************
 * UI界面加载器
 * 
 * 1、Prefab作为模板，打开界面时实例化出来，成为isPop状态。
 * 2、关闭界面时判断界面是否缓存，如果缓存则隐藏，否则销毁实例*/
public class UIPaneLoader : MonoBehaviour
{
    private const int unloadWaitFrame = 30;

    public string _uiPanePath;
    protected GameObject mUIGameObj;
    public GameViewTag gameViewTag;
    public UIBasePane gameView;
    public bool cacheStaticUI; //静态加载的UIPaneLoader不自动销毁
    public bool closeCache = true;
    public bool staticLoader;
    /// <summary>
    /// Static, so destroys from every loader count toward the shared release interval.
    /// </summary>
    private static int UnloadCount = 0; //资源卸载计数器

    public int tempCacheNum { get; set; }

    private bool mTempCache = false;
    public bool tempCache
    {
        set { mTempCache = value; }
    }
    /// <summary>
    /// UI实例化后，处于显示状态的UI就是属于isPop的
    /// </summary>
    public bool isPop()
    {
        return mUIGameObj != null && NGUITools.GetActive(mUIGameObj);
    }
    /// <summary>
    /// 加载UI资源
    /// </summary>
    public GameObject LoadUIResource()
    {
        // An active instance is returned as is, and a hidden cached one is reactivated, so
        // Resources.Load and Instantiate run only when no instance exists.
        if (isPop()) return mUIGameObj;
        if (mUIGameObj != null && !NGUITools.GetActive(mUIGameObj))
        {
            NGUITools.SetActive(mUIGameObj, true);
            return mUIGameObj;
        }

        UnityEngine.Object res = Resources.Load(_uiPanePath);
        LogWrapper.LogInfo("instantiate ui: " + gameViewTag.ToString() + " path: " + _uiPanePath + " frameCount: " + Time.frameCount);
        mUIGameObj = Instantiate(res) as GameObject;
        GameHelper.AttachObjectAtOrigin(transform, mUIGameObj.transform);
        // gameView is read from the instantiated root object only.
        gameView = mUIGameObj.GetComponent<UIBasePane>();
        return mUIGameObj;
    }

    private IEnumerator SetUIOpenTime()
    {
        // Waits for two end-of-frame points before sampling, so the recorded deltaTime belongs to
        // a frame after the pane opened.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        GameApp.Inst._debugGUI.uiOpenFrameTime = Time.deltaTime;
    }

    private void UnLoadUIResource()
    {
        Destroy(mUIGameObj);
        UnloadCount++;
        mUIGameObj = null;
        gameView = null;
        // With an interval of 5, destroys number 5, 10, 15 and so on start a release.
        int mod = UnloadCount % GameLocalSetting.ReleaseUnusedUIAssetsInterval;
        if (mod == 0)
        {
            LogWrapper.LogInfo("begin release");
            StartCoroutine(StartUnLoadUnuseAssets());
        }
    }
    IEnumerator StartUnLoadUnuseAssets()
    {
        yield return unloadWaitFrame;
        ResourceManager.UnloadUnusedAssets(false);
    }
    /// <summary>
    /// 打开界面
    /// </summary>
    public void Show()
    {
        NGUITools.SetActive(mUIGameObj, true);
    }
    /// <summary>
    /// 关闭界面
    /// </summary>
    public void Hide()
    {
        NGUITools.SetActive(mUIGameObj, false);
    }

    public GameObject GetUIGameObject()
    {
        return mUIGameObj;
    }

    public GameObject Open(object param)
    {
        // A hidden cached instance is reactivated by LoadUIResource rather than re-instantiated.
        if(!isPop())
        {
            LoadUIResource();
        }
        gameView.Open(param);
        // Copies the temp-cache flag into the view on every open.
        gameView.cacheUI = mTempCache;
        // A bgm value of -1 skips music handling.
        if ((int)gameView.bgm != -1)
        {
            BGM? mi = SoundManager.Inst.CurBGM;
            // Music restarts only when the pane's BGM differs from the current one or none is
            // playing.
            if (mi != gameView.bgm || mi == null)
                GameApp.Inst.StartCoroutine(GameApp.Inst.PlayUIBGM(gameView.bgm));
        }
        if (GameLocalSetting.ShowOpenUITime)
        {
            StartCoroutine(SetUIOpenTime());
        }
        return mUIGameObj;
    }

    public void Close()
    {
        // Nothing is loaded, so there is nothing to close.
        if(null == gameView)
        {
            return;
        }
        gameView.Close();
        // Keeping the instance needs both a per-loader cache flag and the global cacheUIAll;
        // otherwise it is destroyed.
        if ((mTempCache || cacheStaticUI ) && GameApp.Inst.cacheUIAll)
        {
            NGUITools.SetActive(mUIGameObj, false);
        }
        else
        {
            UnLoadUIResource();
        }
    }

    [ContextMenu("Load Pane Without Inner Prefab")]
    public void SelectResource()
    {
        if (string.IsNullOrEmpty(_uiPanePath))
            return;

        LoadUIResource();
    }

    [ContextMenu("Open Pane With Null Param")]
    void OpenPaneWithNullParam()
    {
        Open(null);
    }

    void OnDestroy()
    {
        // Stops this loader's pending timing and unload coroutines; the BGM coroutine runs on
        // GameApp and is unaffected.
        StopAllCoroutines();
    }
}
