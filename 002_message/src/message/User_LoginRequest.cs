/*
 * Fieldless request message: serializing it produces no bytes except any unknown fields preserved
 * in extensionObject.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"User_LoginRequest")]
    public class User_LoginRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
