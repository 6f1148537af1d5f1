/*
 * Protobuf enum contract with one member, RT_Success, at value 0.
 */
using ProtoBuf;

namespace message
{
    [ProtoContract(Name=@"ReturnType")]
    public enum ReturnType
    {
        [ProtoEnum(Name=@"RT_Success")]
        RT_Success = 0
    }
}
