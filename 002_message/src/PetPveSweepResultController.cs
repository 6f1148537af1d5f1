/*
 * Controls the sweep result popup. On open it masks the screen and fills the window from
 * mSweapInfos and the current fight pet. On close it removes the mask, the close-button handler
 * and the level-up handler from every row. mSweapInfos must be assigned before the view opens.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetPveSweepResultController : GameUIController
{
	public List<SweapOneInfo> mSweapInfos;
	protected override void OnOpenView()
	{
		CoverMask(true);

		PetPveSweepResultWindow win = GameView<PetPveSweepResultWindow>();
		EventDelegate.Set(win.closeBtn.onClick,CloseThis);
        win.SetData(GetGameModule<IPet>().mFightPet, mSweapInfos, OnGetCurLevelUpHandler);
        base.OnOpenView();
    }

    private int OnGetCurLevelUpHandler(int lev)
    {
        IPet petModule = GetGameModule<IPet>();
        // lev is ignored; the requirement always comes from the current fight pet.
        return petModule.mFightPet.GetLevelUpgradeExp();
    }

	protected override void OnCloseView()
	{
        CoverMask(false);
        base.OnCloseView();
	 
		PetPveSweepResultWindow win = GameView<PetPveSweepResultWindow>();
		EventDelegate.Remove(win.closeBtn.onClick,CloseThis);
        win.Dispose(OnGetCurLevelUpHandler);
    }

	void CloseThis()
	{
		SetViewActive(false);
	}
}
