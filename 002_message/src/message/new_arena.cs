/*
 * Declares protobuf-net request and response contracts for arena challenges, rankings, replays,
 * player lookups and shop commodity lists, with a few shared row types nested inside the
 * responses. Each class keeps plain private fields behind properties, and the ProtoMember
 * attribute on each property fixes the wire tag, so the serializer reads and writes through the
 * properties. A scalar whose value equals its DefaultValue is left off the wire, and field
 * initializers restore that value when such a message is read back. List members are created once
 * and filled in place. Every class keeps incoming fields it doesn't declare in an extension
 * object, so they are written out again on re-serialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace message
{
    // Messages
    [Serializable, ProtoContract(Name="Arena_FinishArenaChallengeRequest")]
    public partial class Arena_FinishArenaChallengeRequest : IExtensible
    {
        /// <summary>
        /// Signed 64-bit value written as a varint under tag 1; zero matches the DefaultValue on
        /// the property, so an unset value adds no bytes to the message.
        /// </summary>
        private long _oppo_id;
        /// <summary>
        /// Stays null unless assigned; a null array is skipped by the serializer and a reader then
        /// leaves this null rather than creating an empty array.
        /// </summary>
        private byte[] _replay;
        private Match_Result _result;
        /// <summary>
        /// Null until protobuf-net asks for it with createIfMissing true, for example on reading a
        /// tag this class does not declare; it then holds those raw fields so writing the object
        /// back emits them unchanged.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// protobuf-net builds instances through this parameterless constructor before setting
        /// members, so field initializers such as empty strings and new lists apply to every
        /// decoded message.
        /// </summary>
        public Arena_FinishArenaChallengeRequest () {}
      
        /// <summary>
        /// Explicit interface implementation, reachable only through an IExtensible reference;
        /// Extensible.GetExtensionObject creates the store through the ref parameter when
        /// createIfMissing is true and otherwise returns whatever is already there, possibly null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// TwosComplement writes the long as a plain varint: 300 encodes as the two bytes 0xAC
        /// 0x02, while -1 takes ten bytes because its sign bits fill all 64. An unset value of 0
        /// sends nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="oppo_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long) 0)]
        public long oppo_id
        {
            get { return _oppo_id; }
            set { _oppo_id = value; }
        }

        /// <summary>
        /// DataFormat.Default makes this a length-prefixed bytes field; the array contents go out
        /// as they are, with no further encoding by this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="replay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] replay
        {
            get { return _replay; }
            set { _replay = value; }
        }

        /// <summary>
        /// Nested message written length-prefixed under tag 3; when left null it is omitted, and a
        /// reader's property then stays null, so code using the result has to handle that case.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Match_Result result
        {
            get { return _result; }
            set { _result = value; }
        }
    }

    [Serializable, ProtoContract(Name="Arena_FinishArenaChallengeResponse")]
    public partial class Arena_FinishArenaChallengeResponse : IExtensible
    {
        /// <summary>
        /// Varint under tag 1; with DefaultValue 0 a zero value sends no bytes, so a reader cannot
        /// tell an explicit 0 from an absent field.
        /// </summary>
        private int _ret;
        private int _silver;
        private int _honor;
        private int _up_rank;
        /// <summary>
        /// The readonly field means the list reference never changes; protobuf-net adds decoded
        /// elements into this existing list, so the property is never null, and merging data into
        /// an instance that already holds items appends to them.
        /// </summary>
        private readonly List<Common_RewardInfo> _rewards =
            new List<Common_RewardInfo>();
        private readonly List<Common_RewardShowInfo> _miss_reward =
            new List<Common_RewardShowInfo>();
        private readonly List<Arena_PlayerShowInfo> _players =
            new List<Arena_PlayerShowInfo>();
        /// <summary>
        /// Tag 8 long varint; like the other scalars here, 0 is the default and is omitted on
        /// write.
        /// </summary>
        private long _replay_id;
        private readonly List<Common_RewardInfo> _levelup_rewards =
            new List<Common_RewardInfo>();
        private readonly List<Arena_RobotInfo> _robots =
            new List<Arena_RobotInfo>();
        /// <summary>
        /// Tag 11 int varint; negative values take ten bytes on the wire because TwosComplement
        /// sign-extends them to 64 bits.
        /// </summary>
        private int _best_rank;
        private int _best_rank_gold_reward;
        private IExtension extensionObject;
        public Arena_FinishArenaChallengeResponse () {}
      
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int silver
        {
            get { return _silver; }
            set { _silver = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int honor
        {
            get { return _honor; }
            set { _honor = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="up_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int up_rank
        {
            get { return _up_rank; }
            set { _up_rank = value; }
        }

        /// <summary>
        /// Repeated field with no DefaultValue: each element is written as its own length-prefixed
        /// entry under tag 5, in list order, and an empty list writes nothing at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name="rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Common_RewardInfo> rewards
        {
            // Getter only, so callers fill the list with Add or AddRange; assigning a new list
            // does not compile, which keeps the serializer and callers sharing one instance.
            get { return _rewards; }
        }

        [global::ProtoBuf.ProtoMember(6, Name="miss_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Common_RewardShowInfo> miss_reward
        {
            get { return _miss_reward; }
        }

        /// <summary>
        /// Tag 7 repeated message; element order on the wire follows list order, and a reader
        /// appends in the same order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name="players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Arena_PlayerShowInfo> players
        {
            get { return _players; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="replay_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long) 0)]
        public long replay_id
        {
            get { return _replay_id; }
            set { _replay_id = value; }
        }

        /// <summary>
        /// This list and rewards share the element type Common_RewardInfo; a reader keeps them
        /// apart only by tag, 5 versus 9, so changing either number would move entries between
        /// them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name="levelup_rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Common_RewardInfo> levelup_rewards
        {
            get { return _levelup_rewards; }
        }

        [global::ProtoBuf.ProtoMember(10, Name="robots", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Arena_RobotInfo> robots
        {
            get { return _robots; }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="best_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int best_rank
        {
            get { return _best_rank; }
            set { _best_rank = value; }
        }

        /// <summary>
        /// Tags 1 to 15 need one key byte: here (12 &lt;&lt; 3) | 0 = 96 for a varint; tags of 16
        /// and above would take two key bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="best_rank_gold_reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int best_rank_gold_reward
        {
            get { return _best_rank_gold_reward; }
            set { _best_rank_gold_reward = value; }
        }
    }

    [Serializable, ProtoContract(Name="Arena_GetArenaRankRequest")]
    public partial class Arena_GetArenaRankRequest : IExtensible
    {
        /// <summary>
        /// Single varint field under tag 1; a value of 0 produces an empty message body, since
        /// nothing else is declared.
        /// </summary>
        private int _has_info;
        private IExtension extensionObject;
        public Arena_GetArenaRankRequest () {}
      
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="has_info", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int has_info
        {
            get { return _has_info; }
            set { _has_info = value; }
        }
    }

    [Serializable, ProtoContract(Name="Arena_RankPlayerInfo")]
    public partial class Arena_RankPlayerInfo : IExtensible
    {
        private int _rank;
        private long _user_id;
        /// <summary>
        /// Initialized to "" to match DefaultValue(""): an empty name is not sent, and a message
        /// decoded without tag 4 still reads "" here instead of null.
        /// </summary>
        private string _user_name = "";
        private int _user_level;
        private int _mail_temid;
        private int _user_vip;
        private IExtension extensionObject;
        public Arena_RankPlayerInfo () {}
      
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long) 0)]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        /// <summary>
        /// Declared before tag 3, but protobuf-net matches members by tag number and writes them in
        /// ascending tag order, so user_level (3) precedes user_name (4) on the wire; renumbering
        /// either breaks existing peers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="user_name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string user_name
        {
            get { return _user_name; }
            // A null assignment is accepted; the serializer skips a null string, so a reader then
            // sees the initializer's "" rather than null.
            set { _user_name = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="user_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int user_level
        {
            get { return _user_level; }
            set { _user_level = value; }
        }

        /// <summary>
        /// Tag 5 int varint, 0 by default and then omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="mail_temid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int mail_temid
        {
            get { return _mail_temid; }
            set { _mail_temid = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="user_vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int user_vip
        {
            get { return _user_vip; }
            set { _user_vip = value; }
        }
    }

    [Serializable, ProtoContract(Name="Arena_GetArenaRankResponse")]
    public partial class Arena_GetArenaRankResponse : IExtensible
    {
        private int _ret;
        /// <summary>
        /// Never null, as with the other readonly lists; an empty response still exposes an empty
        /// list that can be enumerated safely.
        /// </summary>
        private readonly List<Arena_RankPlayerInfo> _infos =
            new List<Arena_RankPlayerInfo>();
        private IExtension extensionObject;
        public Arena_GetArenaRankResponse () {}
      
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        /// <summary>
        /// Repeated Arena_RankPlayerInfo entries under tag 2; each entry carries its own rank
        /// value, and the list order is just the order on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name="infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Arena_RankPlayerInfo> infos
        {
            get { return _infos; }
        }
    }

    [Serializable, ProtoContract(Name="Arena_GetLuckyRankRequest")]
    public partial class Arena_GetLuckyRankRequest : IExtensible
    {
        /// <summary>
        /// Same single-field shape as Arena_GetArenaRankRequest, but a separate ProtoContract name;
        /// on the wire the two bodies are identical, so only the surrounding message routing tells
        /// them apart.
        /// </summary>
        private int _has_info;
        private IExtension extensionObject;
        public Arena_GetLuckyRankRequest () {}
      
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="has_info", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int has_info
        {
            get { return _has_info; }
            set { _has_info = value; }
        }
    }

    [Serializable, ProtoContract(Name="Arena_LuckyRankInfo")]
    public partial class Arena_LuckyRankInfo : IExtensible
    {
        private int _rank;
        /// <summary>
        /// Tag 2 int varint; 0 is the default and is omitted.
        /// </summary>
        private int _gold;
        private long _user_id;
        /// <summary>
        /// "" initializer mirrors DefaultValue("") on the property, so an absent tag 4 decodes as
        /// an empty string.
        /// </summary>
        private string _user_name = "";
        private IExtension extensionObject;
        public Arena_LuckyRankInfo () {}
      
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long) 0)]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="user_name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string user_name
        {
            get { return _user_name; }
            set { _user_name = value; }
        }
    }

    [Serializable, ProtoContract(Name="Arena_GetLuckyRankResponse")]
    public partial class Arena_GetLuckyRankResponse : IExtensible
    {
        private int _ret;
        /// <summary>
        /// Two lists of the same element type under tags 2 and 3; a reader separates them only by
        /// tag, so swapping the numbers would swap their contents.
        /// </summary>
        private readonly List<Arena_LuckyRankInfo> _pre_rank =
            new List<Arena_LuckyRankInfo>();
        private readonly List<Arena_LuckyRankInfo> _cur_rank =
            new List<Arena_LuckyRankInfo>();
        private IExtension extensionObject;
        public Arena_GetLuckyRankResponse () {}
      
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [global::ProtoBuf.ProtoMember(2, Name="pre_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Arena_LuckyRankInfo> pre_rank
        {
            get { return _pre_rank; }
        }

        [global::ProtoBuf.ProtoMember(3, Name="cur_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Arena_LuckyRankInfo> cur_rank
        {
            get { return _cur_rank; }
        }
    }

    [Serializable, ProtoContract(Name="Arena_ReplayInfo")]
    public partial class Arena_ReplayInfo : IExtensible
    {
        private long _owner_id;
        private long _oppo_id;
        /// <summary>
        /// "" initializer, as with user_name above: an absent or empty tag 3 reads back as "".
        /// </summary>
        private string _oppo_name = "";
        private int _main_temid;
        private int _oppo_level;
        private int _rank_delta;
        /// <summary>
        /// Stored as a 32-bit int varint; it can hold only values up to int.MaxValue, and 0 is the
        /// default and is omitted.
        /// </summary>
        private int _create_time;
        private long _replay_id;
        /// <summary>
        /// Declared as int rather than bool, so any int value passes through unchanged; 0 is
        /// omitted on write, like every other default here.
        /// </summary>
        private int _is_win;
        private int _vip;
        private IExtension extensionObject;
        public Arena_ReplayInfo () {}
      
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="owner_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long) 0)]
        public long owner_id
        {
            get { return _owner_id; }
            set { _owner_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="oppo_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long) 0)]
        public long oppo_id
        {
            get { return _oppo_id; }
            set { _oppo_id = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="oppo_name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string oppo_name
        {
            get { return _oppo_name; }
            set { _oppo_name = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="main_temid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int main_temid
        {
            get { return _main_temid; }
            set { _main_temid = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="oppo_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int oppo_level
        {
            get { return _oppo_level; }
            set { _oppo_level = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="rank_delta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int rank_delta
        {
            get { return _rank_delta; }
            set { _rank_delta = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="create_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int create_time
        {
            get { return _create_time; }
            set { _create_time = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="replay_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long) 0)]
        public long replay_id
        {
            get { return _replay_id; }
            set { _replay_id = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="is_win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int is_win
        {
            get { return _is_win; }
            set { _is_win = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
    }

    [Serializable, ProtoContract(Name="Arena_GetArenaReplaysRequest")]
    public partial class Arena_GetArenaReplaysRequest : IExtensible
    {
        private int _has_info;
        private IExtension extensionObject;
        public Arena_GetArenaReplaysRequest () {}
      
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="has_info", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int has_info
        {
            get { return _has_info; }
            set { _has_info = value; }
        }
    }

    [Serializable, ProtoContract(Name="Arena_GetArenaReplaysResponse")]
    public partial class Arena_GetArenaReplaysResponse : IExtensible
    {
        private int _ret;
        /// <summary>
        /// Tag 2 repeated Arena_ReplayInfo messages; each element is a full nested message with its
        /// own tags 1 to 10.
        /// </summary>
        private readonly List<Arena_ReplayInfo> _infos =
            new List<Arena_ReplayInfo>();
        private IExtension extensionObject;
        public Arena_GetArenaReplaysResponse () {}
      
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [global::ProtoBuf.ProtoMember(2, Name="infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Arena_ReplayInfo> infos
        {
            get { return _infos; }
        }
    }

    [Serializable, ProtoContract(Name="Arena_GetOneArenaReplayRequest")]
    public partial class Arena_GetOneArenaReplayRequest : IExtensible
    {
        /// <summary>
        /// Tag 1 long varint; both ids in this request default to 0 and are omitted when unset,
        /// leaving an empty body.
        /// </summary>
        private long _user_id;
        private long _replay_id;
        private IExtension extensionObject;
        public Arena_GetOneArenaReplayRequest () {}
      
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long) 0)]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="replay_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long) 0)]
        public long replay_id
        {
            get { return _replay_id; }
            set { _replay_id = value; }
        }
    }

    [Serializable, ProtoContract(Name="Arena_GetOneArenaReplayResponse")]
    public partial class Arena_GetOneArenaReplayResponse : IExtensible
    {
        private int _ret;
        private long _user_id;
        private long _replay_id;
        /// <summary>
        /// Tag 4 length-prefixed bytes; stays null when the field is absent, since only non-null
        /// arrays are written.
        /// </summary>
        private byte[] _replay;
        private IExtension extensionObject;
        public Arena_GetOneArenaReplayResponse () {}
      
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long) 0)]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="replay_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long) 0)]
        public long replay_id
        {
            get { return _replay_id; }
            set { _replay_id = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="replay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] replay
        {
            get { return _replay; }
            set { _replay = value; }
        }
    }

    [Serializable, ProtoContract(Name="Arena_GetPvpUserInfoRequest")]
    public partial class Arena_GetPvpUserInfoRequest : IExtensible
    {
        private long _user_id;
        private IExtension extensionObject;
        public Arena_GetPvpUserInfoRequest () {}
      
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long) 0)]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
    }

    [Serializable, ProtoContract(Name="Arena_GetPvpUserInfoResponse")]
    public partial class Arena_GetPvpUserInfoResponse : IExtensible
    {
        private int _ret;
        /// <summary>
        /// Nested Common_PvpUserInfo under tag 2; null when absent, because DefaultValue(null)
        /// makes the serializer skip a null value.
        /// </summary>
        private Common_PvpUserInfo _info;
        private IExtension extensionObject;
        public Arena_GetPvpUserInfoResponse () {}
      
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Common_PvpUserInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
    }

    [Serializable, ProtoContract(Name="Arenashop_OneCommodityInfo")]
    public partial class Arenashop_OneCommodityInfo : IExtensible
    {
        /// <summary>
        /// Tags 1 to 3 hold plain int varints; each one defaults to 0 and is omitted when 0.
        /// </summary>
        private int _commodity_id;
        private int _day_buy_times;
        private int _total_buy_times;
        private IExtension extensionObject;
        public Arenashop_OneCommodityInfo () {}
      
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="commodity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int commodity_id
        {
            get { return _commodity_id; }
            set { _commodity_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="day_buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int day_buy_times
        {
            get { return _day_buy_times; }
            set { _day_buy_times = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="total_buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int total_buy_times
        {
            get { return _total_buy_times; }
            set { _total_buy_times = value; }
        }
    }

    [Serializable, ProtoContract(Name="Arenashop_GetCommodityListRequest")]
    public partial class Arenashop_GetCommodityListRequest : IExtensible
    {
        private long _user_id;
        private IExtension extensionObject;
        public Arenashop_GetCommodityListRequest () {}
      
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long) 0)]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
    }

    [Serializable, ProtoContract(Name="Arenashop_GetCommodityListResponse")]
    public partial class Arenashop_GetCommodityListResponse : IExtensible
    {
        private int _ret;
        private readonly List<Arenashop_OneCommodityInfo> _commodity_info =
            new List<Arenashop_OneCommodityInfo>();
        private IExtension extensionObject;
        public Arenashop_GetCommodityListResponse () {}
      
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// IsRequired = true with no DefaultValue: ret is written every time, even when it is 0,
        /// unlike ret in the other responses here; a value of 0 costs two bytes, 0x08 0x00, where
        /// 0x08 is (1 &lt;&lt; 3) | 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        /// <summary>
        /// Repeated Arenashop_OneCommodityInfo entries under tag 2; the readonly list is filled in
        /// place on read, as with the other lists.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name="commodity_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Arenashop_OneCommodityInfo> commodity_info
        {
            get { return _commodity_info; }
        }
    }

}
