/*
 * Defines the Arena_PlayerShowInfo protobuf-net submessage used in the arena players lists: a
 * 64-bit user_id, two strings, five ints and a repeated int list at tags 1 to 9. Every scalar and
 * string is optional and skipped when it equals its default. For example, a player with an empty
 * guild_name has no tag 8 on the wire. The list at tag 9 is written one element at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Arena_PlayerShowInfo")]
    public class Arena_PlayerShowInfo : IExtensible
    {
        /// <summary>
        /// A 64-bit varint: ids above int range round-trip here, unlike in the int fields below.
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
        /// Both strings start as empty, not null, and stay non-null on a fresh or decoded instance
        /// unless a caller assigns null.
        /// </summary>
        private string _user_name = "";
        [ProtoMember(2, IsRequired = false, Name=@"user_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string user_name
        {
            get { return _user_name; }
            set { _user_name = value; }
        }
        private int _user_vip = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"user_vip", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int user_vip
        {
            get { return _user_vip; }
            set { _user_vip = value; }
        }
        private int _main_temid = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"main_temid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int main_temid
        {
            get { return _main_temid; }
            set { _main_temid = value; }
        }
        private int _main_level = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"main_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int main_level
        {
            get { return _main_level; }
            set { _main_level = value; }
        }
        private int _rank = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        /// <summary>
        /// A 32-bit signed int like the others, so values past 2,147,483,647 cannot be stored here.
        /// </summary>
        private int _team_power = default(int);
        [ProtoMember(7, IsRequired = false, Name=@"team_power", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int team_power
        {
            get { return _team_power; }
            set { _team_power = value; }
        }
        private string _guild_name = "";
        [ProtoMember(8, IsRequired = false, Name=@"guild_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string guild_name
        {
            get { return _guild_name; }
            set { _guild_name = value; }
        }
        /// <summary>
        /// Not packed: each int gets its own tag-9 key, so three ids produce three key-value pairs.
        /// Order is preserved and duplicate ids are kept.
        /// </summary>
        private readonly List<int> _general_tem_ids = new List<int>();
        [ProtoMember(9, Name=@"general_tem_ids", DataFormat = DataFormat.TwosComplement)]
        public List<int> general_tem_ids
        {
            get { return _general_tem_ids; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
