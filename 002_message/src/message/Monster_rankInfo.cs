/*
 * Defines one ranking row as a protobuf-net message with six fields numbered 1 to 6: a 64-bit
 * user_id, a string user_name, and four int fields (template_id, user_level, damage_value,
 * user_vip). Monster_getMonsterRankResponse carries a list of these rows.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Monster_rankInfo")]
    public class Monster_rankInfo : IExtensible
    {
        /// <summary>
        /// user_id is the only 64-bit field here. With TwosComplement, a positive id up to 127
        /// takes one byte after the tag, and larger ids grow by one byte per seven bits.
        /// </summary>
        private long _user_id = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        /// <summary>
        /// Initialized to "" so that rows missing field 2 still have a non-null user_name.
        /// </summary>
        private string _user_name = "";
        [ProtoMember(2, IsRequired = false, Name=@"user_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string user_name
        {
            get { return _user_name; }
            set { _user_name = value; }
        }
        private int _template_id = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"template_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int template_id
        {
            get { return _template_id; }
            set { _template_id = value; }
        }
        private int _user_level = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"user_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int user_level
        {
            get { return _user_level; }
            set { _user_level = value; }
        }
        /// <summary>
        /// damage_value is a 32-bit int, unlike the 64-bit total_damage in
        /// Monster_endAttackResponse, so it cannot hold values above 2147483647.
        /// </summary>
        private int _damage_value = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"damage_value", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int damage_value
        {
            get { return _damage_value; }
            set { _damage_value = value; }
        }
        private int _user_vip = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"user_vip", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int user_vip
        {
            get { return _user_vip; }
            set { _user_vip = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
