/*
 * Reply carrying a ret code, nine int values at fields 2 to 10 and an optional Common_RewardInfo
 * at field 11. Every int uses a TwosComplement varint with a default of 0. A response where only
 * ret is nonzero serializes to just the ret key and value; for example, ret 5 gives the two bytes
 * 0x08 0x05.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"GuildPve_FinishChallengeResponse")]
    public class GuildPve_FinishChallengeResponse : IExtensible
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
        /// win is an int, not a bool, so values other than 0 and 1 round-trip unchanged.
        /// </summary>
        private int _win = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"win", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int win
        {
            get { return _win; }
            set { _win = value; }
        }
        /// <summary>
        /// The four add_ values at fields 3 to 6 are each sent on their own. Nothing here sums or
        /// checks them, and a negative one is still encoded, in ten bytes.
        /// </summary>
        private int _add_score = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"add_score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int add_score
        {
            get { return _add_score; }
            set { _add_score = value; }
        }
        private int _add_prestige = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"add_prestige", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int add_prestige
        {
            get { return _add_prestige; }
            set { _add_prestige = value; }
        }
        private int _add_contribute = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"add_contribute", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int add_contribute
        {
            get { return _add_contribute; }
            set { _add_contribute = value; }
        }
        private int _add_god_soul = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"add_god_soul", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int add_god_soul
        {
            get { return _add_god_soul; }
            set { _add_god_soul = value; }
        }
        /// <summary>
        /// remain_count is tag 7 here, while the same name is tag 3 in
        /// GuildPve_BuyChallengeResponse and tag 5 in GuildPve_GetInfoResponse.
        /// </summary>
        private int _remain_count = default(int);
        [ProtoMember(7, IsRequired = false, Name=@"remain_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int remain_count
        {
            get { return _remain_count; }
            set { _remain_count = value; }
        }
        /// <summary>
        /// person_score is field 8, the same tag and name it has in GuildPve_GetInfoResponse.
        /// </summary>
        private int _person_score = default(int);
        [ProtoMember(8, IsRequired = false, Name=@"person_score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int person_score
        {
            get { return _person_score; }
            set { _person_score = value; }
        }
        /// <summary>
        /// rand_type and rand_score are plain ints at fields 9 and 10; this class gives them no
        /// meaning or range.
        /// </summary>
        private int _rand_type = default(int);
        [ProtoMember(9, IsRequired = false, Name=@"rand_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int rand_type
        {
            get { return _rand_type; }
            set { _rand_type = value; }
        }
        private int _rand_score = default(int);
        [ProtoMember(10, IsRequired = false, Name=@"rand_score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int rand_score
        {
            get { return _rand_score; }
            set { _rand_score = value; }
        }
        /// <summary>
        /// Optional reward record at field 11, key byte 0x5A, from (11 &lt;&lt; 3) | 2. It stays
        /// null unless set or read, and when null nothing is written.
        /// </summary>
        private Common_RewardInfo _rand_item = null;
        [ProtoMember(11, IsRequired = false, Name=@"rand_item", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Common_RewardInfo rand_item
        {
            get { return _rand_item; }
            set { _rand_item = value; }
        }
        /// <summary>
        /// Keeps any fields with tags outside 1 to 11 found while reading, so passing the object
        /// back through protobuf-net does not drop them.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
