using System.Collections.Generic;
using message;

/// <summary>
///系统公告发布系统
/// </summary>
public interface ISystemPublish : IGameModuleInterface
{
    /// <summary>
    /// 有可播放公告后的回调 
    /// </summary>
    OnHasCanPlayPublish mOnHasCanPlayPublish { get; set; }
    /// <summary>
    /// 记住的最后一条gmPublich
    /// </summary>
    int mLastGMPublishId { get; }
    /// <summary>
    /// 用户公告
    /// </summary>
    List<UserPublishInfo> mUserPublishInfos { get; }
    /// <summary>
    /// GM公告
    /// </summary>
    List<GMPublishInfo> mGMPublishInfo { get; }
    /// <summary>
    /// 设置Gm公告信息
    /// </summary>
    /// <param name="infos"></param>
    /// <param name="close"></param>
    void SetGmPublishInfo(List<UserMiscellany_GMPublishInfo> infos, List<int> close);
}
