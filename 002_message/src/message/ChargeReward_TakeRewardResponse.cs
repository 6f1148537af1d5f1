/*
 * Reply message with a result code and the activity_id, cur_day and charge fields also found in
 * ChargeReward_TakeRewardRequest. It also has two lists of different element types: rewards holds
 * Common_RewardInfo items with type, id, count and instance id. day_rewards reuses the tier type
 * that ChargeReward_GetInfoResponse sends. Tags it does not know go to the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"ChargeReward_TakeRewardResponse")]
    public class ChargeReward_TakeRewardResponse : IExtensible
    {
        /// <summary>
        /// ret is omitted from the wire when 0, and decodes as 0 when absent.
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
        private int _cur_day = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"cur_day", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int cur_day
        {
            get { return _cur_day; }
            set { _cur_day = value; }
        }
        private int _charge = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"charge", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int charge
        {
            get { return _charge; }
            set { _charge = value; }
        }
        /// <summary>
        /// The list has a getter only, so callers fill it with Add, and protobuf-net appends
        /// decoded entries instead of replacing the list.
        /// </summary>
        private readonly List<Common_RewardInfo> _rewards = new List<Common_RewardInfo>();
        [ProtoMember(5, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }
        /// <summary>
        /// Tag 6 carries the same ChargeReward_Info shape that ChargeReward_GetInfoResponse sends
        /// under tag 4.
        /// </summary>
        private readonly List<ChargeReward_Info> _day_rewards = new List<ChargeReward_Info>();
        [ProtoMember(6, Name=@"day_rewards", DataFormat = DataFormat.Default)]
        public List<ChargeReward_Info> day_rewards
        {
            get { return _day_rewards; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
