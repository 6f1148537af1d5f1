using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A screen's controller: registered once per GameViewTag, it opens and closes its view through
/// the UIPaneLoader of that tag, which the scene's (normalView) or the global (shareView)
/// UILoaderRegistHandler holds. A shareLogic controller has no view of its own.
/// </summary>
public class GameBaseController
{
    public enum ControllerType
    {
        normalView,
        shareView,
        shareLogic,
    }

    private GameViewTag mViewTag;
    private UIControllerRegistHandler mRegister;
    private ControllerType mType;
    private bool mActive;

    public GameViewTag viewTag
    {
        get { return mViewTag; }
    }

    public void Init(GameViewTag viewTag, UIControllerRegistHandler register, ControllerType type)
    {
        mViewTag = viewTag;
        mRegister = register;
        mType = type;
        mActive = false;
    }

    public bool IsActive()
    {
        return mActive;
    }

    /// <summary>
    /// Opening an open view or closing a closed one does nothing. The param goes to the view's
    /// UIBasePane.Open.
    /// </summary>
    public void SetViewActive(bool active, object param = null)
    {
        if (active == mActive)
        {
            return;
        }
        UIPaneLoader loader = GetUILoader();
        if (loader == null)
        {
            LogWrapper.LogError("no UIPaneLoader for view " + mViewTag);
            return;
        }

        if (active)
        {
            if (mRegister != null)
            {
                mRegister.cacheViewList.Remove(this);
            }
            loader.Open(param);
            mActive = true;
            if (mRegister != null && !mRegister.aliveViewList.Contains(this))
            {
                mRegister.aliveViewList.Add(this);
            }
            OnOpenView();
        }
        else
        {
            OnCloseView();
            loader.tempCache = KeepInCache(loader);
            loader.Close();
            mActive = false;
            if (mRegister != null)
            {
                mRegister.aliveViewList.Remove(this);
            }
        }

        if (mRegister != null && mRegister.onControllerViewActiveHasChange != null)
        {
            mRegister.onControllerViewActiveHasChange(mViewTag, active);
        }
    }

    /// <summary>
    /// A loader whose XML entry says CloseCache keeps its closed view hidden, up to tempCacheNum
    /// such views per register; past that the view closed longest ago is unloaded.
    /// </summary>
    private bool KeepInCache(UIPaneLoader loader)
    {
        if (mRegister == null)
        {
            return loader.closeCache;
        }
        List<GameBaseController> cache = mRegister.cacheViewList;
        cache.Remove(this);
        if (!loader.closeCache)
        {
            return false;
        }
        cache.Add(this);
        while (cache.Count > loader.tempCacheNum)
        {
            GameBaseController oldest = cache[0];
            cache.RemoveAt(0);
            if (oldest != this)
            {
                oldest.DropCachedView();
            }
        }
        return cache.Contains(this);
    }

    private void DropCachedView()
    {
        UIPaneLoader loader = GetUILoader();
        if (loader == null)
        {
            return;
        }
        loader.tempCache = false;
        if (!mActive && loader.GetUIGameObject() != null)
        {
            loader.Close();
        }
    }

    protected virtual void OnOpenView()
    {
    }

    protected virtual void OnCloseView()
    {
    }

    /// <summary>
    /// Closing asked for from outside the view (the back key); screens that need their own close
    /// path override it.
    /// </summary>
    public virtual void IndirectCloseView()
    {
        SetViewActive(false);
    }

    public T GameView<T>() where T : Component
    {
        UIPaneLoader loader = GetUILoader();
        if (loader == null || loader.GetUIGameObject() == null)
        {
            return null;
        }
        T view = loader.gameView as T;
        if (view == null)
        {
            view = loader.GetUIGameObject().GetComponent<T>();
        }
        return view;
    }

    /// <summary>
    /// The loader of this view tag: the global handler's for a shareView controller, else the
    /// current scene's; the other handler is tried when the first has none.
    /// </summary>
    public UIPaneLoader GetUILoader()
    {
        if (mType == ControllerType.shareLogic || GameApp.Inst == null)
        {
            return null;
        }
        UILoaderRegistHandler global = GameApp.Inst.globalloaderRegistHandler;
        SceneManagerBase sceneMgr = GameApp.Inst.CurrSceneMgr;
        UILoaderRegistHandler scene = sceneMgr != null ? sceneMgr.loaderRegistHandler : null;
        UILoaderRegistHandler first = mType == ControllerType.shareView ? global : scene;
        UILoaderRegistHandler second = mType == ControllerType.shareView ? scene : global;
        UIPaneLoader loader = first != null ? first.GetViewUI(mViewTag) : null;
        if (loader == null && second != null)
        {
            loader = second.GetViewUI(mViewTag);
        }
        return loader;
    }

    public int GetViewMinDepth()
    {
        UIPaneLoader loader = GetUILoader();
        if (loader == null || loader.gameView == null)
        {
            return UIDefaultDepth.DEFAULT_MIN_DEPTH;
        }
        return loader.gameView.minDepth;
    }

    /// <summary>
    /// The global register is asked first, then the current state's.
    /// </summary>
    public T GetController<T>(GameViewTag tag) where T : GameBaseController
    {
        GameBaseController controller = null;
        UIControllerRegistHandler global = GlobalRegister();
        if (global != null)
        {
            controller = global.GetRegistController(tag);
        }
        if (controller == null)
        {
            UIControllerRegistHandler state = StateRegister();
            if (state != null)
            {
                controller = state.GetRegistController(tag);
            }
        }
        if (controller == null)
        {
            LogWrapper.LogError("controller is not registered: " + tag);
        }
        return controller as T;
    }

    public T GetGameModule<T>() where T : class
    {
        return GameApp.Inst.ModuleMgr.GetModule<T>();
    }

    /// <summary>
    /// Closes every open view of the current state and the global views, except the given tags.
    /// </summary>
    public void CloseAllView(params GameViewTag[] tags)
    {
        UIControllerRegistHandler state = StateRegister();
        if (state != null)
        {
            state.CloseAllView(tags);
        }
        UIControllerRegistHandler global = GlobalRegister();
        if (global != null && global != state)
        {
            global.CloseAllView(tags);
        }
    }

    /// <summary>
    /// Adds or removes a listener for the views of the current state opening and closing.
    /// </summary>
    public void ListenViewActiveChangeEvent(UIControllerRegistHandler.OnControllerViewActiveHasChange handler, bool listen)
    {
        UIControllerRegistHandler state = StateRegister();
        if (state == null)
        {
            return;
        }
        if (listen)
        {
            state.onControllerViewActiveHasChange += handler;
        }
        else
        {
            state.onControllerViewActiveHasChange -= handler;
        }
    }

    private static UIControllerRegistHandler StateRegister()
    {
        if (GameApp.Inst == null || GameApp.Inst.StateMgr == null)
        {
            return null;
        }
        GameStateHandlerBase state = GameApp.Inst.StateMgr.GetCurrentState();
        return state != null ? state.controllerRegister : null;
    }

    private static UIControllerRegistHandler GlobalRegister()
    {
        if (GameApp.Inst == null)
        {
            return null;
        }
        return GameApp.Inst.globalControllerRegister;
    }
}
