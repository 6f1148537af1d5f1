/*
 * A protobuf-net reply with a required result code, two optional ints and a repeated
 * Common_CommodityInfo list. The list's backing field is declared second but carries tag 4, so on
 * the wire it comes after shop_level and contribute.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace message
{
    [Serializable, ProtoContract(Name = @"Guild_GetNormalExchangeListResponse")]
    public class Guild_GetNormalExchangeListResponse : IExtensible
    {
        private int _ret;
        /// <summary>
        /// Readonly and created up front, so callers can Add to comm_infos directly and it is never
        /// null; protobuf-net populates it through the getter.
        /// </summary>
        private readonly List<Common_CommodityInfo> _comm_infos = new List<Common_CommodityInfo>();
        private int _shop_level;
        private int _contribute;
        private IExtension extensionObject;

        public Guild_GetNormalExchangeListResponse() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// ret is always written because of IsRequired; shop_level and contribute are dropped when
        /// zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"shop_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int shop_level
        {
            get { return _shop_level; }
            set { _shop_level = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int contribute
        {
            get { return _contribute; }
            set { _contribute = value; }
        }

        /// <summary>
        /// Each commodity is a separate length-delimited entry under key byte 34, and an empty list
        /// writes nothing at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"comm_infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Common_CommodityInfo> comm_infos
        {
            get { return _comm_infos; }
        }
    }
}
