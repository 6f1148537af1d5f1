/*
 * Static helpers: one parents a transform and resets its local pose, the other interpolates
 * vectors with optional clamping.
 */
using UnityEngine;
using System.Linq;

public class GameHelper
{
    /// <summary>
    /// 绑定物体在父节点的原点上
    /// </summary>
    /// <param name="parent">Parent.</param>
    /// <param name="child">Child.</param>
    public static void AttachObjectAtOrigin(Transform parent, Transform child, bool allLayerWithParent = false, bool keepScale = false)
    {
        // Setting parent keeps the world pose, so the next lines reset the local pose to the
        // parent's origin.
        child.parent = parent; 
        child.localPosition = Vector3.zero;
        if (!keepScale)
            child.localScale = Vector3.one;
        child.localRotation = Quaternion.identity;

        if (allLayerWithParent)
        {
            // True includes inactive descendants; the result also contains the child itself.
            var ts = child.GetComponentsInChildren<Transform>(true);
            foreach (var t in ts)
                t.gameObject.layer = parent.gameObject.layer;
        }
    }

    /// <summary>
    /// 用于Lerp时取值的函数
    /// </summary>
    /// <param name="from">起始值</param>
    /// <param name="to">结束值</param>
    /// <param name="time">当前取值时间</param>
    /// <returns></returns>
    public static Vector3 Lerp(Vector3 from, Vector3 to, float time, bool restrictTimeTo01 = false)
    {
        // Only this branch clamps: from (0,0,0) to (1,0,0) at time 2 gives (1,0,0) here but
        // (2,0,0) below.
        if (restrictTimeTo01)
        {
            return Vector3.Lerp(from, to, time);
        }
        else
        {
            Vector3 chg = to - from;
            return from + chg * time;
        }
    }
}
