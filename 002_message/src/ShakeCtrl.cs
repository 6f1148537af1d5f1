/*
 * Moves the transform from a given local position with GoKitLite's built-in position tween instead
 * of a custom action.
 */
using UnityEngine;
using Prime31.GoKitLite;


/// <summary>
/// Shake control.
/// </summary>
public class ShakeCtrl : GokitCtrlBase {

    public enum Axis {
        X,
        Y,
        Z,
        All
    }

    public Vector3 from;
    public Vector3 to;
    public Axis axis = Axis.All;

    protected override void Begin() 
    {
        // Hands to as the start point to localPositionFrom, then adds delay, easing and looping;
        // the extra 0f goes straight to setLoopType.
        mTweenId = GoKitLite.instance.localPositionFrom(this.transform,duration,to).setDelay(delay).setEaseFunction(mEasingFunc)
            .setLoopType(this.loopType, loopNum, 0f).getId();
    }


    /// <summary>
    /// check Shake Ctrl is alive
    /// </summary>
    /// <returns>true alive,false, not alive</returns>
    public bool IsPlaying()
    {
        Prime31.GoKitLite.GoKitLite.Tween t = Prime31.GoKitLite.GoKitLite.instance.getActiveTween(mTweenId);
        if (t != null)
        {
            return true;
        }

        return false;
    }
}
