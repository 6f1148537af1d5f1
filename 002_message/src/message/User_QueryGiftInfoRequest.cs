/*
 * Request message with no fields of its own; its serialized form is empty apart from unknown
 * fields kept in extensionObject.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"User_QueryGiftInfoRequest")]
    public class User_QueryGiftInfoRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
