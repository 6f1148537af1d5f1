/*
 * Reply holding a ret code, nine other int values, one string at field 3 and a repeated int list
 * at field 12. Ints equal to 0 and an empty string are omitted, so a reader cannot tell a sent
 * default from a missing field. The tags, not the property names, define compatibility with the
 * sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"GuildPve_GetInfoResponse")]
    public class GuildPve_GetInfoResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _level = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// Starts as the empty string, which equals its DefaultValue and is therefore not written.
        /// Non-empty text goes out as UTF-8 with a length prefix.
        /// </summary>
        private string _level_desc = "";
        [ProtoMember(3, IsRequired = false, Name=@"level_desc", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string level_desc
        {
            get { return _level_desc; }
            set { _level_desc = value; }
        }
        /// <summary>
        /// upgrade_need_build at field 4 is a bare int; no check here ties it to level.
        /// </summary>
        private int _upgrade_need_build = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"upgrade_need_build", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int upgrade_need_build
        {
            get { return _upgrade_need_build; }
            set { _upgrade_need_build = value; }
        }
        private int _remain_count = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"remain_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int remain_count
        {
            get { return _remain_count; }
            set { _remain_count = value; }
        }
        private int _buy_count = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"buy_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int buy_count
        {
            get { return _buy_count; }
            set { _buy_count = value; }
        }
        /// <summary>
        /// today_score (field 7) and person_score (field 8) are separate ints; this class derives
        /// neither from the other.
        /// </summary>
        private int _today_score = default(int);
        [ProtoMember(7, IsRequired = false, Name=@"today_score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int today_score
        {
            get { return _today_score; }
            set { _today_score = value; }
        }
        private int _person_score = default(int);
        [ProtoMember(8, IsRequired = false, Name=@"person_score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int person_score
        {
            get { return _person_score; }
            set { _person_score = value; }
        }
        /// <summary>
        /// process at field 9 has no range enforced here, so any value, including a negative one,
        /// round-trips.
        /// </summary>
        private int _process = default(int);
        [ProtoMember(9, IsRequired = false, Name=@"process", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int process
        {
            get { return _process; }
            set { _process = value; }
        }
        /// <summary>
        /// rank at field 10 defaults to 0, which is also what a reader sees when the sender omits
        /// it.
        /// </summary>
        private int _rank = default(int);
        [ProtoMember(10, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        /// <summary>
        /// Written with key byte 0x58, from (11 &lt;&lt; 3) | 0. The same name is tag 1 in
        /// GuildPve_StartChallengeRequest and GuildPve_FinishChallengeRequest.
        /// </summary>
        private int _duplicate_id = default(int);
        [ProtoMember(11, IsRequired = false, Name=@"duplicate_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int duplicate_id
        {
            get { return _duplicate_id; }
            set { _duplicate_id = value; }
        }
        /// <summary>
        /// Unpacked repeated int: each id is written as key byte 0x60, from (12 &lt;&lt; 3) | 0,
        /// followed by its varint, so ids 3 and 7 give 0x60 0x03 0x60 0x07. The list is never null,
        /// and reading appends to it.
        /// </summary>
        private readonly List<int> _passed_ids = new List<int>();
        [ProtoMember(12, Name=@"passed_ids", DataFormat = DataFormat.TwosComplement)]
        public List<int> passed_ids
        {
            get { return _passed_ids; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
