/*
 * Opens the achievement window with a copy of the module's achievement list and two callbacks: one
 * that closes the window and one that returns the current total general level. Closing hides the
 * view, runs onCloseHandler once, and then clears it.
 */
using System.Collections;

/// <summary>
/// 名将成就窗口的逻辑体
/// </summary>
public class FamousGeneralAchieveController : GameUIController
{
	// 当窗口成功被关闭时，执行这个回调
	public ControllerVoidDelegate onCloseHandler;

	protected override void OnOpenView()
	{
		CoverMask(true);

		FamousGeneralAchieveWindow win = GameView<FamousGeneralAchieveWindow>();
        IFamousGeneral iGame = GetGameModule<IFamousGeneral>();

        // The window gets a copy of the list, not the module's list itself.
        ArrayList dataList = new ArrayList(iGame.mFamousGeneralAchievementList);
        win.SetData(dataList, CloseThis, GetTotalLevelCount);

		base.OnOpenView();
	}
	
	protected override void OnCloseView()
	{
        CoverMask(false);

		FamousGeneralAchieveWindow win = GameView<FamousGeneralAchieveWindow>();
		win.Dispose();

		base.OnCloseView();
	}

	private void CloseThis()
	{
		SetViewActive(false);
		if (null != onCloseHandler)
		{
			onCloseHandler();
			// Cleared so a later close does not run the same callback a second time.
			onCloseHandler = null;
		}
	}

    private int GetTotalLevelCount()
    {
        IFamousGeneral iGame = GetGameModule<IFamousGeneral>();
        return iGame.GetFamousGeneralTotalLevel();
    }

	// 外部调用，关闭窗口
	public override void IndirectCloseView()
	{
		CloseThis();
	}
}
