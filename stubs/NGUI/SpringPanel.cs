// Replaces NGUI: SpringPanel, pulls a scrolled panel's content to a position, keeping the clipped area where it was.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    UIPanel mPanel;

    void Update()
    {
        if (mPanel == null)
        {
            mPanel = GetComponent<UIPanel>();
        }
        Vector3 before = transform.localPosition;
        Vector3 after = Vector3.Lerp(before, target, NGUIMath.SpringLerp(strength, RealTime.deltaTime));
        bool done = (target - after).sqrMagnitude < 0.01f;
        if (done)
        {
            after = target;
            enabled = false;
        }
        Move(after - before);
        if (done && onFinished != null)
        {
            onFinished();
        }
    }

    // Moves the content while the clipped area stays put on screen.
    void Move(Vector3 offset)
    {
        transform.localPosition += offset;
        if (mPanel != null)
        {
            Vector2 co = mPanel.clipOffset;
            co.x -= offset.x;
            co.y -= offset.y;
            mPanel.clipOffset = co;
        }
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = NGUITools.AddMissingComponent<SpringPanel>(go);
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}
