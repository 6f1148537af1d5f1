/*
 * Maps NOT_FIGHT to 0 and FIGHT to 1; the integer is what goes on the wire.
 */
using ProtoBuf;

namespace message
{
    [ProtoContract(Name=@"FightStatus")]
    public enum FightStatus
    {
        [ProtoEnum(Name=@"NOT_FIGHT")]
        NOT_FIGHT = 0,
        [ProtoEnum(Name=@"FIGHT")]
        FIGHT = 1
    }
}
