/*
 * Fills the stage-cleared panel. SetData shows the effects, shows or hides the next-stage label
 * and button together, picks the confirm button text, and formats both stage labels as rich text.
 * It then starts a coroutine that calls LOpenCompleteStationHandler after a fixed wait. The
 * controller assigns that handler and hides the effects through SetEffectObjState when the view
 * closes.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// pve通过界面窗口.
/// </summary>
public class PVECustomsClearanceWindow : UIBasePane
{
    public UIRichText stationLable;
    public UIRichText nextStationLable;
    public UIButton confirmBtn;
    public UILabel confirmBtnLable;
    public GameObject effectObj1;
    public GameObject effectObj2;
    public UIButton nextStationBtn;
    public UIGridPlusComp buttonsGrid;


    public delegate void DLOpenCompleteStationHandler();

    public DLOpenCompleteStationHandler LOpenCompleteStationHandler;

    /// <summary>
    /// 设置关卡数据.
    /// </summary>
    /// <param name="stationName">关卡名称.</param>
    /// <param name="nextStationName">the 下级关卡名称.</param>
    /// <param name="showNextStation">显示下级关卡.</param>
    public void SetData(string stationName, string nextStationName, bool showNextStation)
    {
        LogWrapper.LogInfo(string.Format("stationName :{0} >> >> nextStationName : {1},>> >> showNextStation{2}", stationName, nextStationName,
            showNextStation));
        SetEffectObjState(true);
        NGUITools.SetActive(nextStationLable.gameObject, showNextStation);
        NGUITools.SetActive(nextStationBtn.gameObject, showNextStation);

        // When the next stage is hidden the confirm button uses the pveRewardBox_known text;
        // otherwise it uses pevSelection_selectStation.
        confirmBtnLable.text = !showNextStation ? LanguageMgr.languageData.pveRewardBox_known : LanguageMgr.languageData.pevSelection_selectStation;

        // Asks the grid to lay out again, because the next-station button may have just been shown
        // or hidden.
        buttonsGrid.repositionNow = true;

        // The stage name gets outline and gradient markup and is followed by a localized suffix in
        // a fixed font. The next-stage label below uses the same layout.
        stationLable.text =
            string.Format(
                "<effect style='outline' color='#773f0b' x='2' y='2'><gradient topColor='#fffce1'  bottomColor='#eabc85'>{0}</gradient></effect><font name='UI/Font/FZY3JW' size='20' color='#ffe4b4'>{1}</font>",
                stationName, LanguageMgr.languageData.pveScene_passThis);
        nextStationLable.text =
            string.Format(
                "<effect style='outline' color='#773f0b' x='2' y='2'><gradient topColor='#fffce1'  bottomColor='#eabc85'>{0}</gradient></effect><font name='UI/Font/FZY3JW' size='20' color='#ffe4b4'>{1}</font>",
                nextStationName, LanguageMgr.languageData.pveScene_opened);

        // Every SetData call starts its own wait, so two calls within the delay invoke the handler
        // twice.
        StartCoroutine(WaitForAnimEnd());
    }

	private IEnumerator WaitForAnimEnd()
    {
        // 这里根据动画时间 设置播放起关动画
        yield return new WaitForSeconds(1.47f);
        LogWrapper.LogInfo("动画播放完成");
		// If no handler is set, the wait ends with only the log line.
		if (LOpenCompleteStationHandler != null)
        {
            LOpenCompleteStationHandler();
        }
    }

    /// <summary>
    /// 显示或隐藏通关界面开启动画效果.
    /// </summary>
    /// <param name="show">If set to <c>true</c> show.</param>
    public void SetEffectObjState(bool show)
    {
        NGUITools.SetActive(this.effectObj1, show);
        NGUITools.SetActive(this.effectObj2, show);
    }
}
