/*
 * Defines an empty protobuf-net request; only retained unknown fields can make its encoding
 * non-empty.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"TreasureChipRob_GetTreasureChipRequest")]
    public class TreasureChipRob_GetTreasureChipRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
