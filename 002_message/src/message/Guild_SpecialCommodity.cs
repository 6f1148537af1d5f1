/*
 * A protobuf-net message with six optional int fields, tags 1 to 6 in declaration order, each a
 * plain varint omitted when zero. It is the element type of the commodities list in
 * Guild_GetSpecialExchangeListResponse, where each instance is written as one length-delimited
 * entry.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace message
{
    [Serializable, ProtoContract(Name = @"Guild_SpecialCommodity")]
    public class Guild_SpecialCommodity : IExtensible
    {
        /// <summary>
        /// All six fields default to 0 and a reader leaves absent ones at 0, so a commodity with
        /// only comm_id 7 serializes to two bytes, 0x08 0x07.
        /// </summary>
        private int _comm_id;
        private int _resource_type;
        private int _resource_id;
        private int _resource_count;
        private int _res_count;
        private int _price;
        private IExtension extensionObject;

        public Guild_SpecialCommodity() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"comm_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int comm_id
        {
            get { return _comm_id; }
            set { _comm_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"resource_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int resource_type
        {
            get { return _resource_type; }
            set { _resource_type = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"resource_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int resource_id
        {
            get { return _resource_id; }
            set { _resource_id = value; }
        }

        /// <summary>
        /// resource_count (tag 4) and res_count (tag 5) are separate fields. Renaming either is
        /// harmless on the wire, but swapping their tag numbers would swap their values between
        /// peers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"resource_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int resource_count
        {
            get { return _resource_count; }
            set { _resource_count = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"res_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int res_count
        {
            get { return _res_count; }
            set { _res_count = value; }
        }

        /// <summary>
        /// price at tag 6 has key byte 48. A negative price would take ten bytes, since
        /// TwosComplement sign-extends.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
    }
}
