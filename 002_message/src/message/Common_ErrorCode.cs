/*
 * Enum of error codes carried by protobuf-net, with SUCCESS as 0 and five error members numbered 1
 * to 5.
 */
using ProtoBuf;

namespace message
{
    [ProtoContract(Name=@"Common_ErrorCode")]
    public enum Common_ErrorCode
    {
        /// <summary>
        /// SUCCESS takes 0, so a field of this enum type left at its C# default holds SUCCESS.
        /// </summary>
        [ProtoEnum(Name=@"SUCCESS")]
        SUCCESS = 0,
        [ProtoEnum(Name=@"ERR_NEW_GUILD_MEMBER_LIST")]
        ERR_NEW_GUILD_MEMBER_LIST = 1,
        [ProtoEnum(Name=@"ERR_ALREADY_IN_GUILD")]
        ERR_ALREADY_IN_GUILD = 2,
        [ProtoEnum(Name=@"ERR_APPLY_TIMES_OVERFLOW")]
        ERR_APPLY_TIMES_OVERFLOW = 3,
        [ProtoEnum(Name=@"ERR_GUILD_CONTRIBUTION_OUT_LIMIT")]
        ERR_GUILD_CONTRIBUTION_OUT_LIMIT = 4,
        [ProtoEnum(Name=@"ERR_GUILD_LEVEL_OVERFLOW")]
        ERR_GUILD_LEVEL_OVERFLOW = 5
    }
}
