/*
 * Protobuf response that echoes section_id and star_reward (tags 2 and 3), together with an
 * integer result (tag 1) and a repeated Common_RewardInfo list (tag 4).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Pve_TakeSectionStarRewardResponse")]
    public class Pve_TakeSectionStarRewardResponse : IExtensible
    {
        /// <summary>
        /// A result of 0 is omitted and reads back as 0, the same as an absent field.
        /// </summary>
        private int _result = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _section_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"section_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int section_id
        {
            get { return _section_id; }
            set { _section_id = value; }
        }
        private int _star_reward = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"star_reward", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int star_reward
        {
            get { return _star_reward; }
            set { _star_reward = value; }
        }
        /// <summary>
        /// Getter-only list created with the instance, so callers add to it rather than assign it.
        /// Deserializing into a reused instance appends to the existing entries. An empty list
        /// writes nothing.
        /// </summary>
        private readonly List<Common_RewardInfo> _rewards = new List<Common_RewardInfo>();
        [ProtoMember(4, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
