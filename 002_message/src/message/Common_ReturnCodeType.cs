/*
 * Protobuf-net enum contract declared with no named members.
 */
using ProtoBuf;

namespace message
{
    [ProtoContract(Name=@"Common_ReturnCodeType")]
    public enum Common_ReturnCodeType
    {
    }
}
