/*
 * Renders one exploration report row. SetData stores the report, shows the time since the fight,
 * builds the target name with a server tag, picks a localized template by report type and sets the
 * style state to that type's name. The target's text color comes from the stored report's main
 * general quality. Two separate callbacks report a click on the row and a click on its button.
 */
using UnityEngine;

public class ExploringReportItem : UIStyleStateItem 
{
    public delegate void OnClickReportHandler(ExploringReportInfo info);

    public UILabel timeLable;
    public UIRichText desc;
    public UIButton bt;
    public OnClickReportHandler onClickReportHandler;
    public OnClickReportHandler onClickReportBtHandler;

    ExploringReportInfo mInfo;
    public void SetData(ExploringReportInfo info,int selfserId)
    {
        // mInfo must be set first because GetColorString, called inside the switch below, reads
        // it.
        mInfo = info;
        timeLable.text = TimeUtil.GetTimeDurationSoFar(info.reportFightTime);
        // The server tag is added only for another server: with selfserId 23 and targetSerId 45
        // the font span holds "·S45", and with equal ids it is empty.
        string nameStr = info.targetName + "<font name='Arial' size='22' color='#ffffff'>" + (selfserId != info.targetSerId ? "·S" + info.targetSerId : string.Empty) + "</font>";
        // Rob wins and the other-get-win case also pass a formatted time, and other-get-win and
        // over-exploring pass money too. Over-exploring leaves out the color and the name. A
        // report type not listed here leaves desc unchanged.
        switch (info.reportType)
        {
            case ExploringReportType.selfGetWin:
                desc.text = string.Format(LanguageMgr.languageData.exploringReport_yourGetWin,GetColorString(), nameStr, info.targetAreaName, info.targetCaveName);
                break;
            case ExploringReportType.selfGetFail:
                desc.text = string.Format(LanguageMgr.languageData.exploringReport_yourGetFail,GetColorString(), nameStr, info.targetAreaName, info.targetCaveName);
                break;
            case ExploringReportType.selfRobWin:
                desc.text = string.Format(LanguageMgr.languageData.exploringReport_yourRobWin, GetColorString(), nameStr, info.targetAreaName, info.targetCaveName, TimeUtil.FormatTimeToCN(info.reportTimeParam));
                break;
            case ExploringReportType.selfRobFail:
                desc.text = string.Format(LanguageMgr.languageData.exploringReport_yourRobFail,GetColorString(), nameStr, info.targetAreaName, info.targetCaveName);
                break;
            case ExploringReportType.otherGetWin:
                desc.text = string.Format(LanguageMgr.languageData.exploringReport_otheGetWin,GetColorString(), nameStr, info.targetAreaName, info.targetCaveName, TimeUtil.FormatTimeToCN(info.reportTimeParam), info.moneyParam);
                break;
            case ExploringReportType.otherGetFail:
                desc.text = string.Format(LanguageMgr.languageData.exploringReport_otheGetFail, GetColorString(), nameStr, info.targetAreaName, info.targetCaveName);
                break;
            case ExploringReportType.otherRobWin:
                desc.text = string.Format(LanguageMgr.languageData.exploringReport_otheRobWin,GetColorString(), nameStr, info.targetAreaName, info.targetCaveName, TimeUtil.FormatTimeToCN(info.reportTimeParam));
                break;
            case ExploringReportType.otherRobFail:
                desc.text = string.Format(LanguageMgr.languageData.exploringReport_otheRobFail, GetColorString(), nameStr, info.targetAreaName, info.targetCaveName);
                break;
            case ExploringReportType.overExploring:
                desc.text = string.Format(LanguageMgr.languageData.exploringReport_selfOver, info.targetAreaName, info.targetCaveName, TimeUtil.FormatTimeToCN(info.reportTimeParam),info.moneyParam);
                break;
        }

        // Set replaces any earlier click callback, so refilling a reused item does not stack
        // handlers. The closure uses this call's info.
        EventDelegate.Set(bt.onClick, delegate() {
            if (onClickReportBtHandler != null)
            {
                onClickReportBtHandler(info);
            }
        });

        // The enum member name selects the style state, which is matched against the enum type
        // that stateType returns.
        styleState = info.reportType.ToString();
    }

    string GetColorString()
    {
        if (mInfo.targetMainGeneral != null)
        {
            return CardUtil.FormatColorForRichText(CardUtil.GetGeneralCardTextColor(mInfo.targetMainGeneral.mQua));
        }
        // Without a main general, quality 10 is used for the text color.
        return CardUtil.FormatColorForRichText(CardUtil.GetGeneralCardTextColor(10));
    }

    /// <summary>
    /// NGUI sends OnClick to the clicked object, so a click on the row itself reports the stored
    /// info.
    /// </summary>
    void OnClick()
    {
        if (onClickReportHandler != null)
        {
            onClickReportHandler(mInfo);
        }
    }

    protected override System.Type stateType
    {
        get { return typeof(ExploringReportType); }
    }
}
