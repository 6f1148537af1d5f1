/*
 * Contract for a module exposing user and GM publish lists, the last GM publish id, a settable
 * notify delegate, and a setter taking GM publish data with a list of int ids.
 */
using System.Collections.Generic;

public delegate void OnHasCanPlayPublish();

public interface ISystemPublish : ITemplateModule
{
    List<UserPublishInfo> mUserPublishInfos { get; }

    List<GMPublishInfo> mGMPublishInfo { get; }

    int mLastGMPublishId { get; }

    OnHasCanPlayPublish mOnHasCanPlayPublish { get; set; }

    void SetGmPublishInfo(List<message.UserMiscellany_GMPublishInfo> infos, List<int> close);
}
