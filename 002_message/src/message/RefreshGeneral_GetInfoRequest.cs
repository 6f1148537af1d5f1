/*
 * Defines an empty request contract. With no extension data it serializes to zero bytes, and only
 * the extension object keeps unknown fields.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"RefreshGeneral_GetInfoRequest")]
    public class RefreshGeneral_GetInfoRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
