/*
 * Response message with three protobuf fields: an integer ret, a repeated list of
 * Common_RewardInfo and one nested Common_OnlineReward; fields at their defaults (0, empty list,
 * null) are not written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"UserMiscellany_GetOnlineRewardResponse")]
    public class UserMiscellany_GetOnlineRewardResponse : IExtensible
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
        /// Get-only and created up front, so it is never null; deserializing adds each field-2
        /// entry into this list, and an empty list writes nothing.
        /// </summary>
        private readonly List<Common_RewardInfo> _rewards = new List<Common_RewardInfo>();
        [ProtoMember(2, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }
        /// <summary>
        /// Stays null when field 3 is absent from the input, so readers must check it before use.
        /// </summary>
        private Common_OnlineReward _next_reward = null;
        [ProtoMember(3, IsRequired = false, Name=@"next_reward", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Common_OnlineReward next_reward
        {
            get { return _next_reward; }
            set { _next_reward = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
