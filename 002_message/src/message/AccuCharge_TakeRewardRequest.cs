/*
 * Protocol Buffers request to take one accumulated-charge reward. It names the activity in field 1
 * and the reward step's day in field 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"AccuCharge_TakeRewardRequest")]
    public class AccuCharge_TakeRewardRequest : IExtensible
    {
        private long _activity_id = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"activity_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }
        /// <summary>
        /// The step to take is named by its day number. Zero, the default, is not written when
        /// serialized, so a zero day and an unset one look the same to the reader.
        /// </summary>
        private int _reward_day = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"reward_day", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int reward_day
        {
            get { return _reward_day; }
            set { _reward_day = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
