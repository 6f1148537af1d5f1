// Replaces NGUI: UIRect, the base of widgets and panels (transform cache, alpha chain, parent).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    Transform mTrans;

    public Transform cachedTransform
    {
        get
        {
            if (mTrans == null)
            {
                mTrans = transform;
            }
            return mTrans;
        }
    }

    public abstract float alpha { get; set; }

    // Alpha as drawn: this rect's times its parents'.
    public abstract float finalAlpha { get; }

    // The nearest rect above this one in the tree.
    public UIRect parent
    {
        get
        {
            Transform t = cachedTransform.parent;
            return t != null ? NGUITools.FindInParents<UIRect>(t) : null;
        }
    }

    // Anchors are not kept: a rect keeps the position and size it was given.
    public virtual void UpdateAnchors()
    {
    }
}
