/*
 * Defines a protobuf-net message with no declared fields. It serializes to an empty payload and
 * keeps any received fields in its extension object.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Monster_startAttackRequest")]
    public class Monster_startAttackRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
