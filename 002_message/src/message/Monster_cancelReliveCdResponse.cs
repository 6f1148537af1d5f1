/*
 * Defines a protobuf-net response with two int fields, ret and left_gold, and two nested messages:
 * Monster_monsterReward as field 3 and Monster_lastKillInfo as field 4.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Monster_cancelReliveCdResponse")]
    public class Monster_cancelReliveCdResponse : IExtensible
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
        /// left_gold is a TwosComplement varint, so 1000 is written as tag byte 0x10 followed by E8
        /// 07.
        /// </summary>
        private int _left_gold = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"left_gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int left_gold
        {
            get { return _left_gold; }
            set { _left_gold = value; }
        }
        /// <summary>
        /// Nested messages start as null, and a null value is skipped on write. After reading a
        /// payload without field 3 the property stays null, so readers must check it before
        /// dereferencing.
        /// </summary>
        private Monster_monsterReward _monster_status = null;
        [ProtoMember(3, IsRequired = false, Name=@"monster_status", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Monster_monsterReward monster_status
        {
            get { return _monster_status; }
            set { _monster_status = value; }
        }
        private Monster_lastKillInfo _lastKillInfo = null;
        [ProtoMember(4, IsRequired = false, Name=@"lastKillInfo", DataFormat = DataFormat.Default)]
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
