/*
 * Defines a protobuf-net message with no declared fields. It serializes to an empty payload, and
 * any fields it receives are held in its extension object.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Monster_cancelReliveCdRequest")]
    public class Monster_cancelReliveCdRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
