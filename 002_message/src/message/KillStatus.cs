/*
 * Two-value protobuf enum; NOT_KILLED is 0, the value an unset field holds.
 */
using ProtoBuf;

namespace message
{
    [ProtoContract(Name=@"KillStatus")]
    public enum KillStatus
    {
        [ProtoEnum(Name=@"NOT_KILLED")]
        NOT_KILLED = 0,
        [ProtoEnum(Name=@"KILLED")]
        KILLED = 1
    }
}
