/*
 * Declares a single value, GENERAL, numbered 0, which is the enum's default.
 */
using ProtoBuf;

namespace message
{
    [ProtoContract(Name=@"Fetter_Conditions")]
    public enum Fetter_Conditions
    {
        [ProtoEnum(Name=@"GENERAL")]
        GENERAL = 0
    }
}
