/*
 * Defines a protobuf-net response with int ret and relive_cd, a 64-bit surplus_blood, and the
 * nested Monster_monsterReward and Monster_lastKillInfo messages as fields 4 and 5.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Monster_startAttackResponse")]
    public class Monster_startAttackResponse : IExtensible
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
        /// relive_cd is a TwosComplement varint that is omitted at 0. A value of 60 is written as
        /// tag byte 0x10 followed by the single byte 3C.
        /// </summary>
        private int _relive_cd = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"relive_cd", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int relive_cd
        {
            get { return _relive_cd; }
            set { _relive_cd = value; }
        }
        /// <summary>
        /// surplus_blood is 64-bit, so a value such as 5000000000, beyond the int range, still
        /// fits. It is omitted when 0.
        /// </summary>
        private long _surplus_blood = default(long);
        [ProtoMember(3, IsRequired = false, Name=@"surplus_blood", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long surplus_blood
        {
            get { return _surplus_blood; }
            set { _surplus_blood = value; }
        }
        /// <summary>
        /// Nested fields start as null, are skipped on write while null, and remain null when
        /// absent on read.
        /// </summary>
        private Monster_monsterReward _monster_status = null;
        [ProtoMember(4, IsRequired = false, Name=@"monster_status", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Monster_monsterReward monster_status
        {
            get { return _monster_status; }
            set { _monster_status = value; }
        }
        private Monster_lastKillInfo _lastKillInfo = null;
        [ProtoMember(5, IsRequired = false, Name=@"lastKillInfo", DataFormat = DataFormat.Default)]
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
