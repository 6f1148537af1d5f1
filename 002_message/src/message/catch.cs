/*
 * Defines four request/response pairs: getting info, starting a challenge, finishing a challenge
 * and buying a count. Each request carries a user or dungeon id, and each response returns a
 * required ret plus optional state. Apart from ret, scalar members are varints skipped when zero.
 * The drop, result and reward members embed other contract types as length-delimited sub-messages
 * and are skipped when null or empty. Reward lists are read-only and preallocated, so
 * deserialization appends into them, and every class keeps an extension store so unknown fields
 * survive a round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
    [Serializable, ProtoContract(Name = @"Catch_GetInfoRequest")]
    public class Catch_GetInfoRequest : IExtensible
    {
        /// <summary>
        /// user_id is a 64-bit long written as a varint of up to ten bytes; zero is omitted.
        /// </summary>
        private long _user_id;

        /// <summary>
        /// Filled by protobuf-net with any field other than 1, so extra fields from a sender with a
        /// wider contract are kept instead of dropped.
        /// </summary>
        private IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name = @"Catch_GetInfoResponse")]
    public class Catch_GetInfoResponse : IExtensible
    {
        private int _ret;
        private int _avail_count;
        private int _buy_count;

        private IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// A zero avail_count is not sent, so the receiver's property stays at its initial zero
        /// rather than being set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"avail_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int avail_count
        {
            get { return _avail_count; }
            set { _avail_count = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"buy_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int buy_count
        {
            get { return _buy_count; }
            set { _buy_count = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Sends only dungeon_id, so a dungeon_id of zero produces an empty message body because the
    /// default is skipped.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Catch_StartChallengeRequest")]
    public class Catch_StartChallengeRequest : IExtensible
    {
        private int _dungeon_id;

        private IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"dungeon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dungeon_id
        {
            get { return _dungeon_id; }
            set { _dungeon_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// All eight members are optional except ret; a response with only ret set encodes to two
    /// bytes, 0x08 then ret's varint, when ret is between 0 and 127.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Catch_StartChallengeResponse")]
    public class Catch_StartChallengeResponse : IExtensible
    {
        private int _ret;
        private int _left_count;
        private int _left_energy;
        private int _last_gain_energy;
        /// <summary>
        /// Common_BattleDrop is another contract type; when non-null it is serialized as a nested,
        /// length-delimited message under field 5, and it stays null when field 5 is absent from
        /// the input.
        /// </summary>
        private Common_BattleDrop _drop;
        private int _level_id;
        private int _dungeon_id;
        private int _buy_count;

        private IExtension extensionObject;

        /// <summary>
        /// ret is required here, as in every response in this file, so it is written even when
        /// zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"left_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int left_count
        {
            get { return _left_count; }
            set { _left_count = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"left_energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int left_energy
        {
            get { return _left_energy; }
            set { _left_energy = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"last_gain_energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int last_gain_energy
        {
            get { return _last_gain_energy; }
            set { _last_gain_energy = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"drop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Common_BattleDrop drop
        {
            get { return _drop; }
            set { _drop = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"level_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level_id
        {
            get { return _level_id; }
            set { _level_id = value; }
        }
        /// <summary>
        /// dungeon_id is field 7 in this response while the request sends it at field 1; values are
        /// matched by field number, not by name.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"dungeon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dungeon_id
        {
            get { return _dungeon_id; }
            set { _dungeon_id = value; }
        }
        /// <summary>
        /// buy_count sits at field 8 here and in the finish response, but at 3 in the info response
        /// and 4 in the buy response; field numbers belong to each message separately.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"buy_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int buy_count
        {
            get { return _buy_count; }
            set { _buy_count = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// The only request in this file with more than one field; it embeds a Match_Result and adds
    /// two ints.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Catch_FinishChallengeRequest")]
    public class Catch_FinishChallengeRequest : IExtensible
    {
        private int _dungeon_id;
        /// <summary>
        /// Nested Match_Result message at field 2; when null it is not written, and it stays null
        /// after reading input that lacks field 2.
        /// </summary>
        private Match_Result _result;
        /// <summary>
        /// drop_value is a plain int sent beside the nested result; like the other ints, zero is
        /// not written.
        /// </summary>
        private int _drop_value;
        private int _use_magic_weapon;

        private IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"dungeon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dungeon_id
        {
            get { return _dungeon_id; }
            set { _dungeon_id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Match_Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"drop_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int drop_value
        {
            get { return _drop_value; }
            set { _drop_value = value; }
        }
        /// <summary>
        /// Although this is an int flag-like value, 0 is the default and is never sent, so the
        /// receiver treats absence and zero the same way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"use_magic_weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int use_magic_weapon
        {
            get { return _use_magic_weapon; }
            set { _use_magic_weapon = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Response with scalar state plus two repeated Common_RewardInfo lists at fields 5 and 6, with
    /// fields 7 to 9 following them.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Catch_FinishChallengeResponse")]
    public class Catch_FinishChallengeResponse : IExtensible
    {
        private int _ret;
        private int _dungeon_id;
        private int _left_energy;
        private int _last_gain_energy;
        /// <summary>
        /// The backing fields are declared in a different order from their field numbers; only the
        /// ProtoMember numbers matter on the wire.
        /// </summary>
        private int _avail_count;
        private int _buy_count;
        private int _god_soul;
        /// <summary>
        /// Each Common_RewardInfo is written as its own length-delimited entry tagged with field 5,
        /// one per element; an empty list writes nothing and reads back empty.
        /// </summary>
        private readonly List<Common_RewardInfo> _rewards = new List<Common_RewardInfo>();
        /// <summary>
        /// Merging input into an existing instance appends to both lists instead of clearing them,
        /// so a reused response keeps entries from earlier reads unless they are cleared.
        /// </summary>
        private readonly List<Common_RewardInfo> _hidden = new List<Common_RewardInfo>();

        private IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"dungeon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dungeon_id
        {
            get { return _dungeon_id; }
            set { _dungeon_id = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"left_energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int left_energy
        {
            get { return _left_energy; }
            set { _left_energy = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"last_gain_energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int last_gain_energy
        {
            get { return _last_gain_energy; }
            set { _last_gain_energy = value; }
        }
        /// <summary>
        /// Getter only: protobuf-net fills the list with Add, which works because the backing list
        /// is created in the field initializer.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }

        [global::ProtoBuf.ProtoMember(6, Name = @"hidden", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Common_RewardInfo> hidden
        {
            get { return _hidden; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"avail_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int avail_count
        {
            get { return _avail_count; }
            set { _avail_count = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"buy_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int buy_count
        {
            get { return _buy_count; }
            set { _buy_count = value; }
        }
        /// <summary>
        /// god_soul is field 9, the highest number in this file; a varint field's tag stays one
        /// byte for field numbers up to 15, here 0x48.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"god_soul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int god_soul
        {
            get { return _god_soul; }
            set { _god_soul = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Same shape as Catch_GetInfoRequest, one 64-bit user_id at field 1, so the two encode to
    /// identical bytes for the same id.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Catch_BuyCountRequest")]
    public class Catch_BuyCountRequest : IExtensible
    {
        private long _user_id;

        private IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Returns the required ret plus left_gold, left_count and buy_count, which are optional and
    /// dropped at zero.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Catch_BuyCountResponse")]
    public class Catch_BuyCountResponse : IExtensible
    {
        private int _ret;
        private int _left_gold;
        private int _left_count;
        private int _buy_count;

        private IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// A left_gold of 150 is sent as 0x10 0x96 0x01: the tag for field 2 as a varint, then 150
        /// split into 7-bit groups, low group first.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"left_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int left_gold
        {
            get { return _left_gold; }
            set { _left_gold = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"left_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int left_count
        {
            get { return _left_count; }
            set { _left_count = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"buy_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int buy_count
        {
            get { return _buy_count; }
            set { _buy_count = value; }
        }

        /// <summary>
        /// The same extension hook as every class here; the store is per instance and is allocated
        /// only on demand.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
