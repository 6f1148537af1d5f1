/*
 * Defines a reply with a result code, an integer shop type and a repeated list of commodity
 * entries. Zero integers are skipped on write, and each list element is written under tag 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Shop_GetCommoditiesListResponse")]
    public class Shop_GetCommoditiesListResponse : IExtensible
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
        /// shop_type is tag 1 in the request but tag 2 here. Copy it by property, not by tag.
        /// </summary>
        private int _shop_type = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"shop_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int shop_type
        {
            get { return _shop_type; }
            set { _shop_type = value; }
        }
        /// <summary>
        /// The list is getter-only, so decoding adds entries to it. An empty list means no tag-3
        /// data was present.
        /// </summary>
        private readonly List<Common_CommodityInfo> _comm_infos = new List<Common_CommodityInfo>();
        [ProtoMember(3, Name=@"comm_infos", DataFormat = DataFormat.Default)]
        public List<Common_CommodityInfo> comm_infos
        {
            get { return _comm_infos; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
