// Replaces NGUI: SpringPosition, pulls an object to a position, fast at first and slower as it nears.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public bool worldSpace = false;
    public bool ignoreTimeScale = false;
    public OnFinished onFinished;

    Vector3 position
    {
        get { return worldSpace ? transform.position : transform.localPosition; }
        set
        {
            if (worldSpace)
            {
                transform.position = value;
            }
            else
            {
                transform.localPosition = value;
            }
        }
    }

    void Update()
    {
        float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
        Vector3 pos = position;
        pos = Vector3.Lerp(pos, target, NGUIMath.SpringLerp(strength, delta));
        // Close enough: snap and stop.
        if ((target - pos).sqrMagnitude < 0.01f)
        {
            // The stop distance in this stub is a fixed 0.01 squared units. NGUI scales its stop
            // distance to the distance left when the spring starts.
            pos = target;
            enabled = false;
            position = pos;
            if (onFinished != null)
            {
                onFinished();
            }
            return;
        }
        position = pos;
    }

    public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPosition sp = NGUITools.AddMissingComponent<SpringPosition>(go);
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}
