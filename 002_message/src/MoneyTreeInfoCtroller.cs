/*
 * Opens a masked window listing the money spinner damage rewards from the activity module. The
 * close button hides it and calls onCloseHandler once, clearing it so a later close does not call
 * it again.
 */
using UnityEngine;

public class MoneyTreeInfoCtroller:GameUIController
{
	public ControllerVoidDelegate onCloseHandler;

	protected override void OnOpenView()
	{
		CoverMask(true);

		IActivityDuplicate activityModule = this.GetGameModule<IActivityDuplicate>();
		MoneyTreeInfoWindow window = this.GameView<MoneyTreeInfoWindow>();
		window.SetData(activityModule.mMoneySpinner);
		EventDelegate.Set(window.closeBtn.onClick, CloseThis);
		
		base.OnOpenView();

	}

	protected override void OnCloseView()
	{
		CoverMask(false);
		
		base.OnCloseView();
	}

	private void CloseThis()
	{
		SetViewActive(false);
		
		if (onCloseHandler != null)
		{
			onCloseHandler();
			onCloseHandler = null;
		}	
	}
}
