/*
 * Sends one optional integer, take_reward_score, under tag 1. protobuf-net omits it when it is 0,
 * so a request built without setting it reaches the reader as 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"DailyQuest_TakeDailyQuestRewardRequest")]
    public class DailyQuest_TakeDailyQuestRewardRequest : IExtensible
    {
        private int _take_reward_score = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"take_reward_score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int take_reward_score
        {
            get { return _take_reward_score; }
            set { _take_reward_score = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
