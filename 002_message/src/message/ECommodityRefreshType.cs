/*
 * Maps CRT_GOLD to 0 and CRT_ITEM to 1; protobuf-net sends the integer, not the name.
 */
using ProtoBuf;

namespace message
{
    [ProtoContract(Name=@"ECommodityRefreshType")]
    public enum ECommodityRefreshType
    {
        [ProtoEnum(Name=@"CRT_GOLD")]
        CRT_GOLD = 0,
        [ProtoEnum(Name=@"CRT_ITEM")]
        CRT_ITEM = 1
    }
}
