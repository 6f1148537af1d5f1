/*
 * Defines a request carrying one 64-bit id. An id of 0 is not written, so the receiver reads it as
 * 0 either way.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"RewardCenter_takeOneRewardRequest")]
    public class RewardCenter_takeOneRewardRequest : IExtensible
    {
        /// <summary>
        /// Uses a long rather than an int, so ids beyond 2^31-1 round-trip without truncation.
        /// </summary>
        private long _reward_id = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"reward_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long reward_id
        {
            get { return _reward_id; }
            set { _reward_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
