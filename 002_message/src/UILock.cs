using UnityEngine;

/// <summary>
/// Blocks touches on every view while locked. The lock is not counted: one UnLock releases it,
/// whoever took it.
/// </summary>
public class UILock : MonoBehaviour
{
    // A full-screen collider above the views (UIDefaultDepth.UILOCK_DEPTH), shown while locked.
    public GameObject lockMask;

    private bool mLocked;
    private string mReason = string.Empty;

    public void Lock()
    {
        Lock(string.Empty);
    }

    public void Lock(string reason)
    {
        mLocked = true;
        mReason = reason ?? string.Empty;
        LogWrapper.LogInfo("UI lock " + mReason);
        if (lockMask != null)
        {
            NGUITools.SetActive(lockMask, true);
        }
    }

    public void UnLock()
    {
        UnLock(string.Empty);
    }

    public void UnLock(string reason)
    {
        if (mLocked)
        {
            LogWrapper.LogInfo("UI unlock " + reason + " (locked for " + mReason + ")");
        }
        mLocked = false;
        mReason = string.Empty;
        if (lockMask != null)
        {
            NGUITools.SetActive(lockMask, false);
        }
    }

    public bool IsLock()
    {
        return mLocked;
    }
}
