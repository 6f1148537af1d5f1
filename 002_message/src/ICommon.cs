/// <summary>
/// Shared helpers: text for an error code, a per-user cache of PvpTargetUserInfo read and written
/// by user_id, and a check of whether a SystemType is open.
/// </summary>
public interface ICommon
{
    string GetErrorCodeDesc(int error_code);            // 得到服务器错误码的描述
    #region 缓存玩家信息
    PvpTargetUserInfo GetCachePlayerInfo(long user_id);
    void SetCachePlayerInfo(long user_id,PvpTargetUserInfo info);
    #endregion
    #region 判断某个系统是否开启
    bool IsSystemOpen(SystemType t);
    #endregion
}
