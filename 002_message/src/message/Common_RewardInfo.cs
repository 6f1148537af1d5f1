/*
 * Message describing one reward with four int fields under tags 1 to 4: reward_type, reward_id,
 * reward_count and reward_ins_id. ChargeReward_TakeRewardResponse lists it, and
 * Cultivation_GetHighQuaResult holds two single instances. Common_RewardShowInfo has three ints
 * under the same tags 1 to 3 but no fourth field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Common_RewardInfo")]
    public class Common_RewardInfo : IExtensible
    {
        private int _reward_type = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"reward_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int reward_type
        {
            get { return _reward_type; }
            set { _reward_type = value; }
        }
        private int _reward_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"reward_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int reward_id
        {
            get { return _reward_id; }
            set { _reward_id = value; }
        }
        private int _reward_count = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"reward_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int reward_count
        {
            get { return _reward_count; }
            set { _reward_count = value; }
        }
        /// <summary>
        /// reward_ins_id is the one tag Common_RewardShowInfo does not declare, so a
        /// Common_RewardShowInfo filled from this message has no field to hold it.
        /// </summary>
        private int _reward_ins_id = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"reward_ins_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int reward_ins_id
        {
            get { return _reward_ins_id; }
            set { _reward_ins_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
