/*
 * Protobuf-net contract for a reply with a required int32 at tag 1, an optional nested
 * Arenashop_OneCommodityInfo at tag 2, optional int32 fields at tags 3 and 4, and a repeated
 * Common_RewardInfo list at tag 5. The members are declared out of tag order, but protobuf-net
 * writes by tag number, so declaration order has no effect on the bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
        
namespace message
{
    [Serializable, ProtoContract(Name = @"Arenashop_BuyCommodityResponse")]
    public class Arenashop_BuyCommodityResponse : IExtensible
    {
        /// <summary>
        /// IsRequired makes ret go on the wire even when it is 0, unlike the optional ints below.
        /// </summary>
        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// The list is read-only: deserialization appends decoded items into this same instance,
        /// and an empty list writes nothing.
        /// </summary>
        private readonly List<Common_RewardInfo> _rewards = new List<Common_RewardInfo>();
        [global::ProtoBuf.ProtoMember(5, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }
  
        /// <summary>
        /// Stays null when tag 2 is absent from the input.
        /// </summary>
        private Arenashop_OneCommodityInfo _commodity_info = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"commodity_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Arenashop_OneCommodityInfo commodity_info
        {
            get { return _commodity_info; }
            set { _commodity_info = value; }
        }
        private int _currency_type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"currency_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int currency_type
        {
            get { return _currency_type; }
            set { _currency_type = value; }
        }
        private int _currency_left;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"currency_left", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int currency_left
        {
            get { return _currency_left; }
            set { _currency_left = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
