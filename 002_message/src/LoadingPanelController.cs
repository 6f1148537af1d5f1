/*
 * Runs the loading screen. On open it resets progress and sets the background and story text from
 * the current state's MatchStateParam. Step then advances the bar by loaded resource counts
 * against totalResCount.
 */
using System;
using UnityEngine;

public class LoadingPanelController : GameUIController
{
    /// <summary>
    /// Set by the caller before Step is used; the bar value is curResCount divided by this.
    /// </summary>
    public int totalResCount = 0;
    protected int curResCount = 0;    

    public void Step(int count)
    {
        LoadingPanel loadingView = this.GameView<LoadingPanel>();
        if(loadingView == null)
        {
            return;
        }
        curResCount += count;
        // The label shows the bar value from before this step's update, floored to a percent with
        // a minimum of 5, e.g. 0.03 shows "5%" and 0.42 shows "42%"; the bar then moves to
        // cur/total.
        loadingView.progressLabel.text = string.Format("{0}%", Mathf.FloorToInt(loadingView.progressBar.value * 100) <= 5 ? 5 : Mathf.FloorToInt(loadingView.progressBar.value * 100)) ;
        loadingView.progressBar.value = (float)curResCount / (float)totalResCount;
    }

    public void SetValue(float value)
    {
        LoadingPanel loadingView = this.GameView<LoadingPanel>();
        if (loadingView != null && loadingView.progressBar!=null)
        {
            loadingView.progressBar.value = value;
        }
    }

    protected override void OnOpenView()
    {
        curResCount = 0;
        // The current state's parameter must be a MatchStateParam, since its fields are read
        // below.
        MatchStateParam param = GameApp.Inst.StateMgr.GetCurrentState().GetParam() as MatchStateParam;
        LoadingPanel loadingView = this.GameView<LoadingPanel>();
        string bgName = "shengli";
        if (!String.IsNullOrEmpty(param.loadingBg))
        {
            bgName = param.loadingBg;
        }
        // The language-specific path is tried first, then the shared one; if both fail the
        // background keeps its old texture and an error is logged.
        UnityEngine.Object tmpObj = ResourceManager.LoadResource("UI/LoadingBG/" + GameConfigData.i18nDataPath + bgName);
        if (null == tmpObj)
        {
            tmpObj = ResourceManager.LoadResource("UI/LoadingBG/" + bgName);
        }
        
        if (null != tmpObj)
        {
            loadingView.bg.mainTexture = tmpObj as Texture;
        }
        else
        {
            LogWrapper.LogError(string.Format("can't find loading bg [{0}]", param.loadingBg)); 
        }
        loadingView.storyText.text = param.loadingText;
    }

    protected override void OnCloseView()
    {

    }
}
