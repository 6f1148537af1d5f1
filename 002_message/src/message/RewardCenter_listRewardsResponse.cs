/*
 * Defines a reply with a result code and a repeated list of reward records. Each record carries
 * its own nested display list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"RewardCenter_listRewardsResponse")]
    public class RewardCenter_listRewardsResponse : IExtensible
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
        /// Decoding appends one RewardCenter_Info per tag-2 entry, in wire order. Merging into a
        /// reused instance adds to existing entries.
        /// </summary>
        private readonly List<RewardCenter_Info> _reward = new List<RewardCenter_Info>();
        [ProtoMember(2, Name=@"reward", DataFormat = DataFormat.Default)]
        public List<RewardCenter_Info> reward
        {
            get { return _reward; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
