/*
 * Shows a recovering resource as current/max text and a progress bar, plus two countdown labels.
 * SetData also restarts the timers, while FreshValue only redraws the amount.
 */
using UnityEngine;

public class ResRecoverItem : MonoBehaviour
{
	public UILabel resLabel;
	public UIProgressBar resProgress;
	public UITimeCountDownLabel reconverTime;
	public UITimeCountDownLabel resTotalTime;
	public UITimeCountDownLabel.OnTimeCountFinishHandler onCountFinishHandler;

	//  从服务器拉取数据.
	public void SetData(int maxValue, int curValue, int reconverTimeValue, int totalTimeValue)
	{
		FreshValue(maxValue, curValue);

		reconverTime.SetValue(reconverTimeValue, true);
		reconverTime.onCountFinishHandler = onCountFinishHandler;

		resTotalTime.SetValue(totalTimeValue, true);
	}

	//  内部刷新.
	public void FreshValue(int maxValue, int curValue)
	{
		resLabel.text = curValue + "/[88D52C]" + maxValue;
		// The value is the current-to-max ratio, so 30 of 120 fills to 0.25. The foreground is
		// hidden when the value is 0.
		resProgress.value = curValue * 1.0f / maxValue;

		EventDelegate.Set(this.resProgress.onChange, delegate ()
			{
				NGUITools.SetActive(resProgress.foregroundWidget.gameObject, this.resProgress.value != 0);
			});
	}
}
