/*
 * Request message with activity_id, cur_day and charge under tags 1 to 3.
 * ChargeReward_TakeRewardResponse has fields of the same names and types under tags 2 to 4, next
 * to its own result code and lists.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"ChargeReward_TakeRewardRequest")]
    public class ChargeReward_TakeRewardRequest : IExtensible
    {
        /// <summary>
        /// activity_id is a 64-bit varint. With a 0 default, an unset id and an id of 0 look the
        /// same to the receiver.
        /// </summary>
        private long _activity_id = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"activity_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }
        private int _cur_day = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"cur_day", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int cur_day
        {
            get { return _cur_day; }
            set { _cur_day = value; }
        }
        private int _charge = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"charge", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int charge
        {
            get { return _charge; }
            set { _charge = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
