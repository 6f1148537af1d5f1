/*
 * Protobuf enum contract whose only member, SUCCEED, has value 0.
 */
using ProtoBuf;

namespace message
{
    [ProtoContract(Name=@"ReturnCode")]
    public enum ReturnCode
    {
        [ProtoEnum(Name=@"SUCCEED")]
        SUCCEED = 0
    }
}
