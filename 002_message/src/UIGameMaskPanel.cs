/*
 * Drives one shared mask panel for several views at once. Each view that asks for a cover gets a
 * ViewCoverMask entry holding its depth and click handler. The newest request sets the panel's
 * depth and current handler. When a view drops its cover, the panel falls back to the last
 * remaining entry, or hides once none are left. Clicking the mask fires the current handler at
 * most once.
 */
using UnityEngine;
using System.Collections.Generic;
using ArtSharedDll;
public class UIGameMaskPanel : MonoBehaviour
{
    private UISprite mMaskSpr;
    public ControllerVoidDelegate onGameMaskPanelClickHandler;
    private UIPanel mPanel;
    private List<ViewCoverMask> mCurMaskViewList = new List<ViewCoverMask>();
    private UIEventListener eL;

    // Use this for initialization
    void Start()
    {
        mMaskSpr = GetComponentInChildren<UISprite>();
        eL = UIEventListener.Get(mMaskSpr.gameObject);
        eL.onClick = (go) =>
        {
            // The handler is copied and cleared before it is called. It runs once per assignment,
            // and if it sets a new handler (for example through MaskCover), that new one is kept.
            if (onGameMaskPanelClickHandler != null)
            {
                ControllerVoidDelegate handler = onGameMaskPanelClickHandler;
                onGameMaskPanelClickHandler = null;
                handler();
            }
        };
        // Picks the click sound at start-up to match whether a handler is already set.
        SetEventListenerParam();
        mPanel = GetComponent<UIPanel>();
    }

    public int depth
    {
        set
        {
            // MaskCover can run before Start has cached the panel, so the setter fetches it on
            // demand.
            if (null == mPanel)
            {
                mPanel = GetComponent<UIPanel>();
            }

            mPanel.depth = value;
        }
    }

    /// <summary>
    /// 重置
    /// 状态重置
    /// </summary>
    public void Clear()
    {
        // Forgets every cover entry and hides the panel, whatever views had asked for it.
        mCurMaskViewList.Clear();

        NGUITools.SetActive(this.gameObject, false);
    }

    /// <summary>
    /// 设置覆盖屏效果
    /// </summary>
    /// <param name="active"></param>
    /// <param name="minDepth"></param>
    /// <param name="viewTag"></param>
    /// <param name="mOnCoverMaskClickHandler"></param>
    public void MaskCover(bool active, int minDepth, GameViewTag viewTag, ControllerVoidDelegate mOnCoverMaskClickHandler)
    {
        if (active)
        {
            // 每次都需要设置层级
            if (mCurMaskViewList.FindAll((p) => { return p.mViewTag == viewTag; }).Count == 0)
            {
                // A second request from the same tag adds no entry, so its stored depth and
                // handler stay as first given, though the panel itself still takes the new values
                // below.
                mCurMaskViewList.Add(new ViewCoverMask(viewTag, minDepth, mOnCoverMaskClickHandler));
            }
           
            this.depth = minDepth;
            NGUITools.SetActive(this.gameObject, active);
            this.onGameMaskPanelClickHandler = mOnCoverMaskClickHandler;
        }
        else
        {
            // 关闭的时候就是排除当前tag，剩下最后一个显示
            mCurMaskViewList.RemoveAll((p) => { return p.mViewTag == viewTag; });
            if (mCurMaskViewList.Count == 0)
            {
                NGUITools.SetActive(this.gameObject, active);
                this.onGameMaskPanelClickHandler = null;
            }
            else
            {
                // The last entry is the most recently added of those left. Example: A covers at
                // depth 10, then B at 20; when B closes, the panel returns to depth 10 with A's
                // handler.
                ViewCoverMask viewCoverMask = mCurMaskViewList[mCurMaskViewList.Count - 1];
                this.depth = viewCoverMask.mDepth;
                this.onGameMaskPanelClickHandler = viewCoverMask.mMaskClickHandler;
            }
        }

        // Runs after every change, so the mask plays a click sound only while a handler is set.
        SetEventListenerParam();
    }

    /// <summary>
    /// 设置listener里的参数
    /// </summary>
    private void SetEventListenerParam()
    {
        if (null != eL)
        {
            if (this.onGameMaskPanelClickHandler != null)
            {
                eL.clickSound = UISound.Click_Btn1;
            }
            else
            {
                eL.clickSound = UISound.Sound_None;
            }
        }
    }

    /// <summary>
    /// Calls the handler stored for the given tag even if it is not the current one, and leaves the
    /// stored handler in place.
    /// </summary>
    public void HandleMaskClick(GameViewTag tag)
    {
        ViewCoverMask v = mCurMaskViewList.Find((p)=> { return p.mViewTag == tag; });
        if (null != v)
        {
            if (null != v.mMaskClickHandler)
            {
                v.mMaskClickHandler();
            }
        }
    }
}
