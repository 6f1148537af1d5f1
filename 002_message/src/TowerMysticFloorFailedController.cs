/*
 * Drives the result screen for a mystic tower floor challenge, using TowerMysticFloorFailedPanel
 * as its view. RegistCallback hooks OnFinishChallengeCB onto the tower module's mystic-finish
 * delegate. When that fires with error code 0, the panel is shown and filled. Otherwise the error
 * is processed and the player is sent back to the lobby's mystic floor view. OnOpenView wires
 * every panel button to a handler that switches to the Lobby state with a LobbyStateParam naming
 * the target view, and OnCloseView unwires them and lifts the cover mask, so open and close must
 * stay paired.
 */
using System.Collections.Generic;
using UnityEngine;
using Spark;
using ArtSharedDll;

/// <summary>
/// 爬塔幸运层失败界面控制器
/// </summary>
public class TowerMysticFloorFailedController : GameUIController
{
    /// <summary>
    /// EventDelegate.Set replaces whatever handlers a button already had, so opening the view again
    /// does not stack duplicate click handlers. The cover mask raised here is lowered in
    /// OnCloseView.
    /// </summary>
    protected override void OnOpenView()
    {
        SoundManager.PlayUISound(UISound.Trigger_Lose);
        CoverMask(true);
        TowerMysticFloorFailedPanel view = GameView<TowerMysticFloorFailedPanel>();
        EventDelegate.Set(view.backBtn.onClick, OnClickBackBtn);
        EventDelegate.Set(view.damageInfoBtn.onClick, OnClickDamageInfoBtn);
        EventDelegate.Set(view.generalBtn.onClick, OnClickGeneralBtn);
        EventDelegate.Set(view.equipBtn.onClick, OnClickEquipBtn);
        EventDelegate.Set(view.weaponBtn.onClick, OnClickWeaponBtn);
        EventDelegate.Set(view.soulBtn.onClick, OnClickSoulBtn);
        EventDelegate.Set(view.famousBtn.onClick, OnClickFamousBtn);
        EventDelegate.Set(view.formationBtn.onClick, OnClickFormationBtn);
    }
	
    /// <summary>
    /// Undoes OnOpenView: lowers the mask and removes each click handler, so a closed panel no
    /// longer triggers lobby switches.
    /// </summary>
    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false);
        TowerMysticFloorFailedPanel view = GameView<TowerMysticFloorFailedPanel>();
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
    /// On error code 0 the view is activated first, then fetched and filled with the floor and the
    /// two button states.
    /// </summary>
    public void OnFinishChallengeCB(int error_code, bool win,TowerMysticFloor mysticFloor,int add_soul,int add_silver, List<ResourceRewardInfo> rewards, LevelUpShowInfo levInfo)
    {
        if(error_code == 0)
        {
            SetViewActive(true);
            TowerMysticFloorFailedPanel view = GameView<TowerMysticFloorFailedPanel>();
            view.SetData(mysticFloor);
            // Level 35 gates the soul button and level 24 the famous button. At user level 30,
            // IsShowOpenLvLable(30, 35) is true, so the soul button is disabled and its level
            // label shown. IsShowOpenLvLable(30, 24) is false, so the famous button stays enabled.
            view.SetSoulBtnSate(IsShowOpenLvLable(GetGameModule<IUser>().mUserInfo.mLevel,35));
            view.SetFamousBtnState(IsShowOpenLvLable(GetGameModule<IUser>().mUserInfo.mLevel,24));
        }
        else
        {
            // On a nonzero code the error is handled first, and then the player is returned to the
            // lobby without the panel being shown.
            ProcessErrorCode(error_code);
            OnClickBackBtn();
        }
    }

    /// <summary>
    /// Adds OnFinishChallengeCB with +=, so each call adds another copy and the callback then runs
    /// once per registration. Pair every call with one UnRegistCallback.
    /// </summary>
    public void RegistCallback()
    {
        var towerMgr = GetGameModule<ITower>();
        towerMgr.mOnFinishMysticCb += OnFinishChallengeCB;
    }

    public void UnRegistCallback()
    {
        var towerMgr = GetGameModule<ITower>();
        towerMgr.mOnFinishMysticCb -= OnFinishChallengeCB;
    }

    /// <summary>
    /// Activates the battle damage statistics view; no state switch happens.
    /// </summary>
    private void OnClickDamageInfoBtn()
    {
        BattleDamageStatsController ctrl = GetController<BattleDamageStatsController>(GameViewTag.damageStats);
        ctrl.SetViewActive(true);
    }

    /// <summary>
    /// 点击进入武将背包
    /// </summary>
    private void OnClickGeneralBtn()
    {
        // Each navigation handler builds a new LobbyStateParam whose ViewTag names the lobby view
        // to open, and hands it to the state manager as the Lobby state's parameter.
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
        // EquipIndex is 0 here and 1 for the magic weapon list. The two handlers differ only in
        // this index and the view tag.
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
        // The famous-general screen is guarded twice. A user below the module's open level gets a
        // tip built from the famous name and that level, and stays here; for example, level 20
        // against an open level of 24. A user at or above it with no famous generals gets a
        // different tip. Only otherwise does the state switch.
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
        // Returns true while the user is below the needed level, meaning the open-level hint
        // should show. Equal levels return false: (35, 35) gives false.
        return afLv < needLv;
    }

    private void OnClickBackBtn()
    {
        // Returns to the lobby's mystic floor view. This is also the exit taken after a nonzero
        // result code.
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.towerMysticFloor;
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, (GameStateParam)param);
    }
}
