/*
 * Carries ret and total_score as optional integers under tags 1 and 2, then a repeated list of
 * DailyQuest_ProgessInfo under tag 3 and a repeated list of plain integers under tag 4. Both lists
 * are get-only and start empty, so protobuf-net appends to them while reading, and an empty list
 * writes nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"DailyQuest_GetDailyQuestInfoResponse")]
    public class DailyQuest_GetDailyQuestInfoResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _total_score = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"total_score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int total_score
        {
            get { return _total_score; }
            set { _total_score = value; }
        }
        private readonly List<DailyQuest_ProgessInfo> _progress = new List<DailyQuest_ProgessInfo>();
        [ProtoMember(3, Name=@"progress", DataFormat = DataFormat.Default)]
        public List<DailyQuest_ProgessInfo> progress
        {
            get { return _progress; }
        }
        /// <summary>
        /// The list is not packed: the values 10 and 20 go out as 0x20 0x0A 0x20 0x14, with one key
        /// byte (4&lt;&lt;3)|0 before each element.
        /// </summary>
        private readonly List<int> _taken_reward = new List<int>();
        [ProtoMember(4, Name=@"taken_reward", DataFormat = DataFormat.TwosComplement)]
        public List<int> taken_reward
        {
            get { return _taken_reward; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
