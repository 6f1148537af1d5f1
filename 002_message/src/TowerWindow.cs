/*
 * Drives the main tower screen: the tower graphic, the current floor's boss and info, the fight,
 * sweep, reset and mystic floor buttons, and the sweep countdown. SetData stores floor data
 * through RefreshData, whose state assignment restyles the window via SetState. After a floor is
 * passed, the UI is locked, the tower and head animate in, and the new floor's info replaces the
 * old one about 1.95 seconds later. LockUI, UnLockUI, GetUserGoldCB and GetQuickFinishedGoldCB are
 * invoked without null checks, so the owner must assign them first.
 */
using System.Collections;
using UnityEngine;
using Logic;

public class TowerWindow : UIBasePane {
    /// <summary>
    /// 爬塔层数
    /// </summary>
    public Transform towerTransform;
    /// <summary>
    /// 包含英雄信息的区域
    /// </summary>
    public GameObject headBoxContainer;
    public GameObject headItemObj;
    public UIButton btnRule;
    public UIButton btnBoxAwards;
    public UIButton btnRanking;
    public UIButton btnMysticFloor;
    public UISprite redPointBtnMystic;
    public UILabel btnMysticFloorLabel;

    public TowerInfoPanel infoPanel;
    public CardHeadTexture bossIcon;
    public UIRichText floorInfoLabel;
    public UILabel challengeLabel;

    public UIButton btnReset;
    public UILabel resetRemainNum;
    public GameResourceItem resetCoinNum;
    public UIButton btnSweep;
    public UITimeCountDownLabel sweepTimeCountDown;
    public UIButton btnStopSweep;
    public GameResourceItem quickFinishedResNum;
    public UIButton btnQuickFinished;
    public UIButton btnFight;
    public TowerWindowState windowState;
    public UIVoidDelegate UnLockUI;
    public UIVoidDelegate LockUI;

    public delegate int GetQuickFinishedGold();
    public delegate int GetUserGold();

    public UITimeCountDownLabel.OnTimeCountFinishHandler OnSweepOneFloorFinishedCB;
    public GetQuickFinishedGold GetQuickFinishedGoldCB;
    public GetUserGold GetUserGoldCB;

    public enum State
    {
        normal,
        sweep,
        allPass
    }

    State mState;
    /// <summary>
    /// Setting state always restyles through SetState, even when the value is unchanged.
    /// </summary>
    public State state 
    {
        get { return mState; }
        private set
        {
            mState = value;
            SetState();
        }
    }

    TowerFloor mTowerFloor;
    bool mHaveMysticFloor;
    int mSweepEndTime;
    int mRemainResetCount;
    int mCoinReset;
    int mTotalFloorNum;
    int mHistoryMaxFloor;

    TweenPosition towerPositionTween;

    public void SetData(bool passFloor, TowerFloor towerFloor, bool haveMysticFloor, int sweepEndTime, int remainResetCount, int coinReset, int totalFloorNum, int historyMaxFloor)
    {
        mTotalFloorNum = totalFloorNum;
        // Stored before RefreshData because SetState compares it with the floor id to decide on
        // the sweep button.
        mHistoryMaxFloor = historyMaxFloor;
        if (passFloor)
        {
            // The press-scale hook stays off during the pass animation and is re-added when the
            // coroutine ends.
            btnFight.onStateChange -= OnFightBtnStateChange;
            // The boss icon switches to the new floor now, while resetBossInfo false steps
            // mTowerFloor back to mPreFloor so the info panel and floor labels keep showing the
            // passed floor.
            RefreshData(towerFloor, haveMysticFloor, sweepEndTime, remainResetCount, coinReset, true, false);
            LockUI();
            StartCoroutine(StartCoroutineToDelayFreshData(1.8f, towerFloor, haveMysticFloor, sweepEndTime, remainResetCount, coinReset));
        }
        else
        {
            RefreshData(towerFloor, haveMysticFloor, sweepEndTime, remainResetCount, coinReset);
            // Without the animation the tower is placed straight at (0, -195), the same point the
            // tween ends at.
            towerTransform.localPosition = new Vector3(0, -195, 0);
        }
    }

    public void SetFightBtnState()
    {
        btnFight.onStateChange += OnFightBtnStateChange;
    }

    void OnFightBtnStateChange(UIButtonColor.State state)
    {
        // Guards calls that arrive after the container is destroyed; destroyed Unity objects
        // compare equal to null.
        if (headBoxContainer == null || headBoxContainer.gameObject == null)
        {
            return;
        }
        // Normal and Disabled restore full size; any other button state shrinks the head box to
        // 85% over 0.15 s.
        if (state == UIButtonColor.State.Normal || state == UIButtonColor.State.Disabled)
        {
            TweenScale.Begin(headBoxContainer.gameObject, 0.15f, new Vector3(1, 1, 1));
        }
        else
        {
            TweenScale.Begin(headBoxContainer.gameObject, 0.15f, new Vector3(0.85f, 0.85f, 1));
        }
    }

    void PlayNextFloorAni(float playTime)
    {
        // The tower moves for 0.8 s, then the head rises from y = -381 to -12 over the rest: with
        // playTime 1.8 that is 1.0 s.
        float towerTime = 0.8f;
        towerPositionTween = TweenPosition.Begin(towerTransform.gameObject, towerTime, new Vector3(0, -195, 0));
        EventDelegate.Set(towerPositionTween.onFinished, () =>
        {
            NGUITools.SetActive(btnFight.gameObject, true);
            NGUITools.SetActive(floorInfoLabel.gameObject, true);
            headItemObj.transform.localPosition = new Vector3(0, -381, 0);
            NGUITools.SetActive(headItemObj, true);
            TweenPosition towerPositionHeadTween = TweenPosition.Begin(headItemObj, playTime - towerTime, new Vector3(0, -12, 0));
            towerPositionHeadTween.method = UITweener.Method.ElasticEaseInOut;
        });
    }

    public void BeginSweep(int oneFloorEndTime)
    {
        // Each sweep restarts the dots from none.
        pointNum = 0;
        // Countdown seconds are clamped at 0: an end 30 s from now gives 30, an end already passed
        // gives 0.
        sweepTimeCountDown.SetValue(Mathf.Max(0, oneFloorEndTime - TimeUtil.GetNowUnixTicks()), true);
        quickFinishedResNum.SetData(GetQuickFinishedGoldCB(), GetUserGoldCB());
        // Cancelling first keeps repeated BeginSweep calls from stacking timers; the label then
        // updates every 0.5 s, starting after 1 s.
        CancelInvoke("OnTimeUpdateHandler");
        InvokeRepeating("OnTimeUpdateHandler", 1, 0.5f);
    }

    void OnTimeUpdateHandler()
    {
        if (state == State.sweep)
        {
            challengeLabel.text = string.Format(LanguageMgr.languageData.tower_challengeState, PointString());
        }
        else
        {
            // The repeat stops itself once the window leaves the sweep state.
            CancelInvoke("OnTimeUpdateHandler");
        }
    }

    int pointNum = 0;

    /// <summary>
    /// Cycles through "", ".", "..", "..." and back: pointNum counts 0 to 3, and reaching 4 resets
    /// it to 0 before the string is built.
    /// </summary>
    string PointString()
    {
        string point = string.Empty;
        if (pointNum > 3)
        {
            pointNum = 0;
        }
        for (int i = 0; i < pointNum; i++)
        {
            point += ".";
        }
        pointNum++;
        return point;
    }

    IEnumerator StartCoroutineToDelayFreshData(float time, TowerFloor towerFloor, bool haveMysticFloor, int sweepEndTime, int remainResetCount, int coinReset)
    {
        NGUITools.SetActive(headItemObj, false);
        NGUITools.SetActive(btnFight.gameObject, false);
        NGUITools.SetActive(floorInfoLabel.gameObject, false);
        // Pauses 0.15 s after hiding the head, fight button and floor label, before the tower
        // moves.
        yield return new WaitForSeconds(0.15f);
        PlayNextFloorAni(time);
        // Waiting the full time makes the head tween (0.15 + 0.8 + 1.0 s) end as the new floor's
        // data is applied.
        yield return new WaitForSeconds(time);
        // The boss icon was already set, so only the new floor's info and labels are applied now.
        RefreshData(towerFloor, haveMysticFloor, sweepEndTime, remainResetCount, coinReset, false, true);
        UnLockUI();
        btnFight.onStateChange += OnFightBtnStateChange;
    }

    void RefreshData(TowerFloor towerFloor, bool haveMysticFloor, int sweepEndTime, int remainResetCount, int coinReset, bool resetBossIcon = true, bool resetBossInfo = true)
    {
        mTowerFloor = towerFloor;
        mHaveMysticFloor = haveMysticFloor;
        mSweepEndTime = sweepEndTime;
        mRemainResetCount = remainResetCount;
        mCoinReset = coinReset;

        // A null floor means every floor is passed.
        if (mTowerFloor != null)
        {
            if (resetBossIcon)
            {
                bossIcon.SetData(mTowerFloor.mBossTemplate.mHead, "UI/HeadIcon/", 3);
            }
            if (resetBossInfo)
            {
                infoPanel.SetData(mTowerFloor);
            }
            else
            {
                if (mTowerFloor.mPreFloor != null)
                {
                    mTowerFloor = mTowerFloor.mPreFloor;
                    infoPanel.SetData(mTowerFloor);
                }
            }
            // An end time still in the future means a sweep is running; an end time at or before
            // now gives the normal state.
            state = mSweepEndTime <= TimeUtil.GetNowUnixTicks() ? State.normal : State.sweep;
        }
        else
        {
            state =State.allPass;
        }
        SetMysticFloorState(mHaveMysticFloor);
        resetRemainNum.text = string.Format(LanguageMgr.languageData.tower_remainNum, mRemainResetCount);
        resetCoinNum.SetData(mCoinReset, GetUserGoldCB());
        // With 0 resets left the gold cost shows instead of the remaining count; with 2 left only
        // the count shows.
        NGUITools.SetActive(resetCoinNum.gameObject, mRemainResetCount < 1);
        NGUITools.SetActive(resetRemainNum.gameObject, mRemainResetCount > 0);
    }

    public void SetMysticFloorState(bool haveMysticFloor)
    {
        btnMysticFloorLabel.text = haveMysticFloor ? LanguageMgr.languageData.tower_mysteryFloor : LanguageMgr.languageData.tower_buyMysteryFloor;
        NGUITools.SetActive(redPointBtnMystic.gameObject, haveMysticFloor);
    }

    void SetState()
    {
        // Passes the state name to TowerWindowState, which styles by TowerWindow.State values.
        windowState.styleState = mState.ToString();

        switch (mState)
        {
            case State.normal:
                // Sweep is offered only up to the best floor ever reached: floor 12 with a best of
                // 15 shows it, floor 16 hides it.
                NGUITools.SetActive(btnSweep.gameObject, mTowerFloor.mFloorId <= mHistoryMaxFloor);
                floorInfoLabel.text = string.Format(LanguageMgr.languageData.tower_floorNumDesc, NumHtml(mTowerFloor.mFloorId));
                challengeLabel.text = string.Format(LanguageMgr.languageData.tower_clickChallenge);
                btnFight.isEnabled = true;
                break;

            case State.sweep:
                floorInfoLabel.text = string.Format(LanguageMgr.languageData.tower_floorNumDesc, NumHtml(mTowerFloor.mFloorId));
                challengeLabel.text = string.Format(LanguageMgr.languageData.tower_challengeState, "...");
                // Fighting is disabled while sweeping and after all floors pass.
                btnFight.isEnabled = false;
                break;

            case State.allPass:
                NGUITools.SetActive(btnSweep.gameObject, true);
                floorInfoLabel.text = string.Format(LanguageMgr.languageData.tower_topFloorTips, mTotalFloorNum);
                challengeLabel.text = string.Format(LanguageMgr.languageData.tower_newBoss);
                btnFight.isEnabled = false;
                break;
        }
    }

    string NumHtml(int num)
    {
        // Wraps the floor number in a font tag for the UIRichText floor label.
        return "<font name='Arial' >" + num + "</font>";
    }

    public void Destroy()
    {
        // Removes the press-scale hook added by SetFightBtnState or the pass coroutine.
        btnFight.onStateChange -= OnFightBtnStateChange;
    }
}
