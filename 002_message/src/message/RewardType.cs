/*
 * Protobuf enum with non-contiguous values (0, 1, 3, 5, 6, 7, 9, 18, 24, 25). The numbers are what
 * travel on the wire. RT_Gold, at 0, is what an unset field of this type holds.
 */
using ProtoBuf;

namespace message
{
    [ProtoContract(Name=@"RewardType")]
    public enum RewardType
    {
        [ProtoEnum(Name=@"RT_Gold")]
        RT_Gold = 0,
        [ProtoEnum(Name=@"RT_Energy")]
        RT_Energy = 1,
        [ProtoEnum(Name=@"RT_Silver")]
        RT_Silver = 3,
        [ProtoEnum(Name=@"RT_Generals")]
        RT_Generals = 5,
        [ProtoEnum(Name=@"RT_Equip")]
        RT_Equip = 6,
        [ProtoEnum(Name=@"RT_Item")]
        RT_Item = 7,
        [ProtoEnum(Name=@"RT_MagicWeapon")]
        RT_MagicWeapon = 9,
        [ProtoEnum(Name=@"RT_MagicWeaponFragment")]
        RT_MagicWeaponFragment = 18,
        [ProtoEnum(Name=@"RT_Skill")]
        RT_Skill = 24,
        [ProtoEnum(Name=@"RT_MagicMagicWeaponDuplicatePoint")]
        RT_MagicMagicWeaponDuplicatePoint = 25
    }
}
