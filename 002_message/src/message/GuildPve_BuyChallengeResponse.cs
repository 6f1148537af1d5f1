/*
 * Reply with four ints, ret, gold, remain_count and buy_count, at fields 1 to 4. Each is a plain
 * varint and is left out when 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"GuildPve_BuyChallengeResponse")]
    public class GuildPve_BuyChallengeResponse : IExtensible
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
        /// gold is a signed int under TwosComplement. A negative value still round-trips, but costs
        /// ten bytes on the wire instead of one to five.
        /// </summary>
        private int _gold = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        /// <summary>
        /// remain_count and buy_count are independent fields. The same two names appear in
        /// GuildPve_GetInfoResponse under tags 5 and 6, not 3 and 4.
        /// </summary>
        private int _remain_count = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"remain_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int remain_count
        {
            get { return _remain_count; }
            set { _remain_count = value; }
        }
        private int _buy_count = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"buy_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int buy_count
        {
            get { return _buy_count; }
            set { _buy_count = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
