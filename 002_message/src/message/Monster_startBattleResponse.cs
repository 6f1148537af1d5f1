/*
 * Defines a protobuf-net response with int ret, monster_id and rank, a 64-bit surplus_blood, a
 * repeated Monster_damageInfo list as field 5, and a nested Monster_lastKillInfo as field 6.
 * Unlike the other monster responses in this namespace that carry lastKillInfo, it has no
 * monster_status field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Monster_startBattleResponse")]
    public class Monster_startBattleResponse : IExtensible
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
        /// monster_id is a TwosComplement varint omitted when 0, so an id of 0 cannot be told apart
        /// from a missing one.
        /// </summary>
        private int _monster_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"monster_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int monster_id
        {
            get { return _monster_id; }
            set { _monster_id = value; }
        }
        private int _rank = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        private long _surplus_blood = default(long);
        [ProtoMember(4, IsRequired = false, Name=@"surplus_blood", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long surplus_blood
        {
            get { return _surplus_blood; }
            set { _surplus_blood = value; }
        }
        /// <summary>
        /// damages has no setter; it is created with the instance and filled with Add. On reading,
        /// one entry is appended per field-5 record, each with tag byte 0x2A.
        /// </summary>
        private readonly List<Monster_damageInfo> _damages = new List<Monster_damageInfo>();
        [ProtoMember(5, Name=@"damages", DataFormat = DataFormat.Default)]
        public List<Monster_damageInfo> damages
        {
            get { return _damages; }
        }
        /// <summary>
        /// lastKillInfo defaults to null and is left null when field 6 is absent.
        /// </summary>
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
