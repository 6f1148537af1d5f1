// Replaces NGUI: NGUIMath, pivots, angles and the bounds of the widgets under a transform.
using UnityEngine;

public static class NGUIMath
{
    // Left 0, centre 0.5, right 1; bottom 0, middle 0.5, top 1.
    public static Vector2 GetPivotOffset(UIWidget.Pivot pv)
    {
        Vector2 v = Vector2.zero;
        if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom)
        {
            v.x = 0.5f;
        }
        else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight)
        {
            v.x = 1f;
        }
        if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right)
        {
            v.y = 0.5f;
        }
        else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight)
        {
            v.y = 1f;
        }
        return v;
    }

    // The angle in degrees brought into -180..180.
    public static float WrapAngle(float angle)
    {
        while (angle > 180f)
        {
            angle -= 360f;
        }
        while (angle < -180f)
        {
            angle += 360f;
        }
        return angle;
    }

    public static Bounds CalculateRelativeWidgetBounds(Transform trans)
    {
        return CalculateRelativeWidgetBounds(trans, trans, false);
    }

    public static Bounds CalculateRelativeWidgetBounds(Transform trans, bool considerInactive)
    {
        return CalculateRelativeWidgetBounds(trans, trans, considerInactive);
    }

    // The box around every widget under content (itself included), in relativeTo's space.
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, bool considerInactive)
    {
        if (content == null || relativeTo == null)
        {
            return new Bounds(Vector3.zero, Vector3.zero);
        }
        UIWidget[] widgets = content.GetComponentsInChildren<UIWidget>(considerInactive);
        bool any = false;
        Vector3 min = Vector3.zero;
        Vector3 max = Vector3.zero;
        for (int i = 0; i < widgets.Length; ++i)
        {
            UIWidget w = widgets[i];
            if (!considerInactive && (!w.enabled || !w.gameObject.activeInHierarchy))
            {
                continue;
            }
            Vector3[] corners = w.localCorners;
            for (int j = 0; j < 4; ++j)
            {
                Vector3 p = relativeTo.InverseTransformPoint(w.cachedTransform.TransformPoint(corners[j]));
                if (!any)
                {
                    min = p;
                    max = p;
                    any = true;
                }
                else
                {
                    min = Vector3.Min(min, p);
                    max = Vector3.Max(max, p);
                }
            }
        }
        if (!any)
        {
            return new Bounds(Vector3.zero, Vector3.zero);
        }
        Bounds b = new Bounds(min, Vector3.zero);
        b.Encapsulate(max);
        return b;
    }

    // The share of the remaining way a spring covers in one step: exponential approach.
    public static float SpringLerp(float strength, float deltaTime)
    {
        // This is a closed form with no cap on deltaTime. NGUI's version caps deltaTime at one
        // second and lerps once per whole millisecond, which gives 1 - (1 - 0.001·strength)^ms.
        // For strength 10 and 0.1 s, this gives about 0.632 here and 1 - 0.99^100 ≈ 0.634 in NGUI.
        return 1f - Mathf.Exp(-strength * Mathf.Max(0f, deltaTime));
    }
}
