/*
 * Shows the tower buttons for a window state: reset and sweep while idle or after all floors pass,
 * stop-sweep and finish-now while sweeping.
 */
using UnityEngine;

public class TowerOperationPanel {
    public UIButton btnReset;
    public UIButton btnSweep;
    public UIButton btnStopSweep;
    public UIButton btnNowFinished;

    public void SetData(TowerWindow.State windowState)
    {
        // The two button pairs are mutually exclusive, so for each of the three states exactly one
        // pair is visible.
        switch (windowState)
        {
            case TowerWindow.State.normal:
            case TowerWindow.State.allPass:
                NGUITools.SetActive(btnReset.gameObject, true);
                NGUITools.SetActive(btnSweep.gameObject, true);
                NGUITools.SetActive(btnStopSweep.gameObject, false);
                NGUITools.SetActive(btnNowFinished.gameObject, false);
                break;
            case TowerWindow.State.sweep:
                NGUITools.SetActive(btnReset.gameObject, false);
                NGUITools.SetActive(btnSweep.gameObject, false);
                NGUITools.SetActive(btnStopSweep.gameObject, true);
                NGUITools.SetActive(btnNowFinished.gameObject, true);
                break;
        }
    }
}
