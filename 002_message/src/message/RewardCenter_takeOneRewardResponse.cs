/*
 * Defines a reply with a result code, a 64-bit id and a repeated list of reward entries. Zero
 * scalars are omitted, and the list writes one tag-3 entry per element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"RewardCenter_takeOneRewardResponse")]
    public class RewardCenter_takeOneRewardResponse : IExtensible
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
        /// The request carries reward_id at tag 1 and this reply at tag 2. Only the property name
        /// matches across the two messages.
        /// </summary>
        private long _reward_id = default(long);
        [ProtoMember(2, IsRequired = false, Name=@"reward_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long reward_id
        {
            get { return _reward_id; }
            set { _reward_id = value; }
        }
        /// <summary>
        /// Readonly, never null, and filled by appending during decoding. An empty list produces no
        /// bytes.
        /// </summary>
        private readonly List<Common_RewardInfo> _reward = new List<Common_RewardInfo>();
        [ProtoMember(3, Name=@"reward", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> reward
        {
            get { return _reward; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
