// Replaces the iTween plug-in: MoveTo and RotateFrom driven by a Hashtable of arguments.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Each call adds an iTween component to the target that moves or turns it over "time" seconds (1 by
/// default) and removes itself at the end, after sending "oncomplete" to "oncompletetarget" (the
/// target by default). "islocal" tweens the local position or rotation, else the world one.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear
    }

    private enum Kind
    {
        Move,
        Rotate
    }

    private Kind mKind;
    private bool mIsLocal;
    private float mTime = 1f;
    private float mElapsed;
    private EaseType mEaseType;
    private string mOnComplete;
    private GameObject mOnCompleteTarget;
    private Vector3 mPositionFrom;
    private Vector3 mPositionTo;
    private Quaternion mRotationFrom;
    private Quaternion mRotationTo;

    /// <summary>
    /// An odd trailing argument is dropped in this stub, where iTween logs an error and returns
    /// null.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, Kind.Move, args);
        Transform trans = target.transform;
        tween.mPositionFrom = tween.mIsLocal ? trans.localPosition : trans.position;
        tween.mPositionTo = tween.mPositionFrom;
        if (args.Contains("position"))
        {
            // Only "position" sets the goal here; iTween's x, y, z, path and speed keys for MoveTo
            // are ignored.
            tween.mPositionTo = (Vector3)args["position"];
        }
    }

    /// <summary>
    /// Turns the target to the given angles at once and back to its present rotation over the time.
    /// </summary>
    public static void RotateFrom(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, Kind.Rotate, args);
        Transform trans = target.transform;
        tween.mRotationTo = tween.mIsLocal ? trans.localRotation : trans.rotation;
        Vector3 angles = tween.mRotationTo.eulerAngles;
        SetAxes(ref angles, args);
        tween.mRotationFrom = Quaternion.Euler(angles);
        tween.Apply(0f);
    }

    /// <summary>
    /// Keys not read here, such as "delay", are ignored in this stub, while iTween honours them.
    /// </summary>
    private static iTween Launch(GameObject target, Kind kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.mKind = kind;
        tween.mOnCompleteTarget = target;
        if (args.Contains("islocal"))
        {
            tween.mIsLocal = (bool)args["islocal"];
        }
        if (args.Contains("time"))
        {
            tween.mTime = Convert.ToSingle(args["time"]);
        }
        if (args.Contains("easetype"))
        {
            tween.mEaseType = (EaseType)args["easetype"];
        }
        if (args.Contains("oncomplete"))
        {
            tween.mOnComplete = (string)args["oncomplete"];
        }
        if (args.Contains("oncompletetarget"))
        {
            tween.mOnCompleteTarget = (GameObject)args["oncompletetarget"];
        }
        return tween;
    }

    private static void SetAxes(ref Vector3 value, Hashtable args)
    {
        if (args.Contains("x"))
        {
            value.x = Convert.ToSingle(args["x"]);
        }
        if (args.Contains("y"))
        {
            value.y = Convert.ToSingle(args["y"]);
        }
        if (args.Contains("z"))
        {
            value.z = Convert.ToSingle(args["z"]);
        }
    }

    /// <summary>
    /// Every tween runs linearly in this stub whatever "easetype" says; iTween eases by the type
    /// given, with easeOutExpo as its default.
    /// </summary>
    private float Ease(float fraction)
    {
        // linear is the only ease type.
        return fraction;
    }

    private void Apply(float fraction)
    {
        float eased = Ease(fraction);
        if (mKind == Kind.Move)
        {
            Vector3 position = Vector3.LerpUnclamped(mPositionFrom, mPositionTo, eased);
            if (mIsLocal)
            {
                transform.localPosition = position;
            }
            else
            {
                transform.position = position;
            }
        }
        else
        {
            Quaternion rotation = Quaternion.SlerpUnclamped(mRotationFrom, mRotationTo, eased);
            if (mIsLocal)
            {
                transform.localRotation = rotation;
            }
            else
            {
                transform.rotation = rotation;
            }
        }
    }

    void Update()
    {
        mElapsed += Time.deltaTime;
        float fraction = mTime > 0f ? Mathf.Clamp01(mElapsed / mTime) : 1f;
        Apply(fraction);
        if (fraction < 1f)
        {
            return;
        }
        Destroy(this);
        if (mOnComplete != null && mOnCompleteTarget != null)
        {
            mOnCompleteTarget.SendMessage(mOnComplete, null, SendMessageOptions.DontRequireReceiver);
        }
    }
}
