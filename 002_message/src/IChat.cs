/*
 * Holds chat history per channel and the send paths for text, shared fight replays, player detail
 * lookups and replay playback. Each path answers through its own settable callback.
 */
using System.Collections.Generic;
using message;

public interface IChat
{
    #region 得到属性
    List<ChatMessageBase> GetChannelMessages(ChatChannel channel);
    int GetChatNeedLevel();                                                        //聊天开启等级
    #endregion
    #region 清除缓存
    void ClearFactionChannelMessage();
    #endregion
    #region 得到修改颜色的充值等级
    int GetChatChangeColorVipLevel();
    #endregion
    #region 发送聊天信息
    /// <summary>
    /// id is optional and defaults to -1. recivedId and recivedName address the receiver.
    /// OnChatSayFail takes back the whole Chat_SayRequest message rather than these separate
    /// arguments.
    /// </summary>
    void SendChatRequest(ChatChannel channel, string info, long recivedId, string recivedName, int id = -1);
    void OnChatSayFail(Chat_SayRequest say);
    OnPushChatMessage mOnPushChatMessage { get; set; }
    OnSendChatCb mOnSendChatCb { get; set; }
    #endregion
    #region 分享战报
    void SendShareFightReplayeRequest(ChatChannel channel, long replayeId, ReplayFromType type, long ownerId);
    OnShareFightReplayCb mOnShareFightReplayCb { get; set; }
    #endregion
    #region 获取用户详细信息
    void SendQueryPlayerDetailInfoRequest(long userId);
    OnQueryUserDetialInfoCB mOnQueryChatUserDetialInfoCB { get; set; }
    #endregion
    #region 播放战报
    void SendPlayReplayRequest(long sharePlayerId, long replayId, int replayFrom);
    OnReplayEndCB mOnReplayCb { get; set; }
    #endregion
}
