/*
 * Defines a reply holding a result code and a repeated list of reward entries. A zero ret is
 * omitted, and each list element is written as its own tag-2 entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"RewardCenter_TakeAllRewardsResponse")]
    public class RewardCenter_TakeAllRewardsResponse : IExtensible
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
        /// Getter-only and readonly, so decoding appends into this list. Reuse an instance only
        /// after clearing it.
        /// </summary>
        private readonly List<Common_RewardInfo> _reward = new List<Common_RewardInfo>();
        [ProtoMember(2, Name=@"reward", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> reward
        {
            get { return _reward; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
