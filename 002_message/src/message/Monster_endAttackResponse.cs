/*
 * Defines a protobuf-net response with seven scalar fields numbered 1 to 7, of which total_damage
 * and surplus_blood are 64-bit. It also carries two nested messages, Monster_monsterReward and
 * Monster_lastKillInfo, as fields 8 and 9. Each scalar is a TwosComplement varint omitted when 0,
 * and the nested messages are omitted when null. The same nested pair appears in the start-attack,
 * elevate, refresh and cancel-relive responses, under different field numbers in each.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Monster_endAttackResponse")]
    public class Monster_endAttackResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// damage is 32-bit and tops out at 2147483647, whereas total_damage and surplus_blood are
        /// 64-bit and can carry larger values.
        /// </summary>
        private int _damage = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"damage", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int damage
        {
            get { return _damage; }
            set { _damage = value; }
        }
        private long _total_damage = default(long);
        [ProtoMember(3, IsRequired = false, Name=@"total_damage", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long total_damage
        {
            get { return _total_damage; }
            set { _total_damage = value; }
        }
        /// <summary>
        /// A surplus_blood of 0 is not written, so a reader sees 0 both when the value was 0 and
        /// when the field was absent.
        /// </summary>
        private long _surplus_blood = default(long);
        [ProtoMember(4, IsRequired = false, Name=@"surplus_blood", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long surplus_blood
        {
            get { return _surplus_blood; }
            set { _surplus_blood = value; }
        }
        private int _reputation = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"reputation", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int reputation
        {
            get { return _reputation; }
            set { _reputation = value; }
        }
        private int _attack_times = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"attack_times", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int attack_times
        {
            get { return _attack_times; }
            set { _attack_times = value; }
        }
        private int _rank = default(int);
        [ProtoMember(7, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        /// <summary>
        /// Field numbers 8 and 9 each fit a one-byte tag (0x42 and 0x4A), because numbers up to 15
        /// need only a single tag byte.
        /// </summary>
        private Monster_monsterReward _monster_status = null;
        [ProtoMember(8, IsRequired = false, Name=@"monster_status", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Monster_monsterReward monster_status
        {
            get { return _monster_status; }
            set { _monster_status = value; }
        }
        private Monster_lastKillInfo _lastKillInfo = null;
        [ProtoMember(9, IsRequired = false, Name=@"lastKillInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Monster_lastKillInfo lastKillInfo
        {
            get { return _lastKillInfo; }
            set { _lastKillInfo = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
