/*
 * One cover request in UIGameMaskPanel's list: the depth and click handler to restore when a later
 * view's mask closes.
 */
using UnityEngine;

public class ViewCoverMask
{
    public GameViewTag mViewTag;
    /// <summary>
    /// 遮罩层级
    /// </summary>
    public int mDepth;
    /// <summary>
    /// 点击遮罩后事件
    /// </summary>
    public ControllerVoidDelegate mMaskClickHandler;

    public ViewCoverMask(GameViewTag viewTag,int depth, ControllerVoidDelegate maskClickHandler)
    {
        mViewTag = viewTag;
        mDepth = depth;
        mMaskClickHandler = maskClickHandler;
    }


}
