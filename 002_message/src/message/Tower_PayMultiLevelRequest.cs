/*
 * Defines a protobuf-net request message that has no fields of its own; only preserved unknown
 * fields can appear in its encoding.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Tower_PayMultiLevelRequest")]
    public class Tower_PayMultiLevelRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
