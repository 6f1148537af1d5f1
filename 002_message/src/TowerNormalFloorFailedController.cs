/*
 * Drives the normal tower floor failure screen using TowerNormalFloorFailedPanel. It listens on
 * the same normal-floor finish delegate as the pass controller and acts on the result only when
 * the challenge was lost. The result callback stores the win flag and clears the boss rewards and
 * opened mystic floor. The back button later carries these three fields to the lobby's tower view.
 * Panel buttons are wired in OnOpenView and unwired in OnCloseView, and each one switches the
 * Lobby state to a named view.
 */
using System.Collections.Generic;
using UnityEngine;
using Spark;
using ArtSharedDll;

/// <summary>
/// 爬塔普通层失败界面控制器
/// </summary>
public class TowerNormalFloorFailedController : GameUIController
{
    /// <summary>
    /// Reset to null on each result and passed to the lobby as it stands when back is taken.
    /// </summary>
    List<DailyQuestResourceReward> mBossFloorRewards;

    /// <summary>
    /// Reset to null on each result and passed to the lobby on back.
    /// </summary>
    TowerMysticFloor mOpenMystic = null;

    /// <summary>
    /// Win flag of the last result, passed to the lobby on back.
    /// </summary>
    bool mPassFloor;

    protected override void OnOpenView()
    {
        SoundManager.PlayUISound(UISound.Trigger_Lose);
        CoverMask(true);
        TowerNormalFloorFailedPanel view = GameView<TowerNormalFloorFailedPanel>();
        EventDelegate.Set(view.backBtn.onClick, OnClickBackBtn);
        EventDelegate.Set(view.damageInfoBtn.onClick, OnClickDamageInfoBtn);
        EventDelegate.Set(view.generalBtn.onClick, OnClickGeneralBtn);
        EventDelegate.Set(view.equipBtn.onClick, OnClickEquipBtn);
        EventDelegate.Set(view.weaponBtn.onClick, OnClickWeaponBtn);
        EventDelegate.Set(view.soulBtn.onClick, OnClickSoulBtn);
        EventDelegate.Set(view.famousBtn.onClick, OnClickFamousBtn);
        EventDelegate.Set(view.formationBtn.onClick, OnClickFormationBtn);
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false);
        TowerNormalFloorFailedPanel view = GameView<TowerNormalFloorFailedPanel>();
        EventDelegate.Remove(view.damageInfoBtn.onClick, OnClickDamageInfoBtn);
        EventDelegate.Remove(view.backBtn.onClick, OnClickBackBtn);
        EventDelegate.Remove(view.generalBtn.onClick, OnClickGeneralBtn);
        EventDelegate.Remove(view.equipBtn.onClick, OnClickEquipBtn);
        EventDelegate.Remove(view.weaponBtn.onClick, OnClickWeaponBtn);
        EventDelegate.Remove(view.soulBtn.onClick, OnClickSoulBtn);
        EventDelegate.Remove(view.famousBtn.onClick, OnClickFamousBtn);
        EventDelegate.Remove(view.formationBtn.onClick, OnClickFormationBtn);
    }
    
    /// <summary>
    /// The fields are reset before the win check, so every result leaves them in a known state. A
    /// win returns right after, leaving that case to the pass controller.
    /// </summary>
    public void OnFinishChallengeCB(int error_code, bool win, TowerFloor floor, int add_soul, int add_silver, LevelUpShowInfo levInfo,TowerMysticFloor openMystic=null)
    {
        mBossFloorRewards = null;
        mOpenMystic = null;
        mPassFloor = win;

        if ( win == true)
        {
            return;
        }

        // After a loss with code 0, the panel is shown and filled. Any other code is processed and
        // sends the player back with the fields just reset.
        if (error_code == 0)
        {
            SetViewActive(true);
            TowerNormalFloorFailedPanel view = GameView<TowerNormalFloorFailedPanel>();
            view.SetData(floor);
            // The soul gate is level 35 and the famous gate level 24; true means the user is below
            // that level.
            view.SetSoulBtnSate(IsShowOpenLvLable(GetGameModule<IUser>().mUserInfo.mLevel, 35));
            view.SetFamousBtnState(IsShowOpenLvLable(GetGameModule<IUser>().mUserInfo.mLevel, 24));
        }
        else
        {
			ProcessErrorCode(error_code);
			OnClickBackBtn();
        }
    }

    /// <summary>
    /// Subscribes to the normal-floor finish delegate; every registration adds another call per
    /// result.
    /// </summary>
    public void RegistCallback()
    {
        var towerMgr = GetGameModule<ITower>();
        towerMgr.mOnFinishChallengeNormalFloorCb += OnFinishChallengeCB;
    }

    public void UnRegistCallback()
    {
        var towerMgr = GetGameModule<ITower>();
        towerMgr.mOnFinishChallengeNormalFloorCb -= OnFinishChallengeCB;
    }

    /// <summary>
    /// Activates the damage statistics view without a state switch.
    /// </summary>
    void OnClickDamageInfoBtn()
    {
        BattleDamageStatsController ctrl = GetController<BattleDamageStatsController>(GameViewTag.damageStats);
        ctrl.SetViewActive(true);
    }
    /// <summary>
    /// 点击进入武将背包
    /// </summary>
    private void OnClickGeneralBtn()
    {
        // Switches to the Lobby state with the general bag view as its target.
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.bag;
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, (GameStateParam)param);
    }
    /// <summary>
    /// 点击进入装备背包
    /// </summary>
    private void OnClickEquipBtn()
    {
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.equipBag;
        // EquipIndex 0 goes with the equipment bag, and 1 with the magic weapon list.
        param.EquipIndex = 0;
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, (GameStateParam)param);
    }
    /// <summary>
    /// 点击进入法宝背包
    /// </summary>
    private void OnClickWeaponBtn()
    {
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.magicWeapoList;
        param.EquipIndex = 1;
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, (GameStateParam)param);
    }
    /// <summary>
    /// 点击进入兽魂背包
    /// </summary>
    private void OnClickSoulBtn()
    {
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.fightSpiritBag;
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, (GameStateParam)param);
    }
    /// <summary>
    /// 点击进入名将界面
    /// </summary>
    private void OnClickFamousBtn()
    {
        // Below the famous module's open level, the player gets a tip naming the feature and that
        // level, and stays here; level 20 with an open level of 24 shows the tip. With no famous
        // generals a different tip shows. Otherwise the state switches.
        if (GameApp.Inst.ModuleMgr.GetModule<IUser>().mUserInfo.mLevel < GameApp.Inst.ModuleMgr.GetModule<IFamousGeneral>().GetOpenLevel())
        {
            ShowMessageTip(string.Format(LanguageMgr.languageData.magicWeaponList_LownLevelPrompt, LanguageMgr.languageData.famous_name, GameApp.Inst.ModuleMgr.GetModule<IFamousGeneral>().GetOpenLevel()));
            return;
        }
        if (GameApp.Inst.ModuleMgr.GetModule<IFamousGeneral>().mFamousGeneralList.Count == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.propItem_cant_int_famous_hint);
        }
        else
        {
            LobbyStateParam param = new LobbyStateParam();
            param.ViewTag = GameViewTag.famousGeneralOperate;
            GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, (GameStateParam)param); 
        }
    }
    /// <summary>
    /// 点击进入阵型界面
    /// </summary>
    private void OnClickFormationBtn()
    {
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.formation;
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, (GameStateParam)param);
    }
    /// <summary>
    /// 是否显示开放等级的提示
    /// </summary>
    private bool IsShowOpenLvLable(int afLv, int needLv)
    {
        // True while afLv is below needLv: (34, 35) gives true and (35, 35) gives false.
        return afLv < needLv;
    }

    private void OnClickBackBtn()
    {
        // Carries the tower view plus the opened mystic floor, boss rewards and pass flag to the
        // lobby. After a loss result, the first two are null and the flag is false.
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.tower;
        param.mTowerMysticFloor = mOpenMystic;
        param.mBossFloorRewards = mBossFloorRewards;
        param.mPassFloor = mPassFloor;
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, (GameStateParam)param);
    }
}
