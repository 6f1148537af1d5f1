/*
 * Negates each trail's time, then restores it about 0.01 seconds later through Invoke.
 */
using System.Collections.Generic;
using UnityEngine;

class TrailRendererRester : MonoBehaviour
{
    List<TrailRenderer> trails { get; set; }

    public void Reset(List<TrailRenderer> trList)
    {
        // A second call while a restore is pending cancels it and restores the earlier list now,
        // before the field is overwritten.
        if (IsInvoking("ResetTrails"))
        {
            LogWrapper.LogWarning("Trail rester is already invoking");
            CancelInvoke();
            ResetTrails();
        }
        
        trails = trList;
        foreach (var tr in trList)
        {
            tr.time = -tr.time;
        }
        Invoke("ResetTrails", 0.01f);
    }

    void ResetTrails()
    {
        foreach (var tr in trails)
        {
            if (tr.time < 0f) tr.time = -tr.time;
        }
        trails = null;
    }
}
