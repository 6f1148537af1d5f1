/*
 * Opens and closes the exploration report list. Opening copies the module's reports, sorts them
 * newest first, hands them to the window and wires the click handlers; closing unhooks the same
 * handlers. A report click asks the module for its replay, and the report's button sends a counter
 * request. The module's reply either passes the returned area to the exploring controller or shows
 * a tip that the player is gone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ExploringReportController : GameUIController
{
    List<ExploringReportInfo> sortList = new List<ExploringReportInfo>();
    protected override void OnOpenView()
    {
        CoverMask(true);
        ExploringReportWindow window = GameView<ExploringReportWindow>();
        IExploring module = GetGameModule<IExploring>();
        EventDelegate.Set(window.closeBtn.onClick,new EventDelegate.Callback(OnCloseThis));
        window.onClikcReportHandler = OnClickReportHandler;
        window.onClickReportBtHandler = OnClickReportBtHandler;
        sortList.Clear();
        // Sorting a copy leaves the module's own reportInfoList in its original order.
        sortList.AddRange(GetGameModule<IExploring>().reportInfoList);
        sortList.Sort(new ExploringReportComparer());
        // Only the server id modulo 1000 is passed on to be compared with report server ids, so
        // 10023 becomes 23.
        window.SetData(sortList, PluginMgr.GetLoginedServerId() % 1000);
        module.mOnConterRequestCb = OnConterRequestCbHandler;
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        IExploring module = GetGameModule<IExploring>();
        ExploringReportWindow window = GameView<ExploringReportWindow>();
        EventDelegate.Remove(window.closeBtn.onClick, new EventDelegate.Callback(OnCloseThis));
        window.onClikcReportHandler -= OnClickReportHandler;
        window.onClickReportBtHandler -= OnClickReportBtHandler;
        module.mOnConterRequestCb -= OnConterRequestCbHandler;
    }


    void OnClickReportHandler(ExploringReportInfo info)
    {
        GetGameModule<IExploring>().SendLookReportRequest(info.replayId);
    }

    void OnClickReportBtHandler(ExploringReportInfo info)
    {
        GetGameModule<IExploring>().SendConterRequest(info.recordId);
    }

    void OnConterRequestCbHandler(int error_code, ExploringArea area, ExploringReportInfo info)
    {
        // A zero error code means success: this view closes and the exploring controller is
        // pointed at the returned area.
        if (error_code == 0)
        {
            ExploringCave cave = GetGameModule<IExploring>().GetExploringCave(info.caveId);
            SetViewActive(false);
            ExploringController controller = GetController<ExploringController>(GameViewTag.exploring);
            controller.selectArea = area;
            controller.SetSelectIndex();
        }
        else
        {
            ShowMessageTip(info.targetName + LanguageMgr.languageData.exploringReport_playerGone);
        }
    }

    void OnCloseThis()
    {
        SetViewActive(false);
    }
}

class ExploringReportComparer : IComparer<ExploringReportInfo>
{
    public int Compare(ExploringReportInfo x, ExploringReportInfo y)
    {
        // Negating the comparison sorts by descending fight time, so a report at 200 comes before
        // one at 100.
        return -x.reportFightTime.CompareTo(y.reportFightTime);
    }
}
