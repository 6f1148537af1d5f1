/*
 * Protobuf request with no declared fields; a fresh instance serializes to zero bytes, and any
 * received fields land in its extension store.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Pve_CheckRefreshChallengeCountRequest")]
    public class Pve_CheckRefreshChallengeCountRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
