/*
 * Fills the battle result panel with the two fighters, a win or loss effect and one description
 * text. Two error types return early with a fixed text chosen only by isRob. Otherwise the text
 * depends on whether the fight was a rob or an occupation, whether it was won or lost, and whose
 * side the viewer is on.
 */
using UnityEngine;

public class ExploringFightResultWindow :UIBasePane
{
    public PlayerVsInfosItem playerVsItem;
    /// <summary>
    /// 重放按钮
    /// </summary>
    public UIButton replayBt;
    /// <summary>
    /// 返回按钮
    /// </summary>
    public UIButton backBt;
    /// <summary>
    /// 获胜gameobject
    /// </summary>
    public GameObject winEffectObj;
    /// <summary>
    /// 失败gameobject
    /// </summary>
    public GameObject failEffectObj;
    /// <summary>
    /// 结果文本
    /// </summary>
    public UIRichText descRichText;

    /// <summary>
    /// A target with star 0 and no name is shown under the NPC name with star 10. The viewer counts
    /// as the own side when isSelf is true or rType matches the self report type for that branch.
    /// From the other side the text keys are reversed, so a win picks an other_..._fail text and a
    /// loss an other_..._win text.
    /// </summary>
    public void SetData(bool win,bool isRob,bool isSelf,string selfName,int selfPower,string targetName,int targetPower,int selfStar = 0,int targetStar =0,int time=0 ,ExploringReportType rType = ExploringReportType.none ,ExploringFightErrorType errType = ExploringFightErrorType.none)
    {
        if (targetStar == 0 && string.IsNullOrEmpty(targetName))
        {
            targetName = LanguageMgr.languageData.exploring_npcName;
            targetStar = 10;
        }

        playerVsItem.SetData(selfName, selfPower, targetName, targetPower, selfStar, targetStar, false);
        // Exactly one of the two effects is shown.
        NGUITools.SetActive(winEffectObj, win);
        NGUITools.SetActive(failEffectObj, !win);

        switch(errType){
            // These early returns keep the win and loss effects set above but skip the rob and
            // occupation texts.
            case ExploringFightErrorType.limitTime:
                if (isRob)
                {
                    descRichText.text = LanguageMgr.languageData.exploringFightResult_self_rob_timeLimit;
                }
                else
                {
					descRichText.text = LanguageMgr.languageData.exploringFightResult_self_timeLimit;
                }
                return;
            case ExploringFightErrorType.cannotGetSerInfo:
                if (isRob)
                {
                    descRichText.text = LanguageMgr.languageData.exploringFgihtResult_self_rob_serError;
                }
                else
                {
                    descRichText.text = LanguageMgr.languageData.exploringFightResult_self_serError;
                }
                return;
        }

        if (isRob)
        {
            if (win)
            {
                if (isSelf || rType == ExploringReportType.selfRobWin)

                {
                    descRichText.text = string.Format(LanguageMgr.languageData.exploringFightResult_rob_win,
					                                  CardUtil.FormatColorForRichText(CardUtil.GetGeneralCardTextColor(targetStar)), targetName);
                }
                else
                {
                    descRichText.text = string.Format(LanguageMgr.languageData.exploringFightResult_other_rob_fail,
                                                      CardUtil.FormatColorForRichText(CardUtil.GetGeneralCardTextColor(targetStar)), targetName);
                }
            }
            else
            {
                if (isSelf || rType == ExploringReportType.selfRobFail)
                {
                    descRichText.text = string.Format(LanguageMgr.languageData.exploringFightResult_rob_fail,
					                                  CardUtil.FormatColorForRichText(CardUtil.GetGeneralCardTextColor(targetStar)), targetName);
                }
                else
                {
                    descRichText.text = string.Format(LanguageMgr.languageData.exploringFightResult_other_rob_win,
                                                      CardUtil.FormatColorForRichText(CardUtil.GetGeneralCardTextColor(targetStar)), targetName);
                }
            }
        }
        else
        {
            if (win)
            {
                if (isSelf || rType == ExploringReportType.selfGetWin)
                {
                    // Hours are (time % 86400) / 3600 with integer division; for example, 93600
                    // becomes 7200, then 2.
                    descRichText.text = string.Format(LanguageMgr.languageData.exploringFightResult_win,
									                  CardUtil.FormatColorForRichText(CardUtil.GetGeneralCardTextColor(targetStar)), targetName, 
									                  "<font name='Arial' >" + (time % 86400) / 3600 + "</font>" + LanguageMgr.languageData.limRG_hour);
                }
                else
                {         
                    descRichText.text = string.Format(LanguageMgr.languageData.exploringFightResult_other_fail,
                                                      CardUtil.FormatColorForRichText(CardUtil.GetGeneralCardTextColor(targetStar)), targetName);
                }
            }
            else
            {
                if (isSelf || rType == ExploringReportType.selfGetFail)
                {
                    descRichText.text = string.Format(LanguageMgr.languageData.exploringFightResult_fail,
					                                  CardUtil.FormatColorForRichText(CardUtil.GetGeneralCardTextColor(targetStar)), targetName);
                }
                else
                {
                    // Uses the same hour figure as the win text above, shown from the other side.
                    descRichText.text = string.Format(LanguageMgr.languageData.exploringFightResult_other_win,
                                                      CardUtil.FormatColorForRichText(CardUtil.GetGeneralCardTextColor(targetStar)), targetName, 
									                  "<font name='Arial' >" + (time % 86400) / 3600 + "</font>" + LanguageMgr.languageData.limRG_hour);
                }
            }
        }
    }
}
