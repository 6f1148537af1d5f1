/*
 * Defines the purchase reply with a result code, four integers and a repeated list of reward
 * entries. comm_id and pur_count sit at tags 3 and 4 here, not at the request's tags 1 and 2.
 * Zero-valued integers are omitted. The list is written as one tag-7 entry per element and
 * appended into on decoding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Shop_PurchseCommodityResponse")]
    public class Shop_PurchseCommodityResponse : IExtensible
    {
        /// <summary>
        /// A missing ret reads as 0, the same as an explicit 0.
        /// </summary>
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _shop_type = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"shop_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int shop_type
        {
            get { return _shop_type; }
            set { _shop_type = value; }
        }
        private int _comm_id = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"comm_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int comm_id
        {
            get { return _comm_id; }
            set { _comm_id = value; }
        }
        private int _pur_count = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"pur_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int pur_count
        {
            get { return _pur_count; }
            set { _pur_count = value; }
        }
        /// <summary>
        /// currency_type is an int, not an enum, so any value round-trips without a mapping check.
        /// </summary>
        private int _currency_type = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"currency_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int currency_type
        {
            get { return _currency_type; }
            set { _currency_type = value; }
        }
        /// <summary>
        /// Tag 6, default 0. A value of 0 is indistinguishable from an absent field.
        /// </summary>
        private int _currency_left = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"currency_left", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int currency_left
        {
            get { return _currency_left; }
            set { _currency_left = value; }
        }
        /// <summary>
        /// Readonly and never null. protobuf-net appends to it, so clear it before decoding into a
        /// reused instance.
        /// </summary>
        private readonly List<Common_RewardInfo> _ins_item = new List<Common_RewardInfo>();
        [ProtoMember(7, Name=@"ins_item", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> ins_item
        {
            get { return _ins_item; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
