/*
 * Shows the pet PvE battle result once the pet-duplicate module reports that a challenge has
 * finished, and wires the result window's buttons. RegistCallback must run first for
 * OnFinishActivityDuplicateCB to be reached, and it replaces any callback the module already held.
 * Opening the view masks the screen and hooks the window's level-up delegate and both buttons;
 * closing removes each of them again. Quit returns to the lobby state with the pet PvE view
 * selected.
 */
using UnityEngine;

public class PetPveBattleSummaryController : GameUIController
{
	protected override void OnOpenView()
	{
        CoverMask(true);
        PetPveBattleSummaryWindow win = GameView<PetPveBattleSummaryWindow>();
	    // Plain assignment replaces any handler the window held; OnCloseView takes it off again
	    // with -=.
	    win.onGetCurrentLevelUpExpHandler = OnGetCurLevelUpHandler;
		EventDelegate.Set(win.hurtBtn.onClick, OnClickDamageInofBtn);
		EventDelegate.Set(win.quitBtn.onClick, OnClickBackBtn);
	
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        base.OnCloseView();
        PetPveBattleSummaryWindow win = GameView<PetPveBattleSummaryWindow>();
        win.onGetCurrentLevelUpExpHandler -= OnGetCurLevelUpHandler;
        EventDelegate.Remove(win.hurtBtn.onClick, OnClickDamageInofBtn);
		EventDelegate.Remove(win.quitBtn.onClick, OnClickBackBtn);
    }

    public void OnFinishActivityDuplicateCB(int error_code,bool win, int add_pet_exp)
    {
        // Only a success code opens the summary; any other code is dropped here with no tip shown.
        if (error_code == (int)ErrorCode.OperateSucess)
        {
            SetViewActive(true);
            PetPveBattleSummaryWindow summary = GameView<PetPveBattleSummaryWindow>();
            summary.SetData(win, GetGameModule<IPet>().mFightPet, add_pet_exp);
        }
    }

    public void RegistCallback()
    {
        IPetDuplicate petModule = GetGameModule<IPetDuplicate>();
        // Assigned with = rather than +=, so any earlier subscriber to this module callback is
        // replaced.
        petModule.mOnFinishPetDuplicateChallengeCb = OnFinishActivityDuplicateCB;
    }

    public void UnRegistCallback()
    {
        IPetDuplicate petModule = GetGameModule<IPetDuplicate>();
        petModule.mOnFinishPetDuplicateChallengeCb -= OnFinishActivityDuplicateCB;
    }

    private int OnGetCurLevelUpHandler(int lev)
    {
        IPet petModule = GetGameModule<IPet>();
        // The lev argument is ignored; the requirement always comes from the current fight pet, so
        // mFightPet must be set.
        return petModule.mFightPet.GetLevelUpgradeExp();
    }

    void OnClickDamageInofBtn()
    {
        BattleDamageStatsController damageCtrl = GetController<BattleDamageStatsController>(GameViewTag.damageStats);
        damageCtrl.SetViewActive(true);
    }

    void OnClickBackBtn()
    {
        LobbyStateParam p = new LobbyStateParam();
        // ViewTag tells the lobby state which view to show once the switch completes.
        p.ViewTag = GameViewTag.petPve;
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby,p);
    }


}
