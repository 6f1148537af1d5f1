/*
 * Reports the outcome of buying challenge times as four integers (ret, buy_times, times_left and
 * gold) under tags 1 to 4 for protobuf-net. Each is a varint, and a zero in any of them is not
 * written, so the receiver reads 0 for it.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"MagicWeaponPve_BuyChanllengeTimesResponse")]
    public class MagicWeaponPve_BuyChanllengeTimesResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _buy_times = default(int);
        /// <summary>
        /// Small non-negative counts stay compact. A buy_times of 3 encodes as a 1-byte tag plus a
        /// 1-byte value. A value of 200 needs two value bytes, because a varint holds 7 bits per
        /// byte.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"buy_times", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int buy_times
        {
            get { return _buy_times; }
            set { _buy_times = value; }
        }
        private int _times_left = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"times_left", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int times_left
        {
            get { return _times_left; }
            set { _times_left = value; }
        }
        private int _gold = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
