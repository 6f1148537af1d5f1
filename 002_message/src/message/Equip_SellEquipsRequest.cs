/*
 * Sends a repeated list of integer equip_id values under tag 1, unpacked, so ids 4 and 9 become
 * 0x08 0x04 0x08 0x09. An empty list produces an empty message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Equip_SellEquipsRequest")]
    public class Equip_SellEquipsRequest : IExtensible
    {
        private readonly List<int> _equip_id = new List<int>();
        [ProtoMember(1, Name=@"equip_id", DataFormat = DataFormat.TwosComplement)]
        public List<int> equip_id
        {
            get { return _equip_id; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
