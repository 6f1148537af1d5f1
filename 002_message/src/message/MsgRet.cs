/*
 * Defines a protobuf enum whose only member, SC_OK, has the value 0.
 */
using ProtoBuf;

namespace message
{
    [ProtoContract(Name=@"MsgRet")]
    public enum MsgRet
    {
        [ProtoEnum(Name=@"SC_OK")]
        SC_OK = 0
    }
}
