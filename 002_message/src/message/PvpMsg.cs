#pragma warning disable CS1591, CS0612, CS3021
#region Designer generated code

#region Messages
namespace message
{
    /// <summary>
    /// The contract Name is the message name the serializer uses, while tags identify the fields.
    /// The list below is declared first but carries tag 7, and the scalars carry tags 1 to 6.
    /// Declaration order can change freely, but changing a tag number changes the wire format that
    /// peers must read.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Tower_PayMultiLevelResponse")]
    public class Tower_PayMultiLevelResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net creates a fresh instance through this public parameterless constructor
        /// before it reads fields into it.
        /// </summary>
        public Tower_PayMultiLevelResponse() {}

        /// <summary>
        /// The list is readonly and created with the object, so the serializer cannot replace it
        /// and appends each decoded element instead. Merging data into an instance that already
        /// holds entries therefore adds to them. The list is not packed: each Tower_MysticLevelInfo
        /// is its own length-delimited record with key byte (7&lt;&lt;3)|2 = 0x3A. An empty list
        /// writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Tower_MysticLevelInfo> _mystic_levels = new global::System.Collections.Generic.List<Tower_MysticLevelInfo>();
        [global::ProtoBuf.ProtoMember(7, Name=@"mystic_levels", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Tower_MysticLevelInfo> mystic_levels
        {
            get { return _mystic_levels; }
        }

        private int _ret;
        /// <summary>
        /// ret is the only member marked IsRequired and has no DefaultValue, so it is written even
        /// when it is 0. TwosComplement means a plain varint after key byte 0x08: a value of 5
        /// becomes 0x08 0x05, while a negative value such as -1 is sign-extended to 64 bits and
        /// takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _left_gold;
        /// <summary>
        /// This optional field's default is 0, so a left_gold of 0 is left out. The receiver then
        /// reads 0 from the backing field's initial value, and absence and zero look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"left_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int left_gold
        {
            get { return _left_gold; }
            set { _left_gold = value; }
        }
        private int _current_level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"current_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int current_level
        {
            get { return _current_level; }
            set { _current_level = value; }
        }
        private int _left_cur_level_times;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"left_cur_level_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int left_cur_level_times
        {
            get { return _left_cur_level_times; }
            set { _left_cur_level_times = value; }
        }
        /// <summary>
        /// has_rewards goes on the wire as an int, not a bool. Any value other than 0 is written
        /// under tag 5, and a value of 0 is omitted.
        /// </summary>
        private int _has_rewards;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"has_rewards", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int has_rewards
        {
            get { return _has_rewards; }
            set { _has_rewards = value; }
        }
        private int _level_count;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"level_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int level_count
        {
            get { return _level_count; }
            set { _level_count = value; }
        }
        /// <summary>
        /// Holds field data with tags this contract does not declare. The serializer stores such
        /// fields here while reading and writes them back while serializing, so a message decoded
        /// and re-encoded unchanged keeps them. The field stays null until the first time an
        /// extension object is needed.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Passes the backing field by ref, so when createIfMissing is true the newly created
        /// extension object is stored in this instance and reused later. With false and nothing
        /// stored yet, no object is created.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The only field is optional with a default of 0. An instance with seq_id left at 0 therefore
    /// serializes to an empty payload.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Tower_StartMysticLevelRequest")]
    public class Tower_StartMysticLevelRequest : global::ProtoBuf.IExtensible
    {
        public Tower_StartMysticLevelRequest() {}

        private int _seq_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"seq_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int seq_id
        {
            get { return _seq_id; }
            set { _seq_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Tower_StartMysticLevelResponse")]
    public class Tower_StartMysticLevelResponse : global::ProtoBuf.IExtensible
    {
        public Tower_StartMysticLevelResponse() {}

        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _seq_id;
        /// <summary>
        /// In this response seq_id is tag 2 because ret holds tag 1, whereas the request carries
        /// seq_id as tag 1. The shared name does not mean a shared tag, so each class's attributes
        /// are what count on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seq_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int seq_id
        {
            get { return _seq_id; }
            set { _seq_id = value; }
        }
        private int _left_times;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"left_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int left_times
        {
            get { return _left_times; }
            set { _left_times = value; }
        }
        private int _left_energy;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"left_energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int left_energy
        {
            get { return _left_energy; }
            set { _left_energy = value; }
        }
        private int _energy_time;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"energy_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int energy_time
        {
            get { return _energy_time; }
            set { _energy_time = value; }
        }
        /// <summary>
        /// drop is an embedded message whose default is null, so a null drop writes nothing. A
        /// non-null drop is written as a length-delimited record with key byte 0x32 (tag 6). Even
        /// an empty Common_BattleDrop writes 0x32 0x00, so the receiver gets a non-null object, not
        /// null.
        /// </summary>
        private Common_BattleDrop _drop;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"drop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute((string)null)]
        public Common_BattleDrop drop
        {
            get { return _drop; }
            set { _drop = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// user_id is a 64-bit varint. For example, 150 is written as key 0x08 followed by 0x96 0x01,
    /// because the low seven bits go first with the continuation bit set. A value of 0 equals the
    /// default and is omitted.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Tower_BuyMysticLevelRequest")]
    public class Tower_BuyMysticLevelRequest : global::ProtoBuf.IExtensible
    {
        public Tower_BuyMysticLevelRequest() {}

        private long _user_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Tower_BuyMysticLevelResponse")]
    public class Tower_BuyMysticLevelResponse : global::ProtoBuf.IExtensible
    {
        public Tower_BuyMysticLevelResponse() {}

        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _left_gold;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"left_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int left_gold
        {
            get { return _left_gold; }
            set { _left_gold = value; }
        }
        private int _buy_mystic_times;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buy_mystic_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int buy_mystic_times
        {
            get { return _buy_mystic_times; }
            set { _buy_mystic_times = value; }
        }
        /// <summary>
        /// mystic_info uses the same element type as the list in Tower_PayMultiLevelResponse, but
        /// here it is a single optional record under tag 4. Leaving it null omits it.
        /// </summary>
        private Tower_MysticLevelInfo _mystic_info;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"mystic_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute((string)null)]
        public Tower_MysticLevelInfo mystic_info
        {
            get { return _mystic_info; }
            set { _mystic_info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Tower_FinishMysticLevelRequest")]
    public class Tower_FinishMysticLevelRequest : global::ProtoBuf.IExtensible
    {
        public Tower_FinishMysticLevelRequest() {}

        private int _seq_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"seq_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int seq_id
        {
            get { return _seq_id; }
            set { _seq_id = value; }
        }
        /// <summary>
        /// result has a null default, so an unset result omits tag 2 entirely. Its contents come
        /// from the Match_Result contract, not from this class.
        /// </summary>
        private Match_Result _result;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute((string)null)]
        public Match_Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _drop_value;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"drop_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int drop_value
        {
            get { return _drop_value; }
            set { _drop_value = value; }
        }
        /// <summary>
        /// use_magic_weapon is a plain int under tag 4. A value of 0 is not written, so a receiver
        /// sees an unset field and a 0 the same way.
        /// </summary>
        private int _use_magic_weapon;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"use_magic_weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int use_magic_weapon
        {
            get { return _use_magic_weapon; }
            set { _use_magic_weapon = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Tower_FinishMysticLevelResponse")]
    public class Tower_FinishMysticLevelResponse : global::ProtoBuf.IExtensible
    {
        public Tower_FinishMysticLevelResponse() {}

        /// <summary>
        /// rewards (tag 3) and hidden (tag 8) share the element type Common_RewardInfo but not the
        /// tag. Each incoming record goes into the list named by its tag, so the two never mix.
        /// Within one list, elements keep the order in which they appear on the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Common_RewardInfo> _rewards = new global::System.Collections.Generic.List<Common_RewardInfo>();
        [global::ProtoBuf.ProtoMember(3, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }

        private readonly global::System.Collections.Generic.List<Common_RewardInfo> _hidden = new global::System.Collections.Generic.List<Common_RewardInfo>();
        [global::ProtoBuf.ProtoMember(8, Name=@"hidden", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Common_RewardInfo> hidden
        {
            get { return _hidden; }
        }

        /// <summary>
        /// As in the other responses, ret is tag 1 and always written. Here the list tags 3 and 8
        /// sit between and after the scalar tags 2 and 4 to 7.
        /// </summary>
        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _seq_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seq_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int seq_id
        {
            get { return _seq_id; }
            set { _seq_id = value; }
        }
        private int _left_energy;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"left_energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int left_energy
        {
            get { return _left_energy; }
            set { _left_energy = value; }
        }
        private int _energy_time;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"energy_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int energy_time
        {
            get { return _energy_time; }
            set { _energy_time = value; }
        }
        private int _silver;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int silver
        {
            get { return _silver; }
            set { _silver = value; }
        }
        private int _general_soul;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"general_soul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int general_soul
        {
            get { return _general_soul; }
            set { _general_soul = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Tower_RankInfo is the element type of Tower_GetRankResponse.ranks. Each rank entry is
    /// written there as one length-delimited record carrying only its non-default fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Tower_RankInfo")]
    public class Tower_RankInfo : global::ProtoBuf.IExtensible
    {
        public Tower_RankInfo() {}

        private int _user_level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int user_level
        {
            get { return _user_level; }
            set { _user_level = value; }
        }
        /// <summary>
        /// The backing field starts as string.Empty, which matches the DefaultValue of "". A fresh
        /// instance and a message without tag 2 both give an empty user_name rather than null, and
        /// an empty name is not written.
        /// </summary>
        private string _user_name = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string user_name
        {
            get { return _user_name; }
            set { _user_name = value; }
        }
        private int _score;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }
        private int _template_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"template_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int template_id
        {
            get { return _template_id; }
            set { _template_id = value; }
        }
        /// <summary>
        /// user_id is tag 5 in this contract, while the request classes here put user_id at tag 1.
        /// </summary>
        private long _user_id;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private int _user_vip;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"user_vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int user_vip
        {
            get { return _user_vip; }
            set { _user_vip = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Tower_GetRankRequest")]
    public class Tower_GetRankRequest : global::ProtoBuf.IExtensible
    {
        public Tower_GetRankRequest() {}

        private long _user_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Tower_GetRankResponse")]
    public class Tower_GetRankResponse : global::ProtoBuf.IExtensible
    {
        public Tower_GetRankResponse() {}

        /// <summary>
        /// ranks is declared before ret but uses tag 2. If ranks is empty, the serialized response
        /// holds only the required ret.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Tower_RankInfo> _ranks = new global::System.Collections.Generic.List<Tower_RankInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Tower_RankInfo> ranks
        {
            get { return _ranks; }
        }

        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Tower_GetRankUserRequest")]
    public class Tower_GetRankUserRequest : global::ProtoBuf.IExtensible
    {
        public Tower_GetRankUserRequest() {}

        private long _user_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Tower_GetRankUserResponse")]
    public class Tower_GetRankUserResponse : global::ProtoBuf.IExtensible
    {
        public Tower_GetRankUserResponse() {}

        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// info is an optional embedded Common_PvpUserInfo under tag 2. The same type is also used
        /// as user_all_info (tag 4) in TreasureChipRob_StartChipRobResponse, and a null info is
        /// omitted.
        /// </summary>
        private Common_PvpUserInfo _info;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute((string)null)]
        public Common_PvpUserInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// All four fields are optional with zero defaults. EndChipRobRequest reuses robbed_id, chip_id
    /// and type under the same tags 1 to 3, but formula_id is tag 4 here and tag 5 there, because
    /// result takes tag 4 in that class.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TreasureChipRob_StartChipRobRequest")]
    public class TreasureChipRob_StartChipRobRequest : global::ProtoBuf.IExtensible
    {
        public TreasureChipRob_StartChipRobRequest() {}

        private long _robbed_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"robbed_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long robbed_id
        {
            get { return _robbed_id; }
            set { _robbed_id = value; }
        }
        private int _chip_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int chip_id
        {
            get { return _chip_id; }
            set { _chip_id = value; }
        }
        private int _type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _formula_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"formula_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int formula_id
        {
            get { return _formula_id; }
            set { _formula_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TreasureChipRob_StartChipRobResponse")]
    public class TreasureChipRob_StartChipRobResponse : global::ProtoBuf.IExtensible
    {
        public TreasureChipRob_StartChipRobResponse() {}

        /// <summary>
        /// robbed_user_info takes tag 9, after all the scalar tags 1 to 8. Like every list here it
        /// is get-only and filled by appending, one length-delimited record per element.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TreasureChipRob_RobbedUserShowInfo> _robbed_user_info = new global::System.Collections.Generic.List<TreasureChipRob_RobbedUserShowInfo>();
        [global::ProtoBuf.ProtoMember(9, Name=@"robbed_user_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TreasureChipRob_RobbedUserShowInfo> robbed_user_info
        {
            get { return _robbed_user_info; }
        }

        /// <summary>
        /// The ints are written unpacked, each with its own key byte (10&lt;&lt;3)|0 = 0x50. For
        /// example, [3, 300] becomes 0x50 0x03 0x50 0xAC 0x02, since 300 splits into the seven-bit
        /// groups 0x2C (sent with the continuation bit as 0xAC) and 0x02.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _npc_ids = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(10, Name=@"npc_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> npc_ids
        {
            get { return _npc_ids; }
        }

        /// <summary>
        /// ret is required and always written first by tag number, even when the response carries
        /// nothing else.
        /// </summary>
        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _endurance;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endurance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int endurance
        {
            get { return _endurance; }
            set { _endurance = value; }
        }
        private int _update_endurance_time;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"update_endurance_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int update_endurance_time
        {
            get { return _update_endurance_time; }
            set { _update_endurance_time = value; }
        }
        /// <summary>
        /// user_all_info is optional with a null default. When set, it is written as a nested
        /// Common_PvpUserInfo record with key byte 0x22 (tag 4).
        /// </summary>
        private Common_PvpUserInfo _user_all_info;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"user_all_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute((string)null)]
        public Common_PvpUserInfo user_all_info
        {
            get { return _user_all_info; }
            set { _user_all_info = value; }
        }
        private int _time;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        private int _chip_id;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"chip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int chip_id
        {
            get { return _chip_id; }
            set { _chip_id = value; }
        }
        private int _formula_id;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"formula_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int formula_id
        {
            get { return _formula_id; }
            set { _formula_id = value; }
        }
        /// <summary>
        /// robbed_id is tag 8 here but tag 1 in the two request classes. It is a 64-bit varint
        /// whose 0 default is omitted.
        /// </summary>
        private long _robbed_id;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"robbed_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long robbed_id
        {
            get { return _robbed_id; }
            set { _robbed_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// This class shares robbed_id, chip_id and type with the start request under the same tags. It
    /// then adds result under tag 4 and a replay blob under tag 6, which moves formula_id to tag 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TreasureChipRob_EndChipRobRequest")]
    public class TreasureChipRob_EndChipRobRequest : global::ProtoBuf.IExtensible
    {
        public TreasureChipRob_EndChipRobRequest() {}

        private long _robbed_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"robbed_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long robbed_id
        {
            get { return _robbed_id; }
            set { _robbed_id = value; }
        }
        private int _chip_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int chip_id
        {
            get { return _chip_id; }
            set { _chip_id = value; }
        }
        private int _type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// result takes tag 4 here, not 2 as in Tower_FinishMysticLevelRequest. Its null default
        /// means an unset result writes nothing.
        /// </summary>
        private Match_Result _result;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute((string)null)]
        public Match_Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// formula_id is tag 5 in this class, unlike tag 4 in the start request, so the two
        /// contracts cannot decode each other's formula_id.
        /// </summary>
        private int _formula_id;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"formula_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int formula_id
        {
            get { return _formula_id; }
            set { _formula_id = value; }
        }
        /// <summary>
        /// replay is opaque bytes written as one length-delimited field under tag 6. For example, a
        /// 300-byte array is written as key 0x32, the length varint 0xAC 0x02, then the 300 bytes.
        /// A null array is omitted because the declared default is null.
        /// </summary>
        private byte[] _replay;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"replay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute((string)null)]
        public byte[] replay
        {
            get { return _replay; }
            set { _replay = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
#endregion

#endregion
#pragma warning restore CS1591, CS0612, CS3021
