/*
 * Protobuf message that declares no fields, so it writes an empty body; unknown fields read in are
 * held in extensionObject.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"User_ItemProfit")]
    public class User_ItemProfit : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
