/*
 * A protobuf-net reply combining a required result code, three optional ints and two repeated
 * fields: Guild_SpecialCommodity messages at tag 4 and plain ints at tag 5. Both lists are
 * readonly and reached only through getters, so they are never null and are filled in place on
 * deserialization.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace message
{
    [Serializable, ProtoContract(Name = @"Guild_GetSpecialExchangeListResponse")]
    public class Guild_GetSpecialExchangeListResponse : IExtensible
    {
        private int _ret;
        private int _shop_level;
        private int _contribute;
        private readonly List<Guild_SpecialCommodity> _commodities = new List<Guild_SpecialCommodity>();
        /// <summary>
        /// buy_ids is not marked packed, so each element gets its own key. The list [3, 5] is
        /// written as 0x28 0x03 0x28 0x05, where 0x28 is field 5 with wire type 0.
        /// </summary>
        private readonly List<int> _buy_ids = new List<int>();
        private int _next_refresh_time;
        private IExtension extensionObject;

        public Guild_GetSpecialExchangeListResponse() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// ret alone is IsRequired, so it appears even when zero.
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
        /// Each commodity is a length-delimited nested message. Deserializing appends, so a reused
        /// instance keeps its old entries unless they are cleared.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"commodities", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Guild_SpecialCommodity> commodities
        {
            get { return _commodities; }
        }

        [global::ProtoBuf.ProtoMember(5, Name = @"buy_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> buy_ids
        {
            get { return _buy_ids; }
        }

        /// <summary>
        /// next_refresh_time is a 32-bit int sent as a varint; a value of 0 is not written and
        /// reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"next_refresh_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int next_refresh_time
        {
            get { return _next_refresh_time; }
            set { _next_refresh_time = value; }
        }
    }
}
