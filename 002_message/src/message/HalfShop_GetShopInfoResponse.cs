/*
 * Protobuf-net contract holding an always-written ret and a repeated list of HalfShop_Commodity
 * entries in field 2. Each entry is serialized as a nested message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name = @"HalfShop_GetShopInfoResponse")]
    public class HalfShop_GetShopInfoResponse : IExtensible
    {
        public HalfShop_GetShopInfoResponse() {}
        
        private int _ret;
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Filled in place during deserialization, and through Add on the sending side. Wire order
        /// follows list order, and an empty list writes nothing.
        /// </summary>
        private readonly List<HalfShop_Commodity> _comms = new List<HalfShop_Commodity>();
        [ProtoMember(2, Name = @"comms", DataFormat = DataFormat.Default)]
        public List<HalfShop_Commodity> comms
        {
            get { return _comms; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    

}
