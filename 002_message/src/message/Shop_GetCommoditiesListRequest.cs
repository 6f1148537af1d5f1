/*
 * Defines a request with one integer selector under tag 1. A shop_type of 0 is omitted and reads
 * back as 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Shop_GetCommoditiesListRequest")]
    public class Shop_GetCommoditiesListRequest : IExtensible
    {
        /// <summary>
        /// A plain int with no enum attached, so any value, including negatives, is accepted and
        /// serialized.
        /// </summary>
        private int _shop_type = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"shop_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int shop_type
        {
            get { return _shop_type; }
            set { _shop_type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
