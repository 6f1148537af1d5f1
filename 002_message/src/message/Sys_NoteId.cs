/*
 * Protobuf enum contract whose single member, SN_SUCCESS, has value 0.
 */
using ProtoBuf;

namespace message
{
    [ProtoContract(Name=@"Sys_NoteId")]
    public enum Sys_NoteId
    {
        [ProtoEnum(Name=@"SN_SUCCESS")]
        SN_SUCCESS = 0
    }
}
