/*
 * Two request/callback pairs: fetching game notices, and redeeming an exchange code given as a
 * string.
 */
using message;

public interface IGameSetting
{
    #region 游戏公告
    void SendGetGameNoticeRequest();
    OnGetGameNoticeCb mOnGetGameNoticeCb { get; set; }
    #endregion

    #region 游戏兑换码
    void SendExchangeCodeRequest(string exchangeCode);
    OnExchangeCodeCb mOnExchangeCodeCb { get; set; }
    #endregion
}
