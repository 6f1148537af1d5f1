/*
 * Maps buff instance ids to visual buff controllers so buffs can be paused, resumed, ticked,
 * triggered and torn down together or by id. Remove and Dispose call each buff's Dispose before
 * dropping it.
 */
namespace ArtSharedDll
{


using System.Collections.Generic;
using UnityEngine;

public class BatchVisualBuffController
{
        Dictionary<int, VisualBuffCtrl> mBuffs = new Dictionary<int, VisualBuffCtrl>();

    public BatchVisualBuffController()
    {

    }

    public void Pause()
    {
        foreach (var kv in mBuffs)
        {
            kv.Value.Pause();
        }
    }

    public void Resume()
    {
        foreach (var kv in mBuffs)
        {
            kv.Value.Resume();
        }
    }

    public void Add(int buffInstId, VisualBuffCtrl buff)
    {
        // A second Add with an id already present is ignored with a warning, and the first
        // controller is kept.
        if (mBuffs.ContainsKey(buffInstId))
        {
            LogWrapper.LogWarning(string.Format("buff inst {0} already added", buffInstId));
            return;
        }
        mBuffs.Add(buffInstId, buff);
    }

    public void Remove(int buffInstId)
    {
        VisualBuffCtrl buffCtrl = null;
        // Unknown ids only log a warning, so a second Remove of the same id just logs.
        if (mBuffs.TryGetValue(buffInstId, out buffCtrl))
        {
            buffCtrl.Dispose();
            mBuffs.Remove(buffInstId);
        }
        else
        {
            LogWrapper.LogWarning(string.Format("buff can't be found when removed, instId is {0}", buffInstId));
        }
    }

    public void Trigger(int buffInstId)
    {
        VisualBuffCtrl buffCtrl = null;
        if (mBuffs.TryGetValue(buffInstId, out buffCtrl))
        {
            buffCtrl.Trigger();
        }
        else
        {
            LogWrapper.LogWarning("can't find buff to trigger, instId is ", buffInstId);
        }
    }

    public void Update(float dt)
    {
        // A buff's Update must not add or remove entries here, since changing a Dictionary while
        // it is being enumerated throws.
        foreach (var kv in mBuffs)
        {
            kv.Value.Update(dt);
        }
    }

    public void Dispose()
    {
        foreach (var kv in mBuffs)
        {
            kv.Value.Dispose();
        }
        mBuffs.Clear();
    }
}
}
