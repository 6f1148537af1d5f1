/*
 * Shows a lobby countdown label for the world boss: the time until the activity opens or, while it
 * is open, the time until it ends. Each time the countdown finishes, CalcState reads the server's
 * seconds of the day again and picks the state anew, so the label cycles between the two states on
 * its own. The label is placed beside a building item by a fixed offset.
 */
using UnityEngine;
using System;

public class UIBossLobbyEntry : MonoBehaviour {

    public enum State
    {
        CD_Open , // 没有开启， 显示CD时间
        Opening , 
    }

    private State state;

    public UITimeCountDownLabel cdActivityOpen;
    public UILabel label;

    private int activityOpenSeconds;
    private int activityEndSeconds;
    private int startCdOpenTime;

    private GameObject ojBuildingItem;
    private GameObject ojBuiding;

    /// <summary>
    /// Added to the reference local position in both UpdatePos and SetToBossLabelChild.
    /// </summary>
    public Vector3 posOffset = new Vector3(140 , 0 , 0);

    /// <summary>
    /// Must run once to hook OnCdFinish and show the first countdown; the building objects are kept
    /// for UpdatePos.
    /// </summary>
    public void SetData(GameObject ojBuildingItem , GameObject ojBuiding)
    {
        this.ojBuildingItem = ojBuildingItem;
        this.ojBuiding = ojBuiding;

        cdActivityOpen.onCountFinishHandler = this.OnCdFinish;

        CalcState();
    }

    private void CalcState()
    {
        IWorldBoss module = GameApp.Inst.ModuleMgr.GetModule<IWorldBoss>();

        module.GetOpenTime(out activityOpenSeconds, out activityEndSeconds);
        int todaySeconds = TimeUtil.GetServerTodaySeconds();

        // Here the end second is exclusive, so at activityEndSeconds the label already counts
        // toward the next opening.
        if (todaySeconds >= activityOpenSeconds && todaySeconds < activityEndSeconds)
        {
            SetState(State.Opening , todaySeconds);
            return;
        }

        SetState(State.CD_Open , todaySeconds);
    }

    private void SetState(State s , int todayCurSeconds)
    {
        state = s;
        if(state == State.CD_Open)
        {
            cdActivityOpen.SetValue(GetOpenCountDown(todayCurSeconds) , true);
            label.text = LanguageMgr.languageData.boss_after_open;
        }
        else if (state == State.Opening)
        {
            cdActivityOpen.SetValue(GetOverCountDown(todayCurSeconds), true);
            label.text = LanguageMgr.languageData.boss_after_final;
        }
    }

    private void OnCdFinish()
    {
        CalcState();
    }

    /// <summary>
    /// Same arithmetic as the window's open countdown. Open 43200 and now 43000 give 201; now 50000
    /// gives 79601, the wait for the next day's opening.
    /// </summary>
    private int GetOpenCountDown(int todayCurSeconds)
    {
        int result = 0;

        if (todayCurSeconds < activityOpenSeconds)
        {
            result = activityOpenSeconds - todayCurSeconds;
        }
        else
        {
            result = 24 * 3600 - todayCurSeconds + activityOpenSeconds;
        }

        result += 1;

        if (result <= 0)
        {
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// For example, end 72000 and now 71990 give 11; the result is never less than 1.
    /// </summary>
    private int GetOverCountDown(int todayCurSeconds)
    {
        int result = activityEndSeconds - todayCurSeconds;
        result += 1;
        if (result <= 0)
        {
            result = 1;
        }
        return result;
    }

    private int GetTodaySeconds()
    {
        TimeSpan ts = DateTime.Now - DateTime.Today;
        int result = (int)(ts.Ticks / TimeSpan.TicksPerSecond);
        return result;
    }

    /// <summary>
    /// Follows the building item's local position if one was given.
    /// </summary>
    public void UpdatePos()
    {
        if(ojBuildingItem != null)
        {
            transform.localPosition = ojBuildingItem.transform.localPosition + posOffset;
        }
    }

    /// <summary>
    /// Moves this label next to bossLabelTrans under the same parent, resetting scale and rotation.
    /// </summary>
    public void SetToBossLabelChild(Transform bossLabelTrans)
    {
        transform.parent = bossLabelTrans.parent;
        transform.localScale = Vector3.one;
        transform.localPosition = bossLabelTrans.localPosition + posOffset;
        transform.localRotation = Quaternion.identity;
    }
}
