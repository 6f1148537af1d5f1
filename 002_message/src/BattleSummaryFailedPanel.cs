/*
 * Holds the widgets of the defeat summary and switches them between a PVE layout and an activity
 * layout. Each SetData overload toggles the again button, the grid cell width, the top container
 * and the activity object, and writes a State name into sState. The two button-state methods
 * disable a feature button and show its Lv. label while that feature is locked.
 */
using UnityEngine;

public class BattleSummaryFailedPanel : UIBasePane
{

    /// <summary>
    /// Member names become styleState strings through ToString, so renaming a member changes the
    /// value written.
    /// </summary>
    public enum State
    {
        pve,
        activity,
    }

    public UILabel enemyName;
    public UILabel difficulty;
    public StarValueWithEffectItem starValueItem;
    public UIButton againBtn;
    public UIButton backBtn;
    public UIButton damageInfoBtn;
    public UIGridPlusComp gridPlus;

    public UIButton generalBtn;
    public UIButton equipBtn;
    public UIButton weaponBtn;
    public UIButton soulBtn;
    public UIButton famousBtn;
    public UIButton formationBtn;

    public UILabel famousOpenLvLabelGo;

    public UILabel activityName;

    public GameObject topContainer;
    public GameObject activityObj;

    public BattleSummaryFailedState sState;

    public UILabel soulOpenLvLableGo;
    public GameObject unOpenLabel;

    /// <summary>
    /// Activity layout: no again button, and grid cells 420 wide instead of the PVE 210.
    /// </summary>
    public void SetData(string name)
    {
        activityName.text = name;
        NGUITools.SetActive(againBtn.gameObject, false);
        gridPlus.cellWidth = 420;
        // Raised after the width change so the grid places its cells again.
        gridPlus.repositionNow = true;
        NGUITools.SetActive(topContainer, false);
        NGUITools.SetActive(activityObj, true);
        sState.styleState = State.activity.ToString();
    }

    /// <summary>
    /// PVE layout with the NPC name, difficulty text and star progress; a difficulty outside the
    /// three handled values leaves the label's previous text.
    /// </summary>
    public void SetData(PveNpc npc, int levelId)
    {
        enemyName.text = npc.mName;
        PveLevel level = npc.GetLevelById(levelId);
        if (level.mDiffType == PveLevelDiffType.PLDT_Easy)
            difficulty.text = LanguageMgr.languageData.pveLevelEasy;
        else if (level.mDiffType == PveLevelDiffType.PLDT_Normal)
            difficulty.text = LanguageMgr.languageData.pveLevelNormal;
        else if (level.mDiffType == PveLevelDiffType.PLDT_Hard)
            difficulty.text = LanguageMgr.languageData.pveLevelHard;
        gridPlus.cellWidth = 210;
        NGUITools.SetActive(againBtn.gameObject, true);
        gridPlus.repositionNow = true;
        NGUITools.SetActive(topContainer, true);
        NGUITools.SetActive(activityObj, false);
        // The maximum star count goes first, then the NPC's current stars.
        starValueItem.SetData(npc.GetNpcMaxSatrCount(), npc.GetNpcSatrCount());
        sState.styleState = State.pve.ToString();
    }

    /// <summary>
    /// show is true while the feature is locked: the button is disabled and the Lv. label is
    /// visible.
    /// </summary>
    public void SetFamousBtnState(bool show, int openLevel)
    {
        famousBtn.isEnabled = !show;
        famousOpenLvLabelGo.text = "Lv." + openLevel;
        NGUITools.SetActive(famousOpenLvLabelGo.gameObject, show);
    }

    public void SetSoulBtnSate(bool show, int openLevel)
    {
        NGUITools.SetActive(soulOpenLvLableGo.gameObject, show);
        soulOpenLvLableGo.text = "Lv." + openLevel;
        soulBtn.isEnabled = !show;
        // unOpenLabel is hidden whatever the value of show.
        NGUITools.SetActive(unOpenLabel, false);
    }
}
