/*
 * Defines a protobuf-net message with no declared fields, so it serializes to an empty payload.
 * Unknown incoming fields go to its extension object.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Monster_getMonsterRankRequest")]
    public class Monster_getMonsterRankRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
