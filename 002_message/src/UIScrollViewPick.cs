using UnityEngine;

/// <summary>
/// Centres a scroll view on one of its items: CenterItemPick springs (or jumps) the view so the
/// item sits at the middle of the panel's clip area, then calls onFinished. Items that
/// canCenteredOnHandler refuses are skipped by Recenter.
/// </summary>
public class UIScrollViewPick : MonoBehaviour
{
    public delegate bool CanCenteredOnHandler(Transform target);

    public UIScrollView scrollView;
    public float springStrength = 8f;
    // How far (in panel units) the centred item may drift before it no longer counts as centred.
    public float offCenterThreshold = 50f;

    public SpringPanel.OnFinished onFinished;
    public CanCenteredOnHandler canCenteredOnHandler;

    private GameObject mCenteredObject;

    public GameObject centeredObject
    {
        get { return mCenteredObject; }
    }

    private UIScrollView view
    {
        get
        {
            if (scrollView == null)
            {
                scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
            }
            return scrollView;
        }
    }

    /// <summary>
    /// Centres on the allowed child nearest the panel's centre.
    /// </summary>
    public void Recenter()
    {
        Transform best = null;
        float bestDistance = float.MaxValue;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (!child.gameObject.activeInHierarchy)
            {
                continue;
            }
            if (canCenteredOnHandler != null && !canCenteredOnHandler(child))
            {
                continue;
            }
            float distance = OffCenter(child).sqrMagnitude;
            if (distance < bestDistance)
            {
                bestDistance = distance;
                best = child;
            }
        }
        if (best != null)
        {
            CenterItemPick(best, true);
        }
    }

    public void CenterItemPick(Transform target, bool animate)
    {
        UIScrollView sv = view;
        if (target == null || sv == null)
        {
            return;
        }
        mCenteredObject = target.gameObject;
        Vector3 offset = OffCenter(target);
        if (!sv.canMoveHorizontally)
        {
            offset.x = 0f;
        }
        if (!sv.canMoveVertically)
        {
            offset.y = 0f;
        }
        offset.z = 0f;
        Vector3 pos = sv.transform.localPosition - offset;
        if (animate)
        {
            SpringPanel sp = SpringPanel.Begin(sv.gameObject, pos, springStrength);
            sp.onFinished = onFinished;
        }
        else
        {
            sv.transform.localPosition = pos;
            UIPanel panel = sv.panel;
            if (panel != null)
            {
                Vector2 co = panel.clipOffset;
                panel.clipOffset = new Vector2(co.x + offset.x, co.y + offset.y);
            }
            if (onFinished != null)
            {
                onFinished();
            }
        }
    }

    public bool IsOutThresholdOffCenter()
    {
        if (mCenteredObject == null)
        {
            return true;
        }
        Vector3 offset = OffCenter(mCenteredObject.transform);
        return Mathf.Abs(offset.x) > offCenterThreshold || Mathf.Abs(offset.y) > offCenterThreshold;
    }

    // The target's position relative to the middle of the clip area, in the panel's space.
    private Vector3 OffCenter(Transform target)
    {
        UIScrollView sv = view;
        UIPanel panel = sv != null ? sv.panel : null;
        if (panel == null)
        {
            return Vector3.zero;
        }
        Vector4 clip = panel.finalClipRegion;
        Vector3 local = panel.transform.InverseTransformPoint(target.position);
        return new Vector3(local.x - clip.x, local.y - clip.y, 0f);
    }
}
