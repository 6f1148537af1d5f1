/*
 * Defines an empty protobuf-net request message; sending it encodes to zero bytes unless unknown
 * fields were kept.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Tower_ResetRequest")]
    public class Tower_ResetRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
