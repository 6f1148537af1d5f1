/*
 * Defines a protobuf-net request with no fields; its encoding holds only unknown fields retained
 * from a previous decode.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Tower_StopMultiLevelRequest")]
    public class Tower_StopMultiLevelRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
