/*
 * Protocol Buffers reply to a take-reward request, holding a return code, the activity id, the
 * reward day and the rewards granted in fields 1 to 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"AccuCharge_TakeRewardResponse")]
    public class AccuCharge_TakeRewardResponse : IExtensible
    {
        /// <summary>
        /// Return code in field 1. Zero is also what a reader gets when the field is absent,
        /// because protobuf-net omits default values.
        /// </summary>
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private long _activity_id = default(long);
        [ProtoMember(2, IsRequired = false, Name=@"activity_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }
        private int _reward_day = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"reward_day", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int reward_day
        {
            get { return _reward_day; }
            set { _reward_day = value; }
        }
        /// <summary>
        /// Granted rewards use Common_RewardInfo, while the entries of an info response list
        /// Common_RewardShowInfo. The list is created at construction, so it is never null and
        /// stays empty when nothing was granted.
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
