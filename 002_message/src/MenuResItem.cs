/*
 * Shows a resource amount in a top-menu item, either as a plain number or as value/total with a
 * progress bar. It switches between background and no-background looks through a style state.
 */
using System;

public class MenuResItem : UIStyleStateItem
{
	#region Inspector Settings
	public UIButton addbt;
	public UIProgressBar resProgress;
	public UILabel resLabel;
	public UISprite bgSpr;
	#endregion

	#region Inner Enum/Struct/Var
	public enum State
	{
		topMenuNoBg,
		topMenuWithBg,
	}

	private State mState = State.topMenuNoBg;
	#endregion
	#region Public Methods

	// 重载1无进度条
	public void SetData(int resValue, int totalValue = -1, bool withBg = false)
	{
		SetItemState(withBg);
		// A total of -1 means no total, so only the value is shown. For example, 30 of 120 shows
		// "30/120" with a bar at 0.25.
		if (totalValue == -1)
		{
			resLabel.text = resValue.ToString();
		}
		else
		{
			resLabel.text = resValue + "/" + totalValue;

			if (null != this.resProgress)
			{
				this.resProgress.value = resValue * 1.0f / totalValue;
				// The bar's foreground is hidden whenever its value is 0. EventDelegate.Set
				// replaces the earlier handler on each call.
				EventDelegate.Set(this.resProgress.onChange, delegate ()
					{
						NGUITools.SetActive(resProgress.foregroundWidget.gameObject, this.resProgress.value != 0);
					});
			}
		}
	}

	public void SetItemState(bool withBg = false)
	{
		this.mState = withBg ? State.topMenuWithBg : State.topMenuNoBg;
		styleState = mState.ToString();
	}
	#endregion
	#region Procted/Private Methods
	protected override Type stateType
	{
		get
		{
			return typeof(State);
		}
	}
	#endregion
}
