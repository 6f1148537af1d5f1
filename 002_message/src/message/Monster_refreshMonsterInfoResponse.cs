/*
 * Defines a protobuf-net response whose fields, numbered 1 to 6 in this order, are int ret and
 * rank, a 64-bit surplus_blood, a repeated list of Monster_damageInfo records, and the nested
 * Monster_monsterReward and Monster_lastKillInfo messages. Scalars at 0 and null nested messages
 * are not written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Monster_refreshMonsterInfoResponse")]
    public class Monster_refreshMonsterInfoResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _rank = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        private long _surplus_blood = default(long);
        [ProtoMember(3, IsRequired = false, Name=@"surplus_blood", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long surplus_blood
        {
            get { return _surplus_blood; }
            set { _surplus_blood = value; }
        }
        /// <summary>
        /// monster_damage is getter-only and created with the instance. Each Monster_damageInfo is
        /// written as its own field-4 record with tag byte 0x22, and reading appends records in
        /// arrival order, so three such records yield a list of three.
        /// </summary>
        private readonly List<Monster_damageInfo> _monster_damage = new List<Monster_damageInfo>();
        [ProtoMember(4, Name=@"monster_damage", DataFormat = DataFormat.Default)]
        public List<Monster_damageInfo> monster_damage
        {
            get { return _monster_damage; }
        }
        /// <summary>
        /// Both nested messages default to null and stay null when their fields are missing.
        /// </summary>
        private Monster_monsterReward _monster_status = null;
        [ProtoMember(5, IsRequired = false, Name=@"monster_status", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Monster_monsterReward monster_status
        {
            get { return _monster_status; }
            set { _monster_status = value; }
        }
        private Monster_lastKillInfo _lastKillInfo = null;
        [ProtoMember(6, IsRequired = false, Name=@"lastKillInfo", DataFormat = DataFormat.Default)]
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
