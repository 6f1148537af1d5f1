/*
 * Declares eight data-only protobuf-net message contracts that are encoded by tag number, not by
 * member name. The first two are a request and a response that carry a mail id and an integer
 * flag; the response adds a required integer result code. The rest describe match data.
 * Match_Replay bundles a seed, a home player message, raw away-player bytes and an ordered list of
 * Match_Operate entries. Match_MainPlayer_Info wraps a Match_NormaPlayer_Info stat block, a list
 * of Match_MagicWeapon_Info and a Match_Pet_Info, while Match_Npc_Info stands alone. None of the
 * classes has behaviour, so properties can be set in any order before serializing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace message
{
    #region Messages
    /// <summary>
    /// Request message with two optional fields. Because both defaults are zero, a request built
    /// with no values set encodes to zero bytes, and decoding an empty buffer gives mail_id 0 and
    /// is_agree 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Mail_ProcessFriendInviteRequest")]
    public class Mail_ProcessFriendInviteRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing field starts at 0, which matches the DefaultValue below. A missing tag 1
        /// therefore decodes to the same value the serializer declined to write.
        /// </summary>
        private long _mail_id;
        /// <summary>
        /// Tag 1 is the wire identity, so renaming the property is harmless but changing the number
        /// breaks existing peers. TwosComplement is a plain varint: 5 takes one byte, while a
        /// negative id is sign-extended and takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mail_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long mail_id
        {
            get { return _mail_id; }
            set { _mail_id = value; }
        }
        /// <summary>
        /// Plain int rather than bool, so any integer round-trips unchanged. A value of 0 equals
        /// the declared default and is not written at all.
        /// </summary>
        private int _is_agree;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_agree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int is_agree
        {
            get { return _is_agree; }
            set { _is_agree = value; }
        }
        /// <summary>
        /// Holds fields whose tags this class does not declare, so a message decoded here and
        /// re-encoded keeps data added by a newer schema. It stays null until first needed.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible member that protobuf-net calls while reading and writing. With
        /// createIfMissing false it can return the null store, and with true it creates the store
        /// through the ref argument so later calls see the same instance.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Response message that echoes the request's mail_id and is_agree under tags 2 and 3 and puts
    /// the result code first at tag 1. Its tags are therefore shifted by one compared with the
    /// request, so the two types cannot be decoded as each other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Mail_ProcessFriendInviteResponse")]
    public class Mail_ProcessFriendInviteResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// No DefaultValue attribute is declared here, unlike every other scalar in this file,
        /// because the member is required.
        /// </summary>
        private int _ret;
        /// <summary>
        /// IsRequired = true makes the serializer always emit tag 1, even when ret is 0. A reader
        /// can then tell an explicit zero from a field that was never sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Echo of the request's mail id at tag 2. Like the request field, a 0 value is omitted and
        /// decodes back to 0.
        /// </summary>
        private long _mail_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mail_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long mail_id
        {
            get { return _mail_id; }
            set { _mail_id = value; }
        }
        /// <summary>
        /// Echo of the request's flag at tag 3; zero is omitted on the wire.
        /// </summary>
        private int _is_agree;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_agree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int is_agree
        {
            get { return _is_agree; }
            set { _is_agree = value; }
        }
        /// <summary>
        /// Same per-instance store for unknown tags as in the request; each message type keeps its
        /// own.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Replay record. Player data is split asymmetrically: the home side is a typed nested message,
    /// while the away side is an opaque byte array that callers must decode themselves. Operations
    /// follow as a repeated list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Match_Replay")]
    public class Match_Replay : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Integer carried at tag 1 under the name vertion. It is not checked anywhere in this
        /// class, so any value is accepted on decode.
        /// </summary>
        private int _vertion;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"vertion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vertion
        {
            get { return _vertion; }
            set { _vertion = value; }
        }
        /// <summary>
        /// Integer seed at tag 2. A seed of 0 is indistinguishable on the wire from an absent seed,
        /// because 0 is the default and is skipped.
        /// </summary>
        private int _seed;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int seed
        {
            get { return _seed; }
            set { _seed = value; }
        }
        /// <summary>
        /// Integer at tag 3 with the same zero-is-omitted rule; the class attaches no meaning to
        /// its values.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Nested message at tag 4, written length-delimited. It is null by default and skipped
        /// when null, so readers must null-check after decoding a replay that lacked it.
        /// </summary>
        private Match_PVP_Player_Info _home_player;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"home_player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Match_PVP_Player_Info home_player
        {
            get { return _home_player; }
            set { _home_player = value; }
        }
        /// <summary>
        /// Raw bytes at tag 5, stored and returned as the same array reference with no copy in this
        /// class. A null array is the default and is not written; contents are not interpreted
        /// here.
        /// </summary>
        private byte[] _away_player;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"away_player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] away_player
        {
            get { return _away_player; }
            set { _away_player = value; }
        }
        /// <summary>
        /// The list is created once and exposed without a setter, so callers fill it with Add. When
        /// protobuf-net decodes into an existing instance it appends to this list instead of
        /// replacing it. For example, decoding two Match_Operate entries into a replay that already
        /// holds one leaves three.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Match_Operate> _operates = new global::System.Collections.Generic.List<Match_Operate>();
        /// <summary>
        /// Repeated message field: each element is written as its own tag-6 record in list order,
        /// and decode preserves that order. An empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name=@"operates", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Match_Operate> operates
        {
            get { return _operates; }
        }
  
        /// <summary>
        /// Initialized to String.Empty to match DefaultValue(""), so a fresh instance and one
        /// decoded without tag 7 read the same. Strings are written as length-prefixed UTF-8.
        /// </summary>
        private string _scene = string.Empty;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"scene", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string scene
        {
            get { return _scene; }
            set { _scene = value; }
        }
        /// <summary>
        /// Integer at tag 8; the class applies no unit or range to it, and zero is not transmitted.
        /// </summary>
        private int _time_out;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"time_out", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int time_out
        {
            get { return _time_out; }
            set { _time_out = value; }
        }
        /// <summary>
        /// Integer rather than bool at tag 9, so values other than 0 and 1 survive a round trip; 0
        /// is omitted as the default.
        /// </summary>
        private int _is_home_first;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"is_home_first", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int is_home_first
        {
            get { return _is_home_first; }
            set { _is_home_first = value; }
        }
        /// <summary>
        /// Unknown-tag store for replays, so tags above 9 sent by another schema are preserved on
        /// re-encode.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Flat stat block with 43 tagged members and no methods. Tags 1 to 15 use a one-byte field
    /// key, while tags 16 to 43 need two bytes each. For example, tag 16 with wire type 0 gives key
    /// (16&lt;&lt;3)|0 = 128, which is one bit too large for a single varint byte.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Match_NormaPlayer_Info")]
    public class Match_NormaPlayer_Info : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// First field at tag 1. Like every scalar here it defaults to 0, and any member left at 0
        /// costs nothing on the wire.
        /// </summary>
        private int _grid_index;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"grid_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int grid_index
        {
            get { return _grid_index; }
            set { _grid_index = value; }
        }
        private int _template_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"template_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int template_id
        {
            get { return _template_id; }
            set { _template_id = value; }
        }
        /// <summary>
        /// Declared long while the neighbouring stats are int. Changing it to int would still read
        /// small values, but values outside int range from a peer would no longer fit.
        /// </summary>
        private long _max_hp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"max_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long max_hp
        {
            get { return _max_hp; }
            set { _max_hp = value; }
        }
        /// <summary>
        /// int field at tag 4. Mixing int and long is safe on the wire because both are varints,
        /// but the C# property type bounds what can be held after decode.
        /// </summary>
        private int _round_add_hp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"round_add_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int round_add_hp
        {
            get { return _round_add_hp; }
            set { _round_add_hp = value; }
        }
        private int _attack_value;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"attack_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int attack_value
        {
            get { return _attack_value; }
            set { _attack_value = value; }
        }
        private int _magic_def_value;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"magic_def_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int magic_def_value
        {
            get { return _magic_def_value; }
            set { _magic_def_value = value; }
        }
        private int _phy_def_value;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"phy_def_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int phy_def_value
        {
            get { return _phy_def_value; }
            set { _phy_def_value = value; }
        }
        /// <summary>
        /// Each stat from here on is a bare int with the same optional, zero-default encoding. No
        /// value is clamped or validated by this class, so negative numbers pass through and cost
        /// ten bytes each.
        /// </summary>
        private int _crit;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int crit
        {
            get { return _crit; }
            set { _crit = value; }
        }
        private int _anti_crit;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"anti_crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int anti_crit
        {
            get { return _anti_crit; }
            set { _anti_crit = value; }
        }
        private int _parry;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"parry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int parry
        {
            get { return _parry; }
            set { _parry = value; }
        }
        private int _miss;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"miss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int miss
        {
            get { return _miss; }
            set { _miss = value; }
        }
        private int _final_damage;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"final_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int final_damage
        {
            get { return _final_damage; }
            set { _final_damage = value; }
        }
        private int _final_miss_damage;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"final_miss_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int final_miss_damage
        {
            get { return _final_miss_damage; }
            set { _final_miss_damage = value; }
        }
        private int _hit_add;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"hit_add", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hit_add
        {
            get { return _hit_add; }
            set { _hit_add = value; }
        }
        /// <summary>
        /// Tag 15 is the last member that fits a one-byte key; members from tag 16 on cost one
        /// extra byte each when written.
        /// </summary>
        private int _monster_add_damage;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"monster_add_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int monster_add_damage
        {
            get { return _monster_add_damage; }
            set { _monster_add_damage = value; }
        }
        /// <summary>
        /// Tag 16 begins the two-byte-key range described on the class.
        /// </summary>
        private int _god_add_damage;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"god_add_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int god_add_damage
        {
            get { return _god_add_damage; }
            set { _god_add_damage = value; }
        }
        private int _buddha_add_damage;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"buddha_add_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int buddha_add_damage
        {
            get { return _buddha_add_damage; }
            set { _buddha_add_damage = value; }
        }
        private int _neutral_add_damage;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"neutral_add_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int neutral_add_damage
        {
            get { return _neutral_add_damage; }
            set { _neutral_add_damage = value; }
        }
        private int _monster_reduce_damage;
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"monster_reduce_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int monster_reduce_damage
        {
            get { return _monster_reduce_damage; }
            set { _monster_reduce_damage = value; }
        }
        private int _god_reduce_damage;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"god_reduce_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int god_reduce_damage
        {
            get { return _god_reduce_damage; }
            set { _god_reduce_damage = value; }
        }
        private int _buddha_reduce_damage;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"buddha_reduce_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int buddha_reduce_damage
        {
            get { return _buddha_reduce_damage; }
            set { _buddha_reduce_damage = value; }
        }
        private int _neutral_reduce_damage;
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"neutral_reduce_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int neutral_reduce_damage
        {
            get { return _neutral_reduce_damage; }
            set { _neutral_reduce_damage = value; }
        }
        private int _phy_add_damage;
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"phy_add_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int phy_add_damage
        {
            get { return _phy_add_damage; }
            set { _phy_add_damage = value; }
        }
        private int _magic_add_damage;
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"magic_add_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int magic_add_damage
        {
            get { return _magic_add_damage; }
            set { _magic_add_damage = value; }
        }
        private int _phy_reduce_damage;
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"phy_reduce_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int phy_reduce_damage
        {
            get { return _phy_reduce_damage; }
            set { _phy_reduce_damage = value; }
        }
        private int _magic_reduce_damage;
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"magic_reduce_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int magic_reduce_damage
        {
            get { return _magic_reduce_damage; }
            set { _magic_reduce_damage = value; }
        }
        private int _add_damage;
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"add_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int add_damage
        {
            get { return _add_damage; }
            set { _add_damage = value; }
        }
        private int _reduce_damage;
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"reduce_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int reduce_damage
        {
            get { return _reduce_damage; }
            set { _reduce_damage = value; }
        }
        /// <summary>
        /// Skill id and level travel as two separate tags, 29 and 30. The class does not tie them
        /// together, so either can be sent without the other and decodes to 0 when missing.
        /// </summary>
        private int _normal_magic_weapon_skill_id;
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"normal_magic_weapon_skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int normal_magic_weapon_skill_id
        {
            get { return _normal_magic_weapon_skill_id; }
            set { _normal_magic_weapon_skill_id = value; }
        }
        private int _normal_magic_weapon_skill_level;
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"normal_magic_weapon_skill_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int normal_magic_weapon_skill_level
        {
            get { return _normal_magic_weapon_skill_level; }
            set { _normal_magic_weapon_skill_level = value; }
        }
        private int _kill_recover_hp;
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"kill_recover_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int kill_recover_hp
        {
            get { return _kill_recover_hp; }
            set { _kill_recover_hp = value; }
        }
        /// <summary>
        /// Repeated int at tag 32 with no IsPacked setting, so each element is written as its own
        /// key plus varint. For example, [10, 20] encodes as 2+1+2+1 = 6 bytes. As with every
        /// getter-only list here, decoding into an existing instance appends.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _hp_add_damage = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(32, Name=@"hp_add_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> hp_add_damage
        {
            get { return _hp_add_damage; }
        }
  
        /// <summary>
        /// Same unpacked repeated encoding at tag 33. Element order is preserved, and an empty list
        /// writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _hp_reduce_damage = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(33, Name=@"hp_reduce_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> hp_reduce_damage
        {
            get { return _hp_reduce_damage; }
        }
  
        /// <summary>
        /// Scalar at tag 34; decodes to 0 when absent.
        /// </summary>
        private int _low_hp_add_damage;
        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"low_hp_add_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int low_hp_add_damage
        {
            get { return _low_hp_add_damage; }
            set { _low_hp_add_damage = value; }
        }
        private int _high_hp_add_damage;
        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"high_hp_add_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int high_hp_add_damage
        {
            get { return _high_hp_add_damage; }
            set { _high_hp_add_damage = value; }
        }
        private int _low_hp_reduce_damage;
        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"low_hp_reduce_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int low_hp_reduce_damage
        {
            get { return _low_hp_reduce_damage; }
            set { _low_hp_reduce_damage = value; }
        }
        private int _high_hp_reduce_damage;
        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"high_hp_reduce_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int high_hp_reduce_damage
        {
            get { return _high_hp_reduce_damage; }
            set { _high_hp_reduce_damage = value; }
        }
        /// <summary>
        /// Repeated int at tag 38. Duplicates are kept as separate elements, because a List is not
        /// de-duplicated.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _use_skill_add_buff = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(38, Name=@"use_skill_add_buff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> use_skill_add_buff
        {
            get { return _use_skill_add_buff; }
        }
  
        /// <summary>
        /// Repeated int at tag 39, built and merged the same way as the other getter-only lists.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _fight_add_buff = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(39, Name=@"fight_add_buff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> fight_add_buff
        {
            get { return _fight_add_buff; }
        }
  
        /// <summary>
        /// Scalar at tag 40 with the usual zero-default omission.
        /// </summary>
        private int _damage_to_hp;
        [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"damage_to_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int damage_to_hp
        {
            get { return _damage_to_hp; }
            set { _damage_to_hp = value; }
        }
        /// <summary>
        /// Repeated int at tag 41. The mixed-case C# name is also the Name string in the attribute,
        /// but only the number 41 matters on the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _be_attack_lowHp_add_damage = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(41, Name=@"be_attack_lowHp_add_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> be_attack_lowHp_add_damage
        {
            get { return _be_attack_lowHp_add_damage; }
        }
  
        /// <summary>
        /// Scalars at tags 42 and 43 close the block. Any member added after them needs a new
        /// unused tag, 44 or above, so existing peers skip it as unknown.
        /// </summary>
        private int _on_dead_damage;
        [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"on_dead_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int on_dead_damage
        {
            get { return _on_dead_damage; }
            set { _on_dead_damage = value; }
        }
        private int _on_dead_add_hp;
        [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"on_dead_add_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int on_dead_add_hp
        {
            get { return _on_dead_add_hp; }
            set { _on_dead_add_hp = value; }
        }
        /// <summary>
        /// Unknown-tag store for this stat block. Fields from a wider schema are kept here and
        /// written back on re-encode.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Two-field record of template id and level. Instances are collected in
    /// Match_MainPlayer_Info.magic_weapon_info.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Match_MagicWeapon_Info")]
    public class Match_MagicWeapon_Info : global::ProtoBuf.IExtensible
    {
        private int _template_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"template_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int template_id
        {
            get { return _template_id; }
            set { _template_id = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Pet record whose tags put both levels (2, 3) before both ids (4, 5). Wire order follows the
    /// tags, not the declaration order, and any missing one decodes to 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Match_Pet_Info")]
    public class Match_Pet_Info : global::ProtoBuf.IExtensible
    {
        private int _template_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"template_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int template_id
        {
            get { return _template_id; }
            set { _template_id = value; }
        }
        private int _passive_skill_lev;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"passive_skill_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int passive_skill_lev
        {
            get { return _passive_skill_lev; }
            set { _passive_skill_lev = value; }
        }
        private int _manual_skill_lev;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"manual_skill_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int manual_skill_lev
        {
            get { return _manual_skill_lev; }
            set { _manual_skill_lev = value; }
        }
        private int _passive_skill_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"passive_skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int passive_skill_id
        {
            get { return _passive_skill_id; }
            set { _passive_skill_id = value; }
        }
        private int _manual_skill_id;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"manual_skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int manual_skill_id
        {
            get { return _manual_skill_id; }
            set { _manual_skill_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Composite record linking types in this file: a stat block by reference at tag 1, a list of
    /// weapon records at tag 2, an optional pet at tag 3 and one integer at tag 4.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Match_MainPlayer_Info")]
    public class Match_MainPlayer_Info : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Nested stat message; null by default and not written when null, so readers must check it
        /// before reading stats.
        /// </summary>
        private Match_NormaPlayer_Info _base_info;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"base_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Match_NormaPlayer_Info base_info
        {
            get { return _base_info; }
            set { _base_info = value; }
        }
        /// <summary>
        /// Getter-only list of nested messages, one tag-2 record per element. Decoding into an
        /// existing instance appends rather than replaces.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Match_MagicWeapon_Info> _magic_weapon_info = new global::System.Collections.Generic.List<Match_MagicWeapon_Info>();
        [global::ProtoBuf.ProtoMember(2, Name=@"magic_weapon_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Match_MagicWeapon_Info> magic_weapon_info
        {
            get { return _magic_weapon_info; }
        }
  
        /// <summary>
        /// Optional nested pet; stays null when tag 3 is absent.
        /// </summary>
        private Match_Pet_Info _pet;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Match_Pet_Info pet
        {
            get { return _pet; }
            set { _pet = value; }
        }
        /// <summary>
        /// Plain integer at tag 4, unrelated to the magic_* stats in Match_NormaPlayer_Info as far
        /// as this class shows.
        /// </summary>
        private int _magic;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"magic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int magic
        {
            get { return _magic; }
            set { _magic = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Small record of an integer id, a display string and an integer value. It holds no nested
    /// messages, so a decoded instance never contains null members unless a caller sets show_name
    /// to null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Match_Npc_Info")]
    public class Match_Npc_Info : global::ProtoBuf.IExtensible
    {
        private int _level_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level_id
        {
            get { return _level_id; }
            set { _level_id = value; }
        }
        /// <summary>
        /// Starts as String.Empty to match its DefaultValue, so an empty name is not written and an
        /// absent tag 2 reads back as empty.
        /// </summary>
        private string _show_name = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"show_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string show_name
        {
            get { return _show_name; }
            set { _show_name = value; }
        }
        /// <summary>
        /// int at tag 3; a zero value is omitted and decodes back to 0.
        /// </summary>
        private int _show_power;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"show_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int show_power
        {
            get { return _show_power; }
            set { _show_power = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
}
