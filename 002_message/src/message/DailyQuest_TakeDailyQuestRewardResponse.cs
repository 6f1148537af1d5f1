/*
 * Answers with ret and take_reward_score under tags 1 and 2 and a repeated Common_RewardInfo list
 * under tag 3. Cultivation_GetSpiritResponse uses the same element type for spirits. Integers
 * equal to 0 are not written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"DailyQuest_TakeDailyQuestRewardResponse")]
    public class DailyQuest_TakeDailyQuestRewardResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _take_reward_score = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"take_reward_score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int take_reward_score
        {
            get { return _take_reward_score; }
            set { _take_reward_score = value; }
        }
        /// <summary>
        /// Deserialization appends to this get-only list. Each reward is a length-delimited record
        /// behind key byte 0x1A ((3&lt;&lt;3)|2), and zero rewards leave tag 3 out entirely.
        /// </summary>
        private readonly List<Common_RewardInfo> _rewards = new List<Common_RewardInfo>();
        [ProtoMember(3, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
