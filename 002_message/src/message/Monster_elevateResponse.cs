/*
 * Defines a protobuf-net response with five int fields numbered 1 to 5 (ret, type, remain_num,
 * total_add, silver_cd), followed by the nested Monster_monsterReward and Monster_lastKillInfo
 * messages as fields 6 and 7. All the ints are TwosComplement varints that are skipped when 0, and
 * the nested messages are skipped when null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Monster_elevateResponse")]
    public class Monster_elevateResponse : IExtensible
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
        /// type is field 2 here but field 1 in Monster_elevateRequest. Protobuf matches fields by
        /// number within each message, so each class's own number is what must stay fixed.
        /// </summary>
        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _remain_num = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"remain_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int remain_num
        {
            get { return _remain_num; }
            set { _remain_num = value; }
        }
        private int _total_add = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"total_add", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int total_add
        {
            get { return _total_add; }
            set { _total_add = value; }
        }
        /// <summary>
        /// A negative silver_cd takes ten bytes on the wire, because TwosComplement writes
        /// sign-extended varints rather than zigzag values.
        /// </summary>
        private int _silver_cd = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"silver_cd", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int silver_cd
        {
            get { return _silver_cd; }
            set { _silver_cd = value; }
        }
        /// <summary>
        /// Both nested fields default to null and stay null when they are absent from the payload.
        /// </summary>
        private Monster_monsterReward _monster_status = null;
        [ProtoMember(6, IsRequired = false, Name=@"monster_status", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Monster_monsterReward monster_status
        {
            get { return _monster_status; }
            set { _monster_status = value; }
        }
        private Monster_lastKillInfo _lastKillInfo = null;
        [ProtoMember(7, IsRequired = false, Name=@"lastKillInfo", DataFormat = DataFormat.Default)]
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
