/*
 * Runs the exploring mode. Areas and caves are read from lists and from a cave dictionary keyed by
 * int. Explore, rob, stop, report, counterattack, replay, worship and owner-info requests each
 * report through a callback. Several requests share the OnQueryNormalReturnCb delegate type, but
 * each has a separate property.
 */
using System.Collections.Generic;
using message;
public interface IExploring
{
    #region 获取属性
    int GetOpenLevel();                                                                  //开启等级
    ExploringConst GetExploringConst { get; }                                            //配置
    ExploringArea GetExploringAreaByCave(ExploringCave c);                               //通过探索信息得到相应的探索区域记录
    ExploringCave GetExploringCave(int caveId);                                          //通过探索洞id得到探索洞信息
    #endregion
    #region 暴走区域加成添加了类型判断
    bool IsNowAreaHaveFactionBuff(int areaId);
    #endregion
    #region 再次挑战
    /// <summary>
    /// Takes the whole fight context as arguments: match type, report and rob flags, the cave, the
    /// report type and the error type.
    /// </summary>
    void PlayAgain(MatchType type,bool isReport,bool isRob,ExploringCave c,ExploringReportType rType,ExploringFightErrorType errorType);
    #endregion
    #region 探索数据
    bool IsFullExploring();                                                              //是否可以探索了
    List<ExploringArea> exploringAreaList { get; }                                       //探索的信息
    /// <summary>
    /// Keyed by int, which matches the caveId parameter type of GetExploringCave.
    /// </summary>
    Dictionary<int,ExploringCave> selfExploringCaveDic { get; }                          //自己可以探索的山洞数据
    List<ExploringReportInfo> reportInfoList { get; }                                    //战报数据
    #endregion
    #region 得到探索区域信息
    void SendQueryInitDataRequest(int index);
    OnQueryNormalReturnCb mOnQueryInitDataCb { get; set; }
    #endregion
    #region 探索洞到期
    void AutoStopCaveHandler(ExploringCave c);
    #endregion
    #region 自己停止探索
    void SendSelfStopCaveRequest(ExploringCave c);
    OnQueryNormalReturnCb mOnSelfStopCaveCb { get; set; }
    #endregion
    #region 开始探索
    void SendStartExploringRequest(ExploringCave c);
    OnRequetStartFightCB mOnStartFightCb { get; set; }
    #endregion
    #region 开始抢劫
    void SendStartRobRequest(ExploringCave c);
    OnRequetStartRobFightCB mOnStartRobFightCb { get; set; }
    #endregion
    #region 探索战斗结束
    OnExploringPlayEndCB mOnExploringPlayEnd { get; set; }
    #endregion

    #region 查看探索战报
    void SendGetExploringReportRequest();
    OnQueryNormalReturnCb mOnGetReportDataCb { get; set; }
    #endregion
    #region 反击
    void SendConterRequest(long recordId);
    OnConterRequestCb mOnConterRequestCb { get; set; }
    #endregion
    #region 查看战报
    void SendLookReportRequest(long replayId);
    OnQueryNormalReturnCb mOnQueryReplayCb { get; set; }
    #endregion
    #region 宠幸
    void SendCGRequest(ExploringCave c);
    OnQueryNormalReturnCb mOnCgReturnCb { get; set; }
    #endregion
    #region 战报获取信息
    /// <summary>
    /// serId is passed together with ownerId, so an owner is identified by both values.
    /// </summary>
    void SendGetOwerInfoRequest(long ownerId, int serId);
    OnGetExploringPlayerInfoCb mOnGetExploringPlayerInfoCb { get; set; }
    #endregion

}
