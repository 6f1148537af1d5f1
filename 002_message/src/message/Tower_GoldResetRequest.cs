/*
 * Defines an empty protobuf-net request message with no fields, so its encoding carries only
 * unknown fields kept from an earlier decode.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Tower_GoldResetRequest")]
    public class Tower_GoldResetRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
