/*
 * Draws the world boss screen from data its caller pushes in. RefreshWnd shows one of the three
 * layout roots, and the setters fill the boss, last round, player fight and gold or silver cost
 * labels. Boss hp is drawn against mMaxHp, which SetBossHp sets and RefreshBossAttacked reuses.
 * RefreshBossAttacked also spawns one pooled UIBossTxtAnim per new damage entry and uses
 * mLastDamageTime so each entry shows once. Both TimeRegulators are ticked every frame with
 * unscaled delta time, so time scale does not affect them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The world boss screen. Three layouts by State: before the opening (times and last round's
/// results), open but not entered (the start button), and fighting (boss hp, the player's attacks,
/// boosts and cooldowns, and the damage others deal floating over the boss).
/// </summary>
public class UIBossWindow : UIBasePane
{
    public enum State
    {
        UnOpen,
        Opened_UnEnter,
        Fighting,
    }

    // One root per layout; the others are hidden.
    public GameObject ojUnOpen;
    public GameObject ojOpenedUnEnter;
    public GameObject ojFighting;

    public UILabel bossNameLabel;
    public UILabel bossLevelLabel;
    public UIProgressBar bossHpBar;
    public UILabel bossHpLabel;

    public UIRichText richTxtOpenTime;
    public UILabel lastKillLabel;
    public UILabel[] lastRankLabels;

    public UITimeCountDownLabel cdActivityOpen;
    public UITimeCountDownLabel cdActivityOver;
    public UITimeCountDownLabel cdRecover;
    public UITimeCountDownLabel cdEncourageSliver;

    public UIButton btStartActivity;
    public UIButton btAwardPriview;
    public UIButton btRank;
    public UIButton btFormation;
    public UIButton btAuto;
    public UIButton btFight;
    public UIButton btRecover;
    public UIButton btEncourageSliver;
    public UIButton btEncourageGold;

    public UILabel autoLabel;
    public GameObject ojRecovering;
    public GameObject ojEncourageSliverCd;

    public UILabel attackCountLabel;
    public UILabel totalDamageLabel;
    public UILabel rankLabel;
    public UILabel damageAddLabel;
    public GameObject ojFullEncourage;

    public UILabel recoverGoldLabel;
    public UIBossLabelColorState recoverGoldColor;
    public UILabel encourageGoldLabel;
    public UIBossLabelColorState encourageGoldColor;
    public UILabel encourageSliverLabel;
    public UIBossLabelColorState encourageSliverColor;

    // The floating damage of other players.
    public UIPrefabPool damageTxtPool;

    // The damage poll and the retry of a failed auto attack.
    public TimeRegulator timeRegulator = new TimeRegulator(3, null);
    public TimeRegulator timeRegulatorAuto = new TimeRegulator(3, null);

    /// <summary>
    /// Starts at 1, and SetBossHp never stores less, so ShowHp never divides by zero.
    /// </summary>
    private long mMaxHp = 1;
    /// <summary>
    /// The time of the newest damage entry shown; entries at or before it are skipped.
    /// </summary>
    private int mLastDamageTime;

    void Update()
    {
        timeRegulator.Update(Time.unscaledDeltaTime);
        timeRegulatorAuto.Update(Time.unscaledDeltaTime);
    }

    public void RefreshWnd(State state)
    {
        NGUITools.SetActive(ojUnOpen, state == State.UnOpen);
        NGUITools.SetActive(ojOpenedUnEnter, state == State.Opened_UnEnter);
        NGUITools.SetActive(ojFighting, state == State.Fighting);
    }

    public void SetBossData(WorldBoss boss)
    {
        if (boss == null)
        {
            return;
        }
        // A boss without general data falls back to the generic boss name.
        bossNameLabel.text = boss.mBossGeneral != null ? boss.mBossGeneral.mName : LanguageMgr.languageData.boss_name;
        RefreshBossLevel(boss);
        // Current and max are both mBossHp, so the bar starts full; later hits come through
        // RefreshBossAttacked, which keeps this max.
        SetBossHp(boss.mBossHp, boss.mBossHp);
    }

    public void RefreshBossLevel(WorldBoss boss)
    {
        bossLevelLabel.text = "Lv." + boss.mBossLevel;
    }

    public void SetBossHp(long curHp, long maxHp)
    {
        // A max of 0 or below becomes 1. For example, SetBossHp(0, 0) shows 0/1 and an empty bar.
        mMaxHp = maxHp > 0 ? maxHp : 1;
        ShowHp(curHp);
    }

    private void ShowHp(long curHp)
    {
        // Negative hp shows as 0, e.g. -50 of 1000 gives bar value 0 and "0/1000". Values above
        // the max are not capped.
        long hp = curHp < 0 ? 0 : curHp;
        bossHpBar.value = (float)hp / mMaxHp;
        bossHpLabel.text = hp + "/" + mMaxHp;
    }

    /// <summary>
    /// openSeconds counts from the start of the server day.
    /// </summary>
    public void SetOpenTime(int openSeconds)
    {
        // The font tags and the HH:MM time are format arguments to the localized template.
        richTxtOpenTime.text = string.Format(LanguageMgr.languageData.boss_richTxt_open, "<font name='Arial'>", FactionPveWnd.SecondsToHHMM(openSeconds), "</font>");
    }

    /// <summary>
    /// Last round: who killed the boss and the first three by damage.
    /// </summary>
    public void SetActivtyData(WorldBossEndInfo endInfo)
    {
        // A null endInfo or a missing last killer shows the not-killed text.
        bool killed = endInfo != null && endInfo.mLastKillUser != null;
        lastKillLabel.text = killed ? endInfo.mLastKillUser.mName : LanguageMgr.languageData.boss_fail_unkill;
        List<ShowUserInfo> rank = endInfo != null ? endInfo.mLastFightRankUser : null;
        for (int i = 0; i < lastRankLabels.Length; i++)
        {
            // Labels past the ranked users, or on null entries, are hidden. For example, two users
            // with three labels hide the third.
            bool has = rank != null && i < rank.Count && rank[i] != null;
            NGUITools.SetActive(lastRankLabels[i].gameObject, has);
            if (has)
            {
                lastRankLabels[i].text = rank[i].mName;
            }
        }
    }

    public void SetUserBattleData(WorldBossInFightInfo info, int rank, bool fullEncourage)
    {
        attackCountLabel.text = string.Format(LanguageMgr.languageData.boss_times, info.mHasAttackCount);
        totalDamageLabel.text = info.mTotalDamage.ToString();
        // A rank of 0 or below shows the no-rank text.
        rankLabel.text = rank > 0 ? rank.ToString() : LanguageMgr.languageData.boss_no_rank;
        damageAddLabel.text = info.mAttackAdd + "%";
        NGUITools.SetActive(ojFullEncourage, fullEncourage);
    }

    public void SetIsAuto(bool auto)
    {
        autoLabel.text = auto ? LanguageMgr.languageData.boss_auto_ing : LanguageMgr.languageData.boss_auto;
    }

    public void SetIsRecovering(bool recovering)
    {
        NGUITools.SetActive(ojRecovering, recovering);
        NGUITools.SetActive(cdRecover.gameObject, recovering);
        // While recovering, the recover button and its countdown stand in for the fight button, so
        // only one of the two buttons shows.
        NGUITools.SetActive(btRecover.gameObject, recovering);
        NGUITools.SetActive(btFight.gameObject, !recovering);
    }

    public void SetIsEncourageSliverCd(bool cd)
    {
        NGUITools.SetActive(ojEncourageSliverCd, cd);
        NGUITools.SetActive(cdEncourageSliver.gameObject, cd);
    }

    public void SetRecoverGoldText(int need, int have)
    {
        SetCost(recoverGoldLabel, recoverGoldColor, need, have);
    }

    public void SetEncourageGoldText(int need, int have)
    {
        SetCost(encourageGoldLabel, encourageGoldColor, need, have);
    }

    public void SetEncourageSliverText(int need, int have)
    {
        SetCost(encourageSliverLabel, encourageSliverColor, need, have);
    }

    private static void SetCost(UILabel label, UIBossLabelColorState color, int need, int have)
    {
        label.text = need.ToString();
        // The colour state gets true when the player can't pay, e.g. need 50 with 30 held; equal
        // amounts count as affordable.
        color.SetData(need > have);
    }

    /// <summary>
    /// Shows the damage dealt since the last refresh, one floating text each, and the boss hp.
    /// </summary>
    public void RefreshBossAttacked(List<WorldBossPlayerDamageInfo> damageInfos, long curHp)
    {
        // Hp is refreshed even when no damage list comes.
        ShowHp(curHp);
        if (damageInfos == null)
        {
            return;
        }
        // Starting from the old mark means the mark never moves backward, even when every entry is
        // old.
        int newest = mLastDamageTime;
        for (int i = 0; i < damageInfos.Count; i++)
        {
            WorldBossPlayerDamageInfo info = damageInfos[i];
            // The test is <=, so an entry stamped with the mark itself counts as shown. With mark
            // 100, entries at 100 and 101 show only the 101 one.
            if (info.mDamageTime <= mLastDamageTime)
            {
                continue;
            }
            newest = Mathf.Max(newest, info.mDamageTime);
            // One pooled text per new entry, each running its own coroutine; OnDamageTxtEnd hides
            // it when done.
            UIBossTxtAnim anim = damageTxtPool.SetSpawnCount<UIBossTxtAnim>();
            string name = info.mDamagePlayer != null ? info.mDamagePlayer.mName : string.Empty;
            // Every name is drawn white here.
            anim.SetData(info.mDamage, name, Color.white);
            anim.onAnimEnd = OnDamageTxtEnd;
            anim.PlayAnim();
        }
        // Updated only after the loop, so each entry is compared with the old mark and not with
        // the others. Times 105 and 103 after mark 100 both show and leave the mark at 105.
        mLastDamageTime = newest;
    }

    private void OnDamageTxtEnd(GameObject go)
    {
        // Only hides the finished text; nothing else is reset here.
        NGUITools.SetActive(go, false);
    }
}
