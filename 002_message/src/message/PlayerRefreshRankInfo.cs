/*
 * Protobuf message with no declared fields, so every field it receives is kept only in its
 * extension object.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"PlayerRefreshRankInfo")]
    public class PlayerRefreshRankInfo : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
