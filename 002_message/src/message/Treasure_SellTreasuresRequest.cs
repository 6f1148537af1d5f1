/*
 * Carries a repeated list of int treasure_ids under protobuf-net tag 1, each written with its own
 * key and varint because the field is not packed.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace message
{
    /// <summary>
    /// With an empty list the message encodes to zero bytes; duplicates are sent as given.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Treasure_SellTreasuresRequest")]
    public class Treasure_SellTreasuresRequest : IExtensible
    {
        private readonly List<int> _treasure_ids = new List<int>();
        [ProtoMember(1, Name=@"treasure_ids", DataFormat = DataFormat.TwosComplement)]
        public List<int> treasure_ids
        {
            get { return _treasure_ids; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
