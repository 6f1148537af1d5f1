/*
 * Maps USE_SLIVER to 0 and USE_GOLD to 1; only the integer goes on the wire.
 */
using ProtoBuf;

namespace message
{
    [ProtoContract(Name=@"ElevateType")]
    public enum ElevateType
    {
        [ProtoEnum(Name=@"USE_SLIVER")]
        USE_SLIVER = 0,
        [ProtoEnum(Name=@"USE_GOLD")]
        USE_GOLD = 1
    }
}
