/*
 * Protobuf-net contract carrying one optional commodity_id as field 1, plus an extension store for
 * fields this class does not declare.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name = @"HalfShop_BuyCommodityRequest")]
    public class HalfShop_BuyCommodityRequest : IExtensible
    {
        public HalfShop_BuyCommodityRequest() {}
        
        /// <summary>
        /// The field is optional with a default of 0, so a commodity_id of 0 is not written and
        /// reads back as 0; an explicit 0 and an absent value cannot be told apart.
        /// </summary>
        private int _commodity_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"commodity_id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int commodity_id
        {
            get { return _commodity_id; }
            set { _commodity_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    

}
