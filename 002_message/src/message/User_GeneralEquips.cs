/*
 * Protobuf message with no declared fields; its serialized body is empty apart from unknown fields
 * kept in extensionObject.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"User_GeneralEquips")]
    public class User_GeneralEquips : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
