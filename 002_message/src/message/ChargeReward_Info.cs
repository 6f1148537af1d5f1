/*
 * Describes one tier as a protobuf-net message: an int need_charge, an int taken and a list of
 * Common_RewardShowInfo. ChargeReward_GetInfoResponse and ChargeReward_TakeRewardResponse both
 * hold lists of this type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"ChargeReward_Info")]
    public class ChargeReward_Info : IExtensible
    {
        private int _need_charge = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"need_charge", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int need_charge
        {
            get { return _need_charge; }
            set { _need_charge = value; }
        }
        /// <summary>
        /// taken is an int, not a bool; its default is 0, and a 0 value is left off the wire.
        /// </summary>
        private int _taken = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"taken", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int taken
        {
            get { return _taken; }
            set { _taken = value; }
        }
        /// <summary>
        /// Tag 3 is repeated, so an empty list writes nothing, and decoding adds items to this same
        /// list instance.
        /// </summary>
        private readonly List<Common_RewardShowInfo> _rewards = new List<Common_RewardShowInfo>();
        [ProtoMember(3, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<Common_RewardShowInfo> rewards
        {
            get { return _rewards; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
