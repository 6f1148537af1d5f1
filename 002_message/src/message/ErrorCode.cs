/*
 * Numbers Success as 0 and five friend-related errors as 1 to 5. protobuf-net writes these
 * integers, so reordering or renumbering the members changes what is sent.
 */
using ProtoBuf;

namespace message
{
    [ProtoContract(Name=@"ErrorCode")]
    public enum ErrorCode
    {
        [ProtoEnum(Name=@"Success")]
        Success = 0,
        [ProtoEnum(Name=@"FriendErrorHasInvite")]
        FriendErrorHasInvite = 1,
        [ProtoEnum(Name=@"FriendErrorNotInList")]
        FriendErrorNotInList = 2,
        [ProtoEnum(Name=@"FriendErrorHasReceived")]
        FriendErrorHasReceived = 3,
        [ProtoEnum(Name=@"FriendErrorFriendHasSent")]
        FriendErrorFriendHasSent = 4,
        [ProtoEnum(Name=@"FriendErrorNotFriend")]
        FriendErrorNotFriend = 5
    }
}
