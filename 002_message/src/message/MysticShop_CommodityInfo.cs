/*
 * Defines one shop entry as a protobuf-net message with six int fields numbered 1 to 6 in this
 * order: commodity_id, resource_type, resource_id, resource_count, currency_type and price. Each
 * is a TwosComplement varint left out when 0, so an entry with every field at 0 serializes to an
 * empty payload.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"MysticShop_CommodityInfo")]
    public class MysticShop_CommodityInfo : IExtensible
    {
        private int _commodity_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"commodity_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int commodity_id
        {
            get { return _commodity_id; }
            set { _commodity_id = value; }
        }
        private int _resource_type = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"resource_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int resource_type
        {
            get { return _resource_type; }
            set { _resource_type = value; }
        }
        private int _resource_id = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"resource_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int resource_id
        {
            get { return _resource_id; }
            set { _resource_id = value; }
        }
        /// <summary>
        /// resource_count and price are signed 32-bit ints, and a negative value is sent as a
        /// ten-byte varint.
        /// </summary>
        private int _resource_count = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"resource_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int resource_count
        {
            get { return _resource_count; }
            set { _resource_count = value; }
        }
        private int _currency_type = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"currency_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int currency_type
        {
            get { return _currency_type; }
            set { _currency_type = value; }
        }
        /// <summary>
        /// A price of 250 is written as tag byte 0x30 followed by FA 01, three bytes in all.
        /// </summary>
        private int _price = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
        /// <summary>
        /// The extension object keeps any fields numbered other than 1 to 6, so they are preserved
        /// when this entry is read and written again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
