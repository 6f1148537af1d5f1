/*
 * Protobuf enum contract; its only member, PDEC_RESULT_OK, has wire value 0.
 */
using ProtoBuf;

namespace message
{
    [ProtoContract(Name=@"PET_DUPLICATE_ERROR_CODE")]
    public enum PET_DUPLICATE_ERROR_CODE
    {
        [ProtoEnum(Name=@"PDEC_RESULT_OK")]
        PDEC_RESULT_OK = 0
    }
}
