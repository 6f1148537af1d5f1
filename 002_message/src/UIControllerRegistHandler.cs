/*
 * Maps each GameViewTag to one controller and passes itself to the controller's Init, so the
 * controller is tied to this registry. It also exposes the alive and cached controller lists; this
 * class only reads and clears them. CloseAllView hides every alive view except the tags passed in.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIControllerRegistHandler
{
    private Dictionary<GameViewTag, GameBaseController> controllerDic = new Dictionary<GameViewTag, GameBaseController>();

    private List<GameBaseController> mAliveControllerList = new List<GameBaseController>();
    public List<GameBaseController> aliveViewList
    {
        get
        {
            return mAliveControllerList;
        }
    }

    private List<GameBaseController> mCacheControllerList = new List<GameBaseController>();
    public List<GameBaseController> cacheViewList
    {
        get
        {
            return mCacheControllerList;
        }
    }

    public delegate void OnControllerViewActiveHasChange(GameViewTag viewTag, bool active);

    public OnControllerViewActiveHasChange onControllerViewActiveHasChange;

    public void ClearRegistControllerHandler()
    {
        controllerDic.Clear();
        mAliveControllerList.Clear();
        mCacheControllerList.Clear();
    }

    public void RegistControllerHandler(GameBaseController c, GameViewTag viewTag, GameBaseController.ControllerType type)
    {
        // If the tag is already registered, the first controller stays and the new one is neither
        // initialised nor stored; a warning is logged.
        if (!controllerDic.TryGetValue(viewTag, out GameBaseController registedC))
        {
            c.Init(viewTag, this, type);
            controllerDic.Add(viewTag, c);
        }
        else
        {
            LogWrapper.LogWarning("controller" + c + "has registe!");
        }
    }

    public GameBaseController GetRegistController(GameViewTag viewTag)
    {
        if (controllerDic.TryGetValue(viewTag, out GameBaseController c))
        {
            return c;
        }

        // Unregistered tags yield null, so callers must check the result.
        return null;
    }

    /// <summary>
    /// 排除tags其他的都关闭
    /// </summary>
    /// <param name="tags"></param>
    public void CloseAllView(params GameViewTag[] tags)
    {
        // With no tags passed, the filter matches nothing and every alive view is closed.
        ClearView(aliveViewList,tags);
    }

    private void ClearView(List<GameBaseController> curViewList,GameViewTag[] tags)
    {
        // Walks backwards so that the indices still to visit stay valid if closing a view removes
        // its entry from the list.
        for (int i = curViewList.Count-1;i>=0;i--)
        {
            if (!FilterTags(tags, curViewList[i].viewTag))
            {
                LogWrapper.LogInfo("关闭"+ curViewList[i].viewTag);
                curViewList[i].SetViewActive(false);
            }
        }
    }

    /// <summary>
    /// Linear membership test: true when the tag appears anywhere in the filter array.
    /// </summary>
    private bool FilterTags(GameViewTag[] filterTags,GameViewTag tag)
    {
        int c = filterTags.Length;
        for (int i=0;i< c;i++)
        {
            if (tag == filterTags[i])
            {
                return true;
            }
        }

        return false;
    }
}
