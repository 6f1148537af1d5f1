/*
 * Protobuf request with no declared fields; an instance serializes to nothing unless its extension
 * object holds unknown fields.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Pve_GetPveRankInfoRequest")]
    public class Pve_GetPveRankInfoRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
